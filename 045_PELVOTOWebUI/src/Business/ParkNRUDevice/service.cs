/*
 * Serves JSON actions for rows of Park_NRUDeviceMap: a list with controller names joined in, a
 * single row, the two device types, a controller picker list, insert-or-update saving and
 * deletion. Save decides between insert and update from AutoID, and the read actions shape their
 * output for a page script.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Web;
using TordeNia.Web.Handlers;
using TordeNia.Common.Data;
using Newtonsoft.Json;
using TordeNia.Common.Ajax;
using TordeNia.Web.Result;

namespace PELVOTO.WebUI.Business.ParkNRUDevice
{
    public class service : DefaultHandler
    {
        /// <summary>
        /// 获取所有
        /// </summary>
        /// <returns></returns>
        public ActionResult Gets()
        {
            var sql = @"SELECT A.*,B.FullName Channel0Display,C.FullName Channel1Display,
              B2.FullName ShareChannel02Display,
              B3.FullName ShareChannel03Display,
              B4.FullName ShareChannel04Display,
              C2.FullName ShareChannel12Display,
              C3.FullName ShareChannel13Display,
              C4.FullName ShareChannel14Display,
                (case A.[type] when 0 then 'CA200' when 1 then '{0}' else '' end) TypeDisplay
              FROM Park_NRUDeviceMap A
              left join Park_Controller B on A.Channel0=B.DeviceID
              left join Park_Controller B2 on A.ShareChannel02=B2.DeviceID
              left join Park_Controller B3 on A.ShareChannel03=B3.DeviceID
              left join Park_Controller B4 on A.ShareChannel04=B4.DeviceID
              left join Park_Controller C on A.Channel1=C.DeviceID
              left join Park_Controller C2 on A.ShareChannel12=C2.DeviceID
              left join Park_Controller C3 on A.ShareChannel13=C3.DeviceID
              left join Park_Controller C4 on A.ShareChannel14=C4.DeviceID";
            var list = Service.Query(string.Format(sql, T.T("CA200一体机")));
            return new JsonResult { Data = list  };
        }

        /// <summary>
        /// 获取详细
        /// </summary>
        /// <returns></returns>
        public ActionResult Get(int id)
        {
            var sql = @"SELECT * FROM Park_NRUDeviceMap WHERE AutoID={0}";
            var s = string.Format(sql,id);
            var list = Service.Query(s);
            //文本
            dynamic obj = null;
            // When no row matches, an empty Park_NRUDeviceMap is returned instead of null, so the
            // page still gets an object with the expected fields.
            if (list != null && list.Count() > 0) obj = list.First();
            else obj = new Park_NRUDeviceMap();    //避免页面脚本报错
            if (obj.IP != null && obj.IP is string) obj.IP = obj.IP.Trim();
            return new JsonResult { Data = obj };
        }

        /// <summary>
        /// IDs 0 and 1 and their names match the CASE labels in Gets.
        /// </summary>
        public ActionResult GetTypes()
        {
            var list = new List<object>();
            list.Add(new { ID = 0, Name = "CA200" });
            list.Add(new { ID = 1, Name = T.T("CA200一体机") });
            return new JsonResult { Data =  list };
        }

        public ActionResult GetControllers()
        {
            // Each name is a direction label, an underscore and FullName. InOutFlag 2 and 1 get
            // the two labels; any other flag gives an empty prefix, such as "_Gate A".
            var list = Service.Query(string.Format(@"select DeviceID ID,((case InOutFlag when 2 then '{0}' when 1 then '{1}' else '' end)+'_'+FullName) Name From park_controller",
                T.T("出口"), T.T("入口")));
            return new JsonResult { Data = list };
        }


        /// <summary>
        /// 保存
        /// </summary>
        /// <param name="json"></param>
        /// <returns></returns>
        public ActionResult Save([Bind(Format = Format.Json)]dynamic json)
        {
            var binder = new ModelBinder();
            //新增
            if (json.AutoID == 0)
            {
                var entity = new Park_NRUDeviceMap();
                binder.BindModel(json, entity);
                // The creator fields are set after binding, so values sent by the client for them
                // are overwritten.
                entity.COperID = OperID;
                entity.CDateTime = DateTime.Now;
                Service.Insert(entity, new[] { "AutoID" }, true, "Park_NRUDeviceMap");
            }
            //更新
            else
            {
                var sql = "SELECT * FROM Park_NRUDeviceMap WHERE AutoID={0}";
                string s = string.Format(sql, Convert.ToInt64((object)json.AutoID));
                var list = Service.Query<Park_NRUDeviceMap>(s);
                // If no row has that AutoID, nothing is written, yet the action still returns
                // true.
                if (list != null && list.Count() > 0)
                {
                    var entity = list.First();
                    binder.BindModel(json, entity);
                    // Only the modifier fields change here; the creator fields keep the values
                    // loaded from the row.
                    entity.LMOperID = OperID;
                    entity.LMDateTime = DateTime.Now;
                    Service.Update(entity, new[] { "AutoID" }, null, false, "Park_NRUDeviceMap");
                }
            }
            return new JsonResult { Data = true };
        }
        /// <summary>
        /// 删除
        /// </summary>
        /// <param name="id"></param>
        /// <returns></returns>
        public ActionResult Delete(int id)
        {
            var sql = "Delete Park_NRUDeviceMap WHERE AutoID={0}";
            var s = string.Format(sql, id);
            // The result is true even when no row had that ID.
            Service.Excute(s);
            return new JsonResult { Data = true };
        }
    }
}
