/*
 * Serves AJAX requests for the floor settings of cells: Page_Load dispatches on the "method" value
 * to a public handler, which uses the Pub_Hr_FloorSet business layer. SavePubHrFloorSet matches
 * posted floor names against each cell's stored floors through IsChange and updates only names
 * that differ; it never adds or removes floors. The other handlers page and search by ITName,
 * fetch one floor, or list the floors of one cell ordered by FloorID.
 */
using TordeNia.CardSystem.Function;
using TordeNia.CardSystem.Function.Utils;
using TordeNia.CardSystem.Role.BLL;
using TordeNia.CardSystem.Role.Entity;
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Text.RegularExpressions;

namespace TordeNia.CardSystem.Role.WebUI.WebManage.service
{
    public partial class PubHrFloorSet : BasePage
    {
        #region Method Invoker
        /// <summary>
        /// Only public handlers can be reached. An unknown name throws before the try. Exceptions
        /// from a handler arrive wrapped by reflection, so the reported message is the wrapper's
        /// and the original exception is its InnerException.
        /// </summary>
        protected void Page_Load(object sender, EventArgs e)
        {
            string name = Request["method"];
            var callType = GetType();
            MethodInfo mi = callType.GetMethod(name);

            if (mi == null)
                throw new Exception("method is null");

            try
            {
                mi.Invoke(this, null);
            }
            catch (Exception ex)
            {
                var result = new Hashtable();
                result["error"] = -1;
                result["message"] = ex.Message;
                result["stackTrace"] = ex.StackTrace;
                Response.Write(JSON.Encode(result));
            }
        }
        #endregion

        /// <summary>
        /// Keeps null, empty, or a string of word characters and dots; anything else becomes null.
        /// </summary>
        private static string SortFieldOf(string field)
        {
            return string.IsNullOrEmpty(field) || Regex.IsMatch(field, @"^[\w.]+$") ? field : null;
        }

        /// <summary>
        /// Keeps null, empty, "asc" or "desc" in any case; anything else becomes null.
        /// </summary>
        private static string SortOrderOf(string order)
        {
            return string.IsNullOrEmpty(order)
                || order.Equals("asc", StringComparison.OrdinalIgnoreCase)
                || order.Equals("desc", StringComparison.OrdinalIgnoreCase) ? order : null;
        }

        /// <summary>
        /// 分页数据
        /// </summary>
        public void SearchPubHrFloorSet()
        {
            string key = UBB.SafeCode(Request["key"]);
            // The zero-based index from the client is made one-based, with missing or negative
            // values ending as page 1.
            int pageIndex = Convert.ToInt32(Request["pageIndex"]);
            pageIndex++;
            int pageSize = Convert.ToInt32(Request["pageSize"]);
            if (pageIndex < 1)
            {
                pageIndex = 1;
            }
            string sortField = SortFieldOf(Request["sortField"]);
            string sortOrder = SortOrderOf(Request["sortOrder"]);
            //有过滤条件
            if (!string.IsNullOrWhiteSpace(key))
            {
                // Filters by ITName with a LIKE pattern and doubled single quotes. An empty or
                // whitespace-only key is passed on unchanged.
                key = " where (ITName like '%" + key.Replace("'", "''") + "%' ) ";
            }
            var ht = BLL.Pub_Hr_FloorSet.Instance().GetList(pageSize, pageIndex, key, sortField, sortOrder);
            string jsonStr = JSON.Encode(ht);
            Response.Write(jsonStr);
        }

        /// <summary>
        /// 添加或修改
        /// </summary>
        public void SavePubHrFloorSet()
        {
            // A single try surrounds the whole batch, so the first failure stops the loop and
            // writes an error, while updates already made stay in place.
            try
            {
                string data = Request["data"];
                var arrayList = JSON.Decode(data) as ArrayList;
                foreach (Hashtable htable in arrayList)
                {
                    int cellID = 0;
                    try
                    {
                        // A missing or non-numeric CellID leaves 0, and the query below then runs
                        // for CellID=0.
                        cellID = Convert.ToInt32(htable["CellID"].ToString());
                    }
                    catch
                    {


                    }
                    int totalCount = 0;
                    // The stored floor count sets how many indexed pairs are read from the posted
                    // row.
                    IList<Entity.Pub_Hr_FloorSet> tlist = BLL.Pub_Hr_FloorSet.Instance().GetList(int.MaxValue, 1, " where CellID=" + cellID.ToString(), " order by FloorID", ref totalCount);
                    if (totalCount > 0)
                    {
                        string FloorNo = "";
                        string FloorName = "";
                        // Each row carries numbered pairs, FloorNo0 and FloorName0, then FloorNo1
                        // and FloorName1, and so on, one pair per stored floor. With three floors,
                        // keys 0 to 2 must all exist, since a missing key throws on ToString and
                        // ends the batch.
                        for (int j = 0; j < totalCount; j++)
                        {
                            FloorNo = htable["FloorNo" + j.ToString()].ToString();
                            FloorName = htable["FloorName" + j.ToString()].ToString();
                            bool isT;
                            // IsChange returns a floor only when it needs a rename. Only FloorName
                            // is copied onto it, so FloorNo and the other stored fields are
                            // written back as they were.
                            Entity.Pub_Hr_FloorSet pmodel = IsChange(tlist, FloorNo, FloorName, out isT);
                            if (isT)
                            {
                                pmodel.FloorName = FloorName;
                                BLL.Pub_Hr_FloorSet.Instance().Update(pmodel);
                            }
                        }
                    }
                }

                // Written once after every row has been processed, so the client gets a single
                // success response for the whole batch.
                WJSON(new f<int>(1));
            }
            catch (Exception ex)
            {
                WError(ex.Message);
            }
        }

        /// <summary>
        /// Finds the floor whose FloorNo, as text, equals the posted value: 3 matches "3" but not
        /// "03". It sets State true and returns that floor only if its name differs; otherwise
        /// State is false and null is returned. SingleOrDefault throws if two floors share the
        /// number.
        /// </summary>
        private Entity.Pub_Hr_FloorSet IsChange(IList<Entity.Pub_Hr_FloorSet> plist, string FloorNo, string FloorName, out bool State)
        {
            State = false;
            Entity.Pub_Hr_FloorSet ret = plist.SingleOrDefault(a => a.FloorNo.ToString() == FloorNo);
            if (ret != null)
            {
                if (ret.FloorName != FloorName)
                {
                    State = true;
                    return ret;
                }
            }
            return null;
        }

        /// <summary>
        /// 根据ID获取单行数据
        /// </summary>
        public void GetPubHrFloorSetInfo()
        {
            try
            {
                string ids = Request["id"];
                Entity.Pub_Hr_FloorSet model = BLL.Pub_Hr_FloorSet.Instance().GetModel(Convert.ToInt32(ids));
                string jsonSting = JSON.Encode(model);
                Response.Write(jsonSting);
            }
            catch (Exception ex)
            {
                Response.Write(ex.Message.ToString());
            }
        }

        /// <summary>
        /// 根据单元ID获取楼层数据
        /// </summary>
        public void GetPubHrFloorSetInfoFromCellID()
        {
            try
            {
                string ids = Request["id"];
                int cellID;
                // A non-numeric id queries CellID=0. All floors of the cell come back in one page
                // ordered by FloorID, and errors are reported through WError.
                int.TryParse(ids, out cellID);
                int totalCount = 0;
                WJSON(BLL.Pub_Hr_FloorSet.Instance().GetList(int.MaxValue, 1, " where CellID=" + cellID, " order by FloorID", ref totalCount));
            }
            catch (Exception ex)
            {
                WError(ex.Message);
            }
        }

        /// <summary>
        /// 获取全部数据
        /// </summary>
        public void GetAll()
        {
            IList<Entity.Pub_Hr_FloorSet> list = BLL.Pub_Hr_FloorSet.Instance().GetList();
            Response.Write(JSON.Encode(list));
        }

    }
}
