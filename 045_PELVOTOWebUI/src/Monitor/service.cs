/*
 * JSON endpoints for the abnormal-event monitor. GetMaxID and GetsNew support polling: the client
 * first gets the highest AutoID, then asks for rows above the last one it has seen, newest first
 * and at most 100 at a time. The other methods return lookup lists of abnormal types, self-service
 * workstations and states, with display text passed through T.T for translation. Gets returns
 * filtered rows through a report provider config file, together with a total.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using TordeNia.Common;
using ALROREN.Report.Providers;
using ALROREN.Report.Models;
using TordeNia.Common.Extensions;
using PELVOTO.Common;
using PELVOTO.WebUI.Base;
using PELVOTO.WebUI.Report;
using TordeNia.Common.Localization;
using TordeNia.Web.Result;
namespace PELVOTO.WebUI.Monitor
{
    public class service : DefaultService
    {
        public ActionResult GetMaxID()
        {
            // isnull gives 0 on an empty table, so a following GetsNew(0) returns up to 100 of all
            // rows.
            string sql = @"SELECT isnull(MAX(AutoID),0) AutoID FROM Park_AbnormalData";
            var id = Service.GetSingle<long>(sql);
            return new JsonResult { Data = id };
        }
        public ActionResult GetsNew(long id)
        {
            IEnumerable<dynamic> result = null;
            string sql = @"
                 select top 100 A.AutoID,B.FullName WorkstationName,
                  A.OccurDateTime,A.AbnormalType,A.OperName,A.Remark,C.KioskName,
                  E.ItemName TypeName,D.FullName ControllerName
                  from Park_AbnormalData A
                  left join Park_WorkStation B on A.WorkStationNo=B.WorkStationNo
                  left join Park_Kiosk C on B.KioskNo=C.KioskNo
                  left join Park_Controller D on A.ControllerNo=D.ControllerNo
                  left join (SELECT ItemID,ItemName FROM Sys_TypeList WHERE LangID=1 AND SysType='AbnormalType') E on A.AbnormalType=E.ItemID
                  where A.AutoID>{0}
                  order by AutoID desc";
            // id is a long, so formatting puts only digits into the where clause.
            sql = string.Format(sql, id);
            result = Service.Query(sql);
            // The rows are dynamic and changed in place, so the translated TypeName goes into the
            // JSON.
            if (result != null && result.Count() > 0)
            {
                foreach (var item in result)
                {
                    // Type names are read from the LangID=1 rows and translated here instead of in
                    // SQL.
                    item.TypeName = T.T(item.TypeName);
                }
            }
            return new JsonResult { Data = result };
        }

        public ActionResult GetTypes()
        {
            string sql = "SELECT ItemID [Key],ItemName [Value] FROM Sys_TypeList WHERE LangID=1 AND SysType='AbnormalType'";
            var result = Service.Query(sql);
            if (result != null && result.Count() > 0)
            {
                foreach (var item in result)
                {
                    item.Value = T.T(item.Value);
                }
            }
            return new JsonResult { Data = result };
        }

        public ActionResult Gets(string filter)
        {
            var provider = CreateReportProvider("~/Report/Configs/ParkAbnormal1.cfg");
            var f = new Filter(filter);
            // A fixed field list is assigned after the filter string is parsed.
            f.Fields = new string[] { "OccurDateTime", "Remark", "WorkstationName", "ControllerName", "KioskName", "TypeName" };
            var result = provider.Handle(f);
            IEnumerable<dynamic> list = null;
            if (result != null)
            {
                var dt = result.Table;
                //表数据
                list = dt.ToListDic();
            }
            return new JsonResult
            {
                Data = new { list = list, success = true, total = result != null ? result.Count : 0 }
            };
        }

        public ActionResult GetSelfWorkstations()
        {
            // The first row has an empty key labelled 所有 (all). A workstation with no WorkName
            // shows its number as the name.
            var result = Service.Query("select '' [Key],'所有' [Value] union all select WorkstationNo [Key],(case when WorkName is null or WorkName='' then WorkstationNo else WorkName end) [Value] from Park_SelfServiceWorkStation");
            foreach(var item in result)
            {
                item.Value = T.T(item.Value);
            }
            return new JsonResult {Data=result };
        }

        public ActionResult GetSelfAdnormalStates()
        {
            // Here the "all" row uses key -1, and the state with ItemID 1 is left out of the list.
            var result = Service.Query("select '-1' [Key],'所有' [Value] union all select ItemID [Key],ItemValue [Value] from Sys_TypeList where SysType='SelfState' and ItemID<>1");
            foreach (var item in result)
            {
                item.Value = T.T(item.Value);
            }
            return new JsonResult { Data = result };
        }

        public ActionResult GetSelfStateRadio()
        {
            // Fixed radio options with IDs 1 to 3. Only the names are translated.
            var typeInfo = new List<object>() { };
            typeInfo.Add(new { ID = 1, Name =T.T("所有")});
            typeInfo.Add(new { ID = 2, Name = T.T("正常") });
            typeInfo.Add(new { ID = 3, Name = T.T("异常") });
            

            return new JsonResult { Data = typeInfo };
        }
    }
}
