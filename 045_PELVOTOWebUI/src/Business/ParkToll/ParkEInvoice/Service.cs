/*
 * Serves JSON endpoints that list paid parking orders and regenerate their bill serial numbers.
 * GetPaidOrders and CleanUp each decode a JSON filter array taken from the "data" or "filter"
 * request field and read a begin date, an end date and a plate from each entry. Both hand that
 * range to the business layer's GenerateBillSN, which CleanUp calls for every entry and
 * GetPaidOrders calls only when searchType is 1. GetPaidOrders then widens the range to whole
 * minutes and fetches a sorted page, returning a hashtable with "data" and, when rows exist,
 * "total".
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Web;
using TordeNia.CardSystem.Server;
using PELVOTO.Entity;
using TordeNia.CardSystem.Function.Utils;
using TordeNia.Web.Result;
using Newtonsoft.Json;
using PELVOTO.Parameters;
using PELVOTO.WebUI.Base;

namespace PELVOTO.WebUI.Business.ParkToll.ParkEInvoice
{
    public class Service : JsonPage
    {
        /// <summary>
        /// 获取已支付的订单数据
        /// </summary>
        /// <returns></returns>
        public object GetPaidOrders()
        {
            bool isAll = PaidOrderList.IsSearchFromTotal;
            // A non-empty "data" field takes precedence over "filter".
            string filter = string.IsNullOrEmpty(Request["data"]) ? Request["filter"] : Request["data"];
            int pageSize = Request["pageSize"] != null ? Convert.ToInt32(Request["pageSize"]) : 1000;
            // The client sends a zero-based index that is shifted to one-based, so 0 becomes 1; a
            // missing index also gives 1, and a missing page size gives 1000.
            int pageIndex = (Request["pageIndex"] == null ? 1 : Convert.ToInt32(Request["pageIndex"]) + 1);
            string sortField = (Request["sortField"] == null || string.IsNullOrEmpty(Request["sortField"]) ? "ChargeDateTime" : Request["sortField"]);//排序字段
            string sortOrder = (Request["sortOrder"] == null || string.IsNullOrEmpty(Request["sortOrder"]) ? "desc" : Request["sortOrder"]);//排序方向
            // The sort field is formatted straight into the order-by text, so any name that isn't
            // a plain identifier falls back to ChargeDateTime.
            if (!IsValidSortField(sortField))
            {
                sortField = "ChargeDateTime";
            }
            IList<Park_PaidOrder> list = new List<Park_PaidOrder>();
            int totalMatches = 0;
            object ob = JSON.Decode(filter);
            // The filter must decode to an array whose elements are cast to Hashtable; any other
            // shape throws here or in the loop.
            ArrayList arr = (ArrayList)ob;
            DateTime begin; //开始日期
            DateTime end; //结束日期
            string licensePlate = "";//车牌号
            int searchType = 0;//查询方式
            int dateType = 0;//时间方式
            // The list is replaced on each pass, so with several entries only the last entry's
            // query result is returned.
            foreach (Hashtable map in arr)
            {

                // A missing or blank begin defaults to 1971-01-01, and a missing or blank end
                // defaults to DateTime.MaxValue.
                begin = (map.Contains("begin") && map["begin"].ToString() != "") ? Convert.ToDateTime(map["begin"]) : DateTime.Parse("1971-1-1");
                end = (map.Contains("end") && map["end"].ToString() != "") ? Convert.ToDateTime(map["end"]) : DateTime.MaxValue;
                licensePlate = (map.Contains("licensePlate") && map["licensePlate"].ToString() != "") ? Convert.ToString(map["licensePlate"]) : "";
                searchType = map.Contains("searchType") ? Convert.ToInt32(map["searchType"]) : 0;
                dateType = map.Contains("dateType") ? Convert.ToInt32(map["dateType"]) : 0;
                if (searchType == 1)
                {
                    GenerateBillSN(begin, end, licensePlate);
                }
                // Drops the seconds from begin and moves end to the last second of its minute, so
                // an end of 10:05:37 becomes 10:05:00 and then 10:05:59.
                begin = begin.AddSeconds(-begin.Second);
                end = end.AddSeconds(-end.Second).AddSeconds(59);
                // Any sortOrder other than "asc", compared case-insensitively, becomes "desc".
                list = PELVOTO.BLL.Park_PaidOrder.Instance().GetList(dateType, begin, end, licensePlate, pageSize, pageIndex, ""
                    , !string.IsNullOrEmpty(sortField) ? string.Format("order by {0} {1}", sortField, string.Equals(sortOrder, "asc", StringComparison.OrdinalIgnoreCase) ? "asc" : "desc") : "", ref totalMatches);

            }
            Hashtable hashtable = new Hashtable();
            hashtable.Add("data", list);
            if (list != null && list.Count > 0)
            {
                // The total is the larger of the returned row count and totalMatches; an empty
                // result carries no "total" key.
                hashtable.Add("total", list.Count > totalMatches ? list.Count : totalMatches);
            }
            return hashtable;
        }

        /// <summary>
        /// Regenerates bill serial numbers for every filter entry with the same defaults, and
        /// reports "success" once the loop finishes.
        /// </summary>
        public ActionResult CleanUp()
        {
            string ret = null;
            string filter = string.IsNullOrEmpty(Request["data"]) ? Request["filter"] : Request["data"];
            object ob = JSON.Decode(filter);
            ArrayList arr = (ArrayList)ob;
            DateTime begin; //开始日期
            DateTime end; //结束日期
            string licensePlate = "";//车牌号
            foreach (Hashtable map in arr)
            {
                begin = (map.Contains("begin") && map["begin"].ToString() != "") ? Convert.ToDateTime(map["begin"]) : DateTime.Parse("1971-1-1");
                end = (map.Contains("end") && map["end"].ToString() != "") ? Convert.ToDateTime(map["end"]) : DateTime.MaxValue;
                licensePlate = (map.Contains("licensePlate") && map["licensePlate"].ToString() != "") ? Convert.ToString(map["licensePlate"]) : "";
                GenerateBillSN(begin, end, licensePlate);
            }
            ret = "success";

            return new JsonResult
            {
                Data = ret
            };
        }

        /// <summary>
        /// Always returns an empty sequence.
        /// </summary>
        public object Gets()
        {
            IEnumerable<object> result = Enumerable.Empty<object>();  
            return result;
        }

        private void GenerateBillSN(DateTime begin, DateTime end, string carNo)
        {
            PELVOTO.BLL.Park_PaidOrder.Instance().GenerateBillSN(begin, end, carNo);
        }

        /// <summary>
        /// Accepts only non-empty strings made of ASCII letters, digits and underscore, so
        /// "ChargeDateTime" passes and "Name desc" fails.
        /// </summary>
        private static bool IsValidSortField(string field)
        {
            if (string.IsNullOrEmpty(field))
            {
                return false;
            }
            foreach (char ch in field)
            {
                bool ok = (ch >= 'a' && ch <= 'z') || (ch >= 'A' && ch <= 'Z') || (ch >= '0' && ch <= '9') || ch == '_';
                if (!ok)
                {
                    return false;
                }
            }
            return true;
        }
    }
}
