/*
 * Serves report data as JSON. Page_Load takes the request's "method" value and invokes the public
 * parameterless method of that name declared on Service2. Each such method decodes a JSON filter
 * array from "data" or "filter", builds query arguments with defaults for absent keys, calls a
 * charge service or BLL list method, and writes the encoded result. A failure inside the invoked
 * method is written as a JSON object with error code -1.
 */
using System;
using System.Collections;
using System.Linq;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using TordeNia.CardSystem.Function.Utils;
using System.Reflection;
using PELVOTO.BLL;
using PELVOTO.Entity;
using PELVOTO.Business.Services;
using System.Configuration;
using System.Diagnostics;
using TordeNia.CardSystem.Role.WebUI;
using System.Data;

namespace PELVOTO.WebUI.Report.Customization.Charge
{
    public class Service2 : BasePage
    {
        /// <summary>
        /// Unit price passed to the per-operator exchange query. It is read from the "Price" app
        /// setting on every access: a missing or empty setting gives 4, and a non-numeric one makes
        /// Convert.ToDecimal throw a FormatException.
        /// </summary>
        protected decimal Price
        {
            get
            {
                string priceStr = ConfigurationManager.AppSettings["Price"];
                if (string.IsNullOrEmpty(priceStr))
                {
                    return 4M;
                }

                return Convert.ToDecimal(priceStr);
            }
        }

        protected void Page_Load(object sender, EventArgs e)
        {
            string method = Request["method"];
            Type t = typeof(Service2);
            // DeclaredOnly limits the lookup to methods written in Service2, so public members
            // inherited from BasePage or the page base classes cannot be reached through the
            // request.
            MethodInfo m = t.GetMethod(method, BindingFlags.Public | BindingFlags.Instance | BindingFlags.DeclaredOnly);
            // This check sits outside the try, so an unknown name or a method with parameters ends
            // the request with an exception rather than the JSON error body.
            if (m == null || m.GetParameters().Length != 0) throw new Exception("method is null");
            try
            {
                m.Invoke(this, null);
            }
            catch (Exception ex)
            {
                // The client receives error -1 with the message and stack trace in place of the
                // data it asked for.
                Hashtable error = new Hashtable();
                error["error"] = -1;
                error["message"] = ex.Message;
                error["stackTrace"] = ex.StackTrace;
                Response.Write(JSON.Encode(error));
            }
            finally
            {
            }
        }

        public void GetExchangeChargeTotalByOper()
        {
            // Filter JSON comes from "data", or from "filter" when that is absent or empty; it
            // must decode to an array of objects, or the cast throws.
            string data = Request["data"];
            if (string.IsNullOrEmpty(data))
            {
                data = Request["filter"];
            }

            ArrayList arr = (ArrayList)JSON.Decode(data);
            // Each filter object runs its own query and writes its own JSON, so two objects
            // produce two JSON documents back to back and an empty array writes nothing.
            foreach (Hashtable h in arr)
            {
                int exchangeOperatorID = 0;
                DateTime beginTime = DateTime.Parse("1900-1-1");
                // With no "end" given the range is open to SqlDateTime.MaxValue; it is aligned to
                // second 59 before the query.
                DateTime endTime = System.Data.SqlTypes.SqlDateTime.MaxValue.Value;

                if (h["operID"] != null && h["operID"].ToString() != "") exchangeOperatorID = Convert.ToInt32(h["operID"]);

                if (h["begin"] != null && h["begin"].ToString() != "") beginTime = Convert.ToDateTime(h["begin"]);

                if (h["end"] != null && h["end"].ToString() != "") endTime = Convert.ToDateTime(h["end"]);

                //注意:结束时间需是一分钟最后一秒,否则查询缺少部分数据
                beginTime = beginTime.AddSeconds(-beginTime.Second);
                // Begin is cut back to second 0 and end pushed to second 59 of its minute:
                // 08:30:45 becomes 08:30:00 and 17:15:10 becomes 17:15:59. Milliseconds are left
                // unchanged.
                endTime = endTime.AddSeconds(-endTime.Second).AddSeconds(59);

                ParkChargeService service = new ParkChargeService();
                DataTable dt = service.GetExchangeChargeTotalByOper(exchangeOperatorID, beginTime, endTime, Price);

                //Convert DataTable to Hashtable
                Hashtable result = new Hashtable();
                result.Add("data", dt);
                // The "total" key is only added when rows exist, so an empty or null table yields
                // an object with "data" alone.
                if (dt != null && dt.Rows.Count > 0) result.Add("total", dt.Rows.Count);
                Response.Write(JSON.Encode(result));
            }
        }

        public void GetChargeTotal()
        {
            // Reads the same data-or-filter array as the operator query. Per object, dataType
            // defaults to 0, detailType to null and queryFromTotal to 0. Begin and end are passed
            // on without minute alignment.
            string data = Request["data"];

            if (string.IsNullOrEmpty(data)) data = Request["filter"];

            ArrayList arr = (ArrayList)JSON.Decode(data);

            foreach (Hashtable h in arr)
            {
                int dataType = 0;
                string detailType = null;
                DateTime beginTime = DateTime.Parse("1900-1-1");
                DateTime endTime = System.Data.SqlTypes.SqlDateTime.MaxValue.Value;
                int queryFromTotal = 0;

                if (h["dataType"] != null && h["dataType"].ToString() != "") dataType = Convert.ToInt32(h["dataType"]);
                if (h["detailType"] != null && h["detailType"].ToString() != "") detailType = Convert.ToString(h["detailType"]);
                if (h["begin"] != null && h["begin"].ToString() != "") beginTime = Convert.ToDateTime(h["begin"]);
                if (h["end"] != null && h["end"].ToString() != "") endTime = Convert.ToDateTime(h["end"]);
                // queryFromTotal must convert to a boolean and is passed on as 1 for true and 0
                // for false.
                if (h["queryFromTotal"] != null && h["queryFromTotal"].ToString() != "") queryFromTotal = Convert.ToBoolean(h["queryFromTotal"]) ? 1 : 0;

                ParkChargeService service = new ParkChargeService();
                //白天计费单价加入页面查询
                string strDayCharge = PELVOTO.BLL.Sys_InfoSet.Instance().GetModelByItemName("Parking", "JYDayChargePerHour").ItemValue;
                string strNightCharge = PELVOTO.BLL.Sys_InfoSet.Instance().GetModelByItemName("Parking", "JYNightChargePerHour").ItemValue;

                decimal dayMoney = decimal.Parse(strDayCharge);
                decimal nightMoney = decimal.Parse(strNightCharge);

                DataTable dt = service.GetChargeTotal(dataType, detailType, beginTime, endTime, dayMoney, nightMoney, queryFromTotal);

                //Convert DataTable to Hashtable
                Hashtable result = new Hashtable();
                result.Add("data", dt);
                if (dt != null && dt.Rows.Count > 0) result.Add("total", dt.Rows.Count);
                Response.Write(JSON.Encode(result));
            }
        }

        public void GetChargeDetail()
        {
            string data = Request["data"];
            if (string.IsNullOrEmpty(data)) data = Request["filter"];
            ArrayList arr = (ArrayList)JSON.Decode(data);

            foreach (Hashtable h in arr)
            {
                int dataType = 0;
                string detailType = null;
                DateTime beginTime = DateTime.Parse("1900-1-1");
                DateTime endTime = System.Data.SqlTypes.SqlDateTime.MaxValue.Value;
                int queryFromTotal = 0;

                if (h["dataType"] != null && h["dataType"].ToString() != "") dataType = Convert.ToInt32(h["dataType"]);
                if (h["detailType"] != null && h["detailType"].ToString() != "") detailType = Convert.ToString(h["detailType"]);
                if (h["begin"] != null && h["begin"].ToString() != "") beginTime = Convert.ToDateTime(h["begin"]);
                if (h["end"] != null && h["end"].ToString() != "") endTime = Convert.ToDateTime(h["end"]);
                if (h["queryFromTotal"] != null && h["queryFromTotal"].ToString() != "") queryFromTotal = Convert.ToBoolean(h["queryFromTotal"]) ? 1 : 0;

                ParkChargeService service = new ParkChargeService();
                // Takes the same filter fields as GetChargeTotal but passes 0 for both rates
                // instead of reading them from settings.
                DataTable dt = service.GetChargeDetail(dataType, detailType, beginTime, endTime, 0, 0, queryFromTotal);

                //Convert DataTable to Hashtable
                Hashtable result = new Hashtable();
                result.Add("data", dt);
                if (dt != null && dt.Rows.Count > 0) result.Add("total", dt.Rows.Count);
                Response.Write(JSON.Encode(result));
            }
        }

        /// <summary>
        /// 查询月租车非放行明细数据表：Park_StoredCardChargeInfo
        /// </summary>
        public void GetStoredCardChargeDetail()
        {
            string data = Request["data"];
            // Page size defaults to 1000. The client page index is zero-based and shifted by one,
            // so pageIndex=0 asks GetList for page 1, and a missing index also means page 1.
            int pagesize = Request["pageSize"] != null ? Convert.ToInt32(Request["pageSize"]) : 1000;
            int pageindex = Request["pageIndex"] != null ? Convert.ToInt32(Request["pageIndex"]) + 1 : 1;

            if (string.IsNullOrEmpty(data)) data = Request["filter"];
            ArrayList arr = (ArrayList)JSON.Decode(data);

            foreach (Hashtable h in arr)
            {
                // Only present, non-empty keys are copied onto the entity that GetList uses as its
                // filter; unset properties keep their defaults.
                PELVOTO.Entity.Park_StoredCardChargeInfo info = new PELVOTO.Entity.Park_StoredCardChargeInfo();
                if (h["licenseNo"] != null && h["licenseNo"].ToString() != "") info.LicenseNo = Convert.ToString(h["licenseNo"]);
                // Month bounds keep year and month only, as six digits "yyyyMM", so the day and
                // time sent by the client are dropped.
                if (h["yearMonthStart"] != null && h["yearMonthStart"].ToString() != "") info.YearMonthStart = Convert.ToDateTime(h["yearMonthStart"]).ToString("yyyyMM");
                if (h["yearMonthEnd"] != null && h["yearMonthEnd"].ToString() != "") info.YearMonthEnd = Convert.ToDateTime(h["yearMonthEnd"]).ToString("yyyyMM");
                if (h["inDateTimeStart"] != null && h["inDateTimeStart"].ToString() != "") info.InDateTimeStart = Convert.ToDateTime(h["inDateTimeStart"]);
                if (h["inDateTimeEnd"] != null && h["inDateTimeEnd"].ToString() != "") info.InDateTimeEnd = Convert.ToDateTime(h["inDateTimeEnd"]);
                if (h["chargeDateTimeStart"] != null && h["chargeDateTimeStart"].ToString() != "") info.ChargeDateTimeStart = Convert.ToDateTime(h["chargeDateTimeStart"]);
                if (h["chargeDateTimeEnd"] != null && h["chargeDateTimeEnd"].ToString() != "") info.ChargeDateTimeEnd = Convert.ToDateTime(h["chargeDateTimeEnd"]);

                // GetList returns a Hashtable that is encoded as is, without the data/total
                // wrapping used by the charge queries.
                Hashtable result = PELVOTO.BLL.Park_StoredCardChargeInfo.Instance().GetList(pagesize, pageindex, info);
                Response.Write(JSON.Encode(result));
            }
        }

        /// <summary>
        /// 获取月租车收费明细表，棱形表格显示子表为Park_StoredCardChargeInfo表的数据
        /// </summary>
        public void GetStoredCardMonthCharge()
        {
            string data = Request["data"];
            int pagesize = Request["pageSize"] != null ? Convert.ToInt32(Request["pageSize"]) : 1000;
            int pageindex = Request["pageIndex"] != null ? Convert.ToInt32(Request["pageIndex"]) + 1 : 1;

            if (string.IsNullOrEmpty(data)) data = Request["filter"];
            ArrayList arr = (ArrayList)JSON.Decode(data);

            foreach (Hashtable h in arr)
            {
                PELVOTO.Entity.Park_StoredCardChargeInfoMain main = new PELVOTO.Entity.Park_StoredCardChargeInfoMain();
                // The client's "licenseNo" key fills LicensePlate. Paging and month bounds work as
                // in GetStoredCardChargeDetail, but no in-time or charge-time filters are read.
                if (h["licenseNo"] != null && h["licenseNo"].ToString() != "") main.LicensePlate = Convert.ToString(h["licenseNo"]);

                if (h["yearMonthStart"] != null && h["yearMonthStart"].ToString() != "") main.YearMonthStart = Convert.ToDateTime(h["yearMonthStart"]).ToString("yyyyMM");

                if (h["yearMonthEnd"] != null && h["yearMonthEnd"].ToString() != "") main.YearMonthEnd = Convert.ToDateTime(h["yearMonthEnd"]).ToString("yyyyMM");

                var result = PELVOTO.BLL.Park_StoredCardChargeInfoMain.Instance().GetList(pagesize, pageindex, main);
                Response.Write(JSON.Encode(result));
            }
        }
    }
}
