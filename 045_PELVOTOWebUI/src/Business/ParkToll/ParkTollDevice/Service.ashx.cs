/*
 * Serves JSON endpoints for the toll devices in Park_TollDevice: a list with business and site
 * names, one device by TollDevID, ID/Name lists of businesses and sites, and save and delete. Get
 * returns an empty TollDevice when no row matches. Its TollDevID of 0 makes Save insert rather
 * than update, so a blank form posted back becomes a new row. Save binds the posted JSON onto a
 * TollDevice and stamps the operator and time fields before writing.
 */
using System;
using System.Linq;
using TordeNia.Common.Ajax;
using TordeNia.Web.Handlers;
using TordeNia.Web.Result;

namespace PELVOTO.WebUI.Business.ParkToll.ParkTollDevice
{
    public class Service : DefaultHandler
    {
        public ActionResult Gets()
        {
            // Left joins keep devices with no business or site in the list; for those,
            // BusinessName and SiteName come back null.
            var sql = @"  select A.*,B.BusinessName,C.SiteName
                  From Park_TollDevice A
                  left join Park_BusinessSet B on A.BusinessID=B.BusinessID
                  left join Pub_Site C on A.SiteID=C.SiteID";
            var query = Service.Query(sql);
            return new JsonResult { Data = query };
        }
        public ActionResult Get(int id)
        {
            var sql = @"SELECT * FROM Park_TollDevice WHERE TollDevID={0}";
            var excuteSql = string.Format(sql, id);

            var query = Service.Query(excuteSql);
            // With no matching row the client gets a default TollDevice whose numeric fields are 0
            // and whose strings are null, instead of an empty result.
            if (query != null && query.Count() > 0)
                return new JsonResult { Data = query.First() };
            else
                return new JsonResult { Data = new TollDevice() };
        }

        public ActionResult GetBusinesses()
        {
            // Both lookup queries alias their columns to ID and Name, so businesses and sites come
            // back in the same shape.
            var sql = "Select BusinessID ID,BusinessName Name From Park_BusinessSet";
            var query = Service.Query(sql);
            return new JsonResult { Data = query };
        }

        public ActionResult GetSites()
        {
            var sql = "Select SiteID ID,SiteName Name From Pub_Site";
            var query = Service.Query(sql);
            return new JsonResult { Data = query };
        }

        public ActionResult Save([Bind(Format = Format.Json)]dynamic json)
        {
            var modelBinder = new ModelBinder();

            // A TollDevID of 0 marks a new device; any other value is treated as the key of an
            // existing row.
            if (json.TollDevID == 0)
            {//add
                var dwell = new TollDevice();
                modelBinder.BindModel(json, dwell);
                // Only inserts set the creator and creation time, and updates set only the LM
                // fields, so the original creation stamp is kept on later saves.
                dwell.COperID = OperID;
                dwell.WorkStationNo = string.Empty;
                dwell.CDateTime = DateTime.Now;
                Service.Insert(dwell, new[] { "TollDevID" }, true, "Park_TollDevice");
            }
            else
            {//update
                var sql = @"SELECT * FROM Park_TollDevice WHERE TollDevID={0}";
                int tollDevID;
                // The dynamic value is turned into a string and parsed; if parsing fails,
                // tollDevID stays 0 and the lookup below is run with 0.
                int.TryParse(Convert.ToString((object)json.TollDevID), out tollDevID);
                string excuteSql = string.Format(sql, tollDevID);

                var query = Service.Query<TollDevice>(excuteSql);
                if (query != null && query.Count() > 0)
                {
                    var dwell = query.First();
                    modelBinder.BindModel(json, dwell);
                    // A blank or whitespace SiteID string from the client is written as null, so
                    // clearing the site clears the column.
                    if ((json.SiteID is string) && string.IsNullOrWhiteSpace((string)json.SiteID))
                        dwell.SiteID = null;
                    dwell.LMOperID = OperID;
                    dwell.LMDateTime = DateTime.Now;
                    dwell.WorkStationNo = string.Empty;
                    // The row is written back keyed on TollDevID, after the bound JSON has
                    // overwritten the loaded values.
                    Service.Update(dwell, new[] { "TollDevID" }, null, false, "Park_TollDevice");
                }
            }
            // The result is true whether a row was inserted, updated, or not found for update.
            return new JsonResult { Data = true };
        }

        public ActionResult Delete(int id)
        {
            // The id is an int, so the formatted statement holds only a number; deleting an id
            // with no row still returns true.
            var sql = "Delete Park_TollDevice WHERE TollDevID={0}";
            var excuteSql = string.Format(sql, id);
            Service.Excute(excuteSql);
            return new JsonResult { Data = true };
        }
    }

    /// <summary>
    /// 收费终端
    /// </summary>
    public class TollDevice
    {
        /// <summary>
        /// 收费终端ID
        /// </summary>
        public short TollDevID { get; set; }

        /// <summary>
        /// 终端设备
        /// </summary>
        public short DeviceID { get; set; }

        /// <summary>
        /// 终端设备名
        /// </summary>
        public string DeviceName { get; set; }

        /// <summary>
        /// 工作站
        /// </summary>
        public string WorkStationNo { get; set; }

        /// <summary>
        /// 通信方式
        /// </summary>
        public short CommType { get; set; }

        /// <summary>
        /// 网络通信-地址 串口通信-COM号
        /// </summary>
        public string Channel { get; set; }

        /// <summary>
        /// 地址
        /// </summary>
        public Nullable<short> Address { get; set; }

        /// <summary>
        /// 停车场ID
        /// </summary>
        public Nullable<short> BusinessID { get; set; }

        /// <summary>
        /// 车场出入口
        /// </summary>
        public Nullable<short> SiteID { get; set; }

        /// <summary>
        /// 备注
        /// </summary>
        public string Remark { get; set; }

        /// <summary>
        /// 创建人员
        /// </summary>
        public Nullable<short> COperID { get; set; }

        /// <summary>
        /// 创建日期
        /// </summary>
        public Nullable<DateTime> CDateTime { get; set; }

        /// <summary>
        /// 修改人员
        /// </summary>
        public Nullable<short> LMOperID { get; set; }

        /// <summary>
        /// 修改日期
        /// </summary>
        public Nullable<DateTime> LMDateTime { get; set; }
    }
}
