/*
 * Serves lookup lists and deletion for vehicles currently recorded as inside the park. CanAccess
 * admits an operator whose enabled role is named Admin or is linked to a resource whose code
 * equals the requested id. The lookup actions return key/value pairs as JSON for card types,
 * controllers and areas. Delete removes an in-park record and its in/out detail rows inside one
 * transaction.
 */
using TordeNia.Web.Handlers;
using TordeNia.Web.Providers;
using TordeNia.Web.Result;
using System;
using System.Data.SqlClient;
using System.Data;
using System.Linq;
using System.Web;

namespace PELVOTO.WebUI.Report.InData
{
    /// <summary>
    /// Serviceforparkinpark 的摘要说明
    /// </summary>
    public class Serviceforparkinpark : DefaultHandler
    {

        protected override bool CanAccess(string id)
        {
            string sql = @"select 1 as ret
                  from Pub_Operator A  
                  inner join Pub_Role_Info C on C.AutoID=A.LoginRoleID
                  left join Pub_Role_Resource_Relation B on B.RoleID=C.AutoID
                  left join Pub_Role_Resource D on B.ResourceID= D.AutoID
                  where A.OperID={0} and C.IsEnable=1 and (C.FullName='Admin' or D.Code='{1}')
                ";

            // Quotes are doubled so the id stays a single SQL string literal, and a null id
            // becomes an empty string.
            sql = string.Format(sql, OperID, (id ?? string.Empty).Replace("'", "''"));

            int? result = Service.GetSingle<int?>(sql);

            // No matching row gives null, which is not equal to 1, so access is denied.
            return result == 1;
        }
        /// <summary>
        /// 获取卡片类型
        /// </summary>
        /// <returns></returns>
        public ActionResult GetCardTypes()
        {
            //出入卡方式
            var provider = new SysTypeProvider();
            var items = provider.GetSysTypes("FuncCardType");
            var result = items.Select(i => new { key = i.Key, value = i.Value });
            return new JsonResult { Data = result };
        }

        public ActionResult GetInControllers()
        {
            // Columns are aliased Key and Value so the result has the same key/value shape as the
            // other lookup lists.
            var result = Service.Query("select ControllerNo [Key],FullName [Value] from Park_Controller where inoutflag=1");
            return new JsonResult { Data = result };
        }
        public ActionResult GetAreas()
        {
            var result = Service.Query("select AreaNo [Key],AreaNo [Value] from Park_AreaParams");
            return new JsonResult { Data = result };
        }

        [Authorize("11021502")]
        public ActionResult Delete(int id)
        {

            var sql = "select ParentID,CardNo,InLicensePlate as LicensePlate,InDateTime from Park_InPark where AutoID=" + id;

            var car = Service.Query(sql).FirstOrDefault();
            // The record is read before deleting so its ParentID can locate the detail rows and
            // its fields can be written to the log.
            if (car == null) throw new Exception("未找到相应记录");
            try
            {
                Service.BeginTransaction();

                sql = "Delete Park_InPark Where AutoID=" + id;
                var resultide = Service.Excute(sql);
                // When no row was deleted, the transaction is committed with nothing changed and
                // false is returned without touching detail rows.
                if (resultide == 0)
                {
                    Service.Commit();
                    return new JsonResult { Data = false };
                }
                sql = "Delete Park_InOutDataDetail Where ParentID='" + Convert.ToString(car.ParentID).Replace("'", "''") + "'";
                this.Log("", 3, "场内车记录", string.Format("ParentID:{0},InDateTime:{1},LicensePlate:{2}", id, car.InDateTime, car.LicensePlate));
                Service.Excute(sql);
                Service.Commit();

            }
            catch (Exception ex)
            { this.Service.Rollback(); throw ex; }
            return new JsonResult { Data = true };
        }
    }
}
