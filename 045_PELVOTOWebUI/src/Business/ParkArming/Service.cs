/*
 * Provides list, fetch, save and delete operations over rows of the Park_ArmingSet table, each
 * returned as a JSON result. Each row holds a licence plate, phone, remark, operator and operation
 * time. Get and Save look rows up by AutoID. An AutoID of 0 marks a record that is not stored yet:
 * Get hands back such an empty ArmingSet when nothing matches, and Save inserts it as new. Every
 * write in Save stamps OperID and the current server time, overriding whatever the client sent.
 */
using System;
using System.Linq;
using System.Web;
using TordeNia.Web.Handlers;
using TordeNia.Web;
using TordeNia.Web.Result;

namespace PELVOTO.WebUI.Business.ParkArming
{
    /// <summary>
    /// 服务实现
    /// </summary>
    public class Service : DefaultHandler
    {
        /// <summary>
        /// 获取布防告警设置列表
        /// </summary>
        /// <returns></returns>
        public ActionResult Gets()
        {
            // Style 20 formats OperDate as yyyy-mm-dd hh:mi:ss, so the list carries it as text
            // rather than a date value.
            string sql = @"SELECT [AutoID]
                  ,[LicensePlate]
                  ,[Phone]
                  ,[Remark]
                  ,[OperID]
                  ,convert(varchar(20),[OperDate],20) OperDate
              FROM [Park_ArmingSet]";
            var result = this.Service.Query(sql);
            return new JsonResult() { Data = result };
        }
        /// <summary>
        /// 获取一个数据
        /// </summary>
        /// <param name="id"></param>
        /// <returns></returns>
        public ActionResult Get(int id)
        {
            string sql = "SELECT * FROM Park_ArmingSet WHERE AutoID={0}";
            // Because id is an int, the formatted query can only contain digits, e.g. id 5 gives
            // "WHERE AutoID=5".
            var sql1 = string.Format(sql, id);
            var source = this.Service.Query(sql1);
            dynamic result = null;
            // With no match the client receives an ArmingSet with AutoID 0 and null text fields,
            // which Save later treats as a new record.
            if (source != null && source.Count() > 0)
                result = source.First();
            else
                result = new ArmingSet();
            return new JsonResult() { Data = result };
        }
        /// <summary>
        /// 保存
        /// </summary>
        /// <returns></returns>
        public ActionResult Save([Bind(Format = Format.Json)] dynamic json)
        {
            var bind = new TordeNia.Common.Ajax.ModelBinder();
            ArmingSet model;
            // Zero means insert; any other AutoID is treated as an update of an existing row.
            if (json.AutoID == 0)
            {
                model = new ArmingSet();
                bind.BindModel(json, model);
                // Operator and time are set after binding so posted values for them are
                // overwritten.
                model.OperID = OperID;
                model.OperDate = DateTime.Now;
                this.Service.Insert(model, new string[] { "AutoID" }, true, "Park_ArmingSet");
            }else{
               string sql = "SELECT * FROM Park_ArmingSet WHERE AutoID={0}";
               // Casting the dynamic value to object lets Convert.ToInt32 bind at compile time and
               // yields a plain int for the query.
               string sql1 = string.Format(sql, Convert.ToInt32((object)json.AutoID));
               var source=this.Service.Query<ArmingSet>(sql1);
               // If no row has this AutoID, nothing is written, yet the method still returns true
               // below.
               if (source != null && source.Count() > 0)
                {
                    model = source.First();
                    // Binding onto the loaded row keeps stored values for any field the binder
                    // leaves untouched.
                    bind.BindModel(json, model);
                    model.OperID = OperID;
                    model.OperDate = DateTime.Now;
                    this.Service.Update(model, new string[] { "AutoID" }, null, false, "Park_ArmingSet");
               }
            }
            // The result is true on every path through Save.
            return new JsonResult() { Data = true };
        }

        /// <summary>
        /// 删除
        /// </summary>
        /// <param name="id"></param>
        /// <returns></returns>
        public ActionResult Delete(int id)
        {
            string sql = "Delete Park_ArmingSet WHERE AutoID={0}";
            // The delete returns true whether or not a row matched the id.
            var sql1 = string.Format(sql, id);
            this.Service.Excute(sql1);
            return new JsonResult() { Data = true };
        }

        /// <summary>
        /// 对应表结构类型 
        /// 布防告警
        /// </summary>
        private class ArmingSet
        {
            /// <summary>
            /// Row shape used as Get's empty default and as Save's bind, insert and update target;
            /// its properties only wrap these fields.
            /// </summary>
            private int _autoID;
            /// <summary>
            /// 自动编号
            /// </summary>
            public int AutoID
            {
                get { return _autoID; }
                set { _autoID = value; }
            }
            private string _LicensePlate;
            /// <summary>
            /// 车牌号码
            /// </summary>
            public string LicensePlate
            {
                get { return _LicensePlate; }
                set { _LicensePlate = value; }
            }

            private string _phone;
            /// <summary>
            /// 手机号码
            /// </summary>
            public string Phone
            {
                get { return _phone; }
                set { _phone = value; }
            }

            private string _remark;
            /// <summary>
            /// 备注
            /// </summary>
            public string Remark
            {
                get { return _remark; }
                set { _remark = value; }
            }

            private int _operid;
            /// <summary>
            /// 操作人
            /// </summary>
            public int OperID
            {
                get { return _operid; }
                set { _operid = value; }
            }

            /// <summary>
            /// Save fills this from DateTime.Now, the server's local clock.
            /// </summary>
            private DateTime _operdate;
            /// <summary>
            /// 操作时间
            /// </summary>
            public DateTime OperDate
            {
                get { return _operdate; }
                set { _operdate = value; }
            }
        }
    }
}
