/*
 * Service page that dispatches by the "method" request value, through reflection, to public
 * methods that read and update monitored device state, reporting exceptions from the call as a
 * JSON object with error -1. The state list for a map is fetched in full, given display names by
 * SetRoomName, stored in Session and returned as JSON; the random-state method rewrites every row
 * and then returns that same list.
 */
using System;

using System.Collections;
using System.Collections.Generic;


using MELTERIA.Entity;
using MELTERIA.BLL;

using TordeNia.CardSystem.Function;
using TordeNia.CardSystem.Function.Utils;
using TordeNia.CardSystem.Role.WebUI;

namespace MELTERIA.WebUI.Mon.service
{
    public  class PubMonDeviceDynamicState : BasePage
    {
        protected void Page_Load(object sender, EventArgs e)
        {
            string method = Request["method"];
            Type t = this.GetType();
            System.Reflection.MethodInfo m = t.GetMethod(method);
            if (m == null)
                throw new Exception("method is null");
            try
            {
                m.Invoke(this, null);
            }
            catch (Exception ex)
            {
                Hashtable h = new Hashtable();
                h["error"] = -1;
                h["message"] = ex.Message;
                h["stackTrace"] = ex.StackTrace;
                Response.Write(TordeNia.CardSystem.Function.Utils.JSON.Encode(h));
            }
            finally
            {
            }
        }



        public void GetPhotoByID()
        {
            // Convert.ToInt32 returns 0 for a missing ID; a non-numeric value throws before the
            // try and reaches the dispatcher's JSON error handler.
            int ID = Convert.ToInt32(Request["ID"]);
            try
            {
                VW_MonDeviceDynamicState sys_P = MELTERIA.BLL.Pub_MonDeviceDynamicState.Instance().GetModelVM(ID);
                if (sys_P.ImgData.Length > 0)
                {
                    // The response is emptied first so the image bytes are the only body content;
                    // when ImgData is empty nothing is written.
                    Response.ClearHeaders();
                    Response.Clear();
                    Response.ClearContent();
                    Response.BinaryWrite(sys_P.ImgData);
                }
            }
            catch (Exception ex)
            {
                Response.Write(ex.Message);
            }
        }


        public void SearchPubMonDeviceDynamicState()
        { 
            base.CheckAccess("10070501"); 
            string sKey = UBB.SafeCode(Request["key"]);

            // The client's page index is zero-based; after the increment 0 means page 1, and
            // anything below 1 is raised to 1.
            int pageNum = Convert.ToInt32(Request["pageIndex"]);
            pageNum++;
            int pageSize = Convert.ToInt32(Request["pageSize"]);

            if (pageNum < 1)
                pageNum = 1;

            string sortField = Request["sortField"];
            string sortOrder = Request["sortOrder"];

            // sortField is kept only if it names a public instance property of
            // VW_MonDeviceDynamicState, ignoring case; otherwise it is blanked, so only known
            // column names reach the sort.
            if (!string.IsNullOrEmpty(sortField)
                && typeof(VW_MonDeviceDynamicState).GetProperty(sortField,
                    System.Reflection.BindingFlags.Public | System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.IgnoreCase) == null)
            {
                sortField = "";
            }
            // sortOrder likewise survives only as "asc" or "desc", in any letter case.
            if (!string.IsNullOrEmpty(sortOrder)
                && !string.Equals(sortOrder, "asc", StringComparison.OrdinalIgnoreCase)
                && !string.Equals(sortOrder, "desc", StringComparison.OrdinalIgnoreCase))
            {
                sortOrder = "";
            }


            if (!string.IsNullOrWhiteSpace(sKey))
            {
                // The key becomes a full WHERE clause matching TypeName anywhere, with quotes
                // doubled to stay inside the literal; an empty or blank key is passed on
                // unchanged.
                sKey = " where (TypeName like '%" + sKey.Replace("'", "''") + "%' ) ";
            }
            Hashtable ht = MELTERIA.BLL.Pub_MonDeviceDynamicState.Instance().GetListVM(pageSize, pageNum, sKey, sortField, sortOrder);
            string serializedData = TordeNia.CardSystem.Function.Utils.JSON.Encode(ht);
            Response.Write(serializedData);
        }

        public void GetPubMonDeviceDynamicState()
        {
            // MapID must be numeric, since a bad value throws, while a bad or missing ModuleID is
            // swallowed and left at 0, which drops the module filter.
            int mapID = Convert.ToInt32(Request["MapID"]);
            int moduleID = 0;
            try
            {
                moduleID = Convert.ToInt32(Request["ModuleID"]);
            }
            catch
            {

            }
            int totalCount = 0;
            string where = " where IsView=1 ";
            // Both ids are ints, so only digits are appended; e.g. MapID 3 with ModuleID 0 adds
            // only the map-number subquery for AutoID 3.
            if (mapID > 0)
            {
                where += " and MapNo in(select MapNo from Pub_MonMapInfo where AutoID=" + mapID + ") ";
            }
            if (moduleID > 0)
            {
                where += " and ModuleID=" + moduleID;
            }


            // A page size of Int32.MaxValue on page 1 returns every matching row in one list.
            IList<VW_MonDeviceDynamicState> list = MELTERIA.BLL.Pub_MonDeviceDynamicState.Instance().GetListVM(Int32.MaxValue, 1, where, "", ref totalCount);
            if (list != null && list.Count > 0)
            {
                IList<MELTERIA.Entity.Acss_DoorSet> listads = MELTERIA.BLL.Acss_DoorSet.Instance().GetList();
                SetRoomName(ref list, listads);
            }
            Session["VW_MonDeviceDynamicState"] = list;
            string serializedData = TordeNia.CardSystem.Function.Utils.JSON.Encode(list);
            Response.Write(serializedData);
        }


        /// <summary>
        /// Gives each item its display names: items with TypeID 3 get DevName replaced by the full
        /// room path built from their Address, then every item's ShowShortName is set from DevName.
        /// </summary>
        protected void SetRoomName(ref IList<VW_MonDeviceDynamicState> result, IList<MELTERIA.Entity.Acss_DoorSet> listads,string pids="")
        {
            IList<MELTERIA.Entity.Pub_UptownStruct> list = MELTERIA.BLL.Pub_UptownStruct.List();
              
          

            foreach (VW_MonDeviceDynamicState item in result)
            {
                if (item.TypeID == 3)
                { 
                    string strfullpath = MELTERIA.BLL.Pub_UptownStruct.GetFullRoom(list, item.Address);
                    item.DevName = strfullpath;
                } 
                // The last '>' segment is kept, e.g. "A>B>101" gives "101", and a name with no '>'
                // is used whole; DevName must not be null here.
                string[] strs = item.DevName.Split(new char[] { '>' });
                item.ShowShortName = strs[strs.Length-1];
            }

        }


        public void AutoChangePubMonDeviceDynamicState()
        {
            IList<MELTERIA.Entity.Pub_MonDeviceDynamicState> listdds = MELTERIA.BLL.Pub_MonDeviceDynamicState.Instance().GetList();
            Random oRandom = new Random();
            foreach (var item in listdds)
            {
                // Random.Next excludes its upper bound, so Next(1, 2) always yields 1 and every
                // row gets StateID 1.
                item.StateID = oRandom.Next(1, 2);
               MELTERIA.BLL.Pub_MonDeviceDynamicState.Instance().Update(item);
            }
           
            // The refreshed list is returned by reusing GetPubMonDeviceDynamicState, which reads
            // MapID and ModuleID from this same request.
            GetPubMonDeviceDynamicState();
        }


        public void GetPubMonDeviceDynamicStateInfo()
        {

        }

    }
}
