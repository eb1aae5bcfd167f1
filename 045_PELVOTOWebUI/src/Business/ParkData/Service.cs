/*
 * Serves AJAX requests for finding and removing duplicate parking records in four BLL tables:
 * Park_InChargeCenter, Park_InOutChargeCenter, and the detail records of Park_InData and
 * Park_InOutData. Page_Load reads the "method" request value and calls the public method of that
 * name by reflection. That method reads all its own inputs from Request. The four Query methods
 * take a JSON array of filter objects plus paging values and write one {data,total} JSON object
 * per filter. The four Delete methods take a JSON array of rows carrying AutoID, delete and back
 * up each row under the current operator's ID, then write "1". Each handler logs its errors and
 * swallows them, so a failed call returns empty or partial output rather than an error status.
 */
using System;
using System.Collections;
using TordeNia.CardSystem.Role.WebUI;
using PELVOTO.BLL;
using PELVOTO.Common;
using TordeNia.CardSystem.Function.Utils;

namespace PELVOTO.WebUI.Business.ParkData
{
    public class Service : BasePage
    {
        /// <summary>
        /// Dispatch uses reflection, so a new handler only needs to be a public, parameterless
        /// instance method on this class; renaming a method breaks any client that sends the old
        /// name.
        /// </summary>
        protected void Page_Load(object sender, EventArgs e)
        {
            string method = Request["method"];
            Type type = GetType();
            // If the "method" value is absent, GetMethod receives null and throws
            // ArgumentNullException before the null check below. An unknown name returns null
            // instead. An overloaded name would throw AmbiguousMatchException.
            System.Reflection.MethodInfo methodInfo = type.GetMethod(method);
            if (methodInfo == null)
            {
                Log.Error(string.Format("清理重复数据的服务方法不存在：{0}", method));
                throw new Exception("method is null");
            }
            try
            {
                // Invoke passes no arguments, so a handler with parameters fails here. Exceptions
                // thrown inside a handler arrive wrapped in TargetInvocationException; they are
                // logged and not rethrown.
                methodInfo.Invoke(this, null);
            }
            catch (Exception ex)
            {
                Log.Error("请求清理重复数据的服务时出现错误。", ex);
            }
        }

        /// <summary>
        /// 查询未出场的中央缴费重复数据
        /// </summary>
        public void QueryInChargeCenter()
        {
            string data = Request["data"];
            try
            {
                // The page size defaults to 1000 when absent. A non-numeric value throws
                // FormatException, which the catch below logs.
                int pageSize = Request["pageSize"] != null ? Convert.ToInt32(Request["pageSize"]) : 1000;
                // The client value is shifted up by one, so both "0" and a missing value become
                // page 1. The BLL therefore receives a one-based page number.
                int pageIndex = Request["pageIndex"] != null ? Convert.ToInt32(Request["pageIndex"]) + 1 : 1;
                // The cast requires the decoded JSON to be an array. A single object or other
                // value throws InvalidCastException, which is caught and logged.
                ArrayList arrayList = (ArrayList)JSON.Decode(data);
                // Each array element is one filter set. The response is written inside the loop,
                // so sending two filters yields two JSON objects placed back to back in one
                // response body.
                foreach (Hashtable ht in arrayList)
                {
                    // These defaults (null, 0 and default DateTime) are what reaches
                    // GetRepeatedList when a field is empty or its time checkbox is not set.
                    string inChargeCenterLicensePlate = null;
                    string inChargeCenterBillSN = null;
                    long inChargeCenterCardInID = 0;
                    DateTime inChargeCenterInTimeBegin = new DateTime();
                    DateTime inChargeCenterInTimeEnd = new DateTime();

                    // Every key must be present in the filter object, even if empty. A missing key
                    // makes ToString throw NullReferenceException, which aborts the whole request
                    // into the catch.
                    if (ht["InChargeCenterLicensePlate"].ToString() != "")
                    {
                        inChargeCenterLicensePlate = Convert.ToString(ht["InChargeCenterLicensePlate"]);
                    }
                    if (ht["InChargeCenterCardInID"].ToString() != "")
                    {
                        inChargeCenterCardInID = Convert.ToInt64(ht["InChargeCenterCardInID"]);
                    }
                    if (ht["InChargeCenterBillSN"].ToString() != "")
                    {
                        inChargeCenterBillSN = Convert.ToString(ht["InChargeCenterBillSN"]);
                    }
                    // The time range applies only when the checkbox value's string form is exactly
                    // "true". Otherwise both bounds stay at default DateTime.
                    if (ht["chkInChargeCenterInTime"].ToString() == "true")
                    {
                        inChargeCenterInTimeBegin = Convert.ToDateTime(ht["InChargeCenterInTimeBegin"]);
                        inChargeCenterInTimeEnd = Convert.ToDateTime(ht["InChargeCenterInTimeEnd"]);
                        // The end bound is widened by one second. For example, an end time of
                        // 23:59:59 becomes 00:00:00 of the following day.
                        inChargeCenterInTimeEnd = inChargeCenterInTimeEnd.AddSeconds(1);
                    }

                    Hashtable list = new Hashtable();
                    // itemCount is filled through ref by GetRepeatedList and becomes the "total"
                    // field.
                    int itemCount = 0;
                    var all = Park_InChargeCenter.Instance().GetRepeatedList(inChargeCenterLicensePlate, inChargeCenterBillSN, inChargeCenterCardInID, inChargeCenterInTimeBegin, inChargeCenterInTimeEnd, pageSize, pageIndex, ref itemCount);
                    list.Add("data", all);
                    // "total" is added only when the result list is not null, so a null result
                    // produces an object with "data" alone.
                    if (all != null)
                    {
                        list.Add("total", itemCount);
                    }
                    Response.Write(JSON.Encode(list));
                }
            }
            catch (Exception ex)
            {
                // The exception is logged together with the raw filter JSON and then swallowed.
                // Objects already written for earlier filters remain in the response.
                Log.Error(string.Format("查询未出场的入场明细表的重复数据时出现错误：{0}", data), ex);
            }
        }

        /// <summary>
        /// 查询已出场的中央缴费重复数据
        /// </summary>
        public void QueryInOutChargeCenter()
        {
            string data = Request["data"];
            try
            {
                int pageSize = Request["pageSize"] != null ? Convert.ToInt32(Request["pageSize"]) : 1000;
                int pageIndex = Request["pageIndex"] != null ? Convert.ToInt32(Request["pageIndex"]) + 1 : 1;
                ArrayList arrayList = (ArrayList)JSON.Decode(data);
                foreach (Hashtable ht in arrayList)
                {
                    string inOutChargeCenterLicensePlate = null;
                    string inOutChargeCenterBillSN = null;
                    long inOutChargeCenterCardInID = 0;
                    DateTime inOutChargeCenterInTimeBegin = new DateTime();
                    DateTime inOutChargeCenterInTimeEnd = new DateTime();
                    DateTime inOutChargeCenterOutTimeBegin = new DateTime();
                    DateTime inOutChargeCenterOutTimeEnd = new DateTime();

                    if (ht["InOutChargeCenterLicensePlate"].ToString() != "")
                    {
                        inOutChargeCenterLicensePlate = Convert.ToString(ht["InOutChargeCenterLicensePlate"]);
                    }
                    if (ht["InOutChargeCenterBillSN"].ToString() != "")
                    {
                        inOutChargeCenterBillSN = Convert.ToString(ht["InOutChargeCenterBillSN"]);
                    }
                    if (ht["InOutChargeCenterCardInID"].ToString() != "")
                    {
                        inOutChargeCenterCardInID = Convert.ToInt64(ht["InOutChargeCenterCardInID"]);
                    }
                    if (ht["chkInOutChargeCenterInTime"].ToString() == "true")
                    {
                        inOutChargeCenterInTimeBegin = Convert.ToDateTime(ht["InOutChargeCenterInTimeBegin"]);
                        inOutChargeCenterInTimeEnd = Convert.ToDateTime(ht["InOutChargeCenterInTimeEnd"]);
                        inOutChargeCenterInTimeEnd = inOutChargeCenterInTimeEnd.AddSeconds(1);
                    }
                    // The out-time range has its own checkbox and its own one-second widening of
                    // the end, independent of the in-time range.
                    if (ht["chkInOutChargeCenterOutTime"].ToString() == "true")
                    {
                        inOutChargeCenterOutTimeBegin = Convert.ToDateTime(ht["InOutChargeCenterOutTimeBegin"]);
                        inOutChargeCenterOutTimeEnd = Convert.ToDateTime(ht["InOutChargeCenterOutTimeEnd"]);
                        inOutChargeCenterOutTimeEnd = inOutChargeCenterOutTimeEnd.AddSeconds(1);
                    }

                    Hashtable list = new Hashtable();
                    int itemCount = 0;
                    // Argument order matters: in-time begin/end come before out-time begin/end,
                    // followed by paging and the ref count.
                    var all = Park_InOutChargeCenter.Instance().GetRepeatedList(inOutChargeCenterLicensePlate, inOutChargeCenterBillSN, inOutChargeCenterCardInID, inOutChargeCenterInTimeBegin, inOutChargeCenterInTimeEnd, inOutChargeCenterOutTimeBegin, inOutChargeCenterOutTimeEnd, pageSize, pageIndex, ref itemCount);
                    list.Add("data", all);
                    if (all != null)
                    {
                        list.Add("total", itemCount);
                    }
                    Response.Write(JSON.Encode(list));
                }
            }
            catch (Exception ex)
            {
                Log.Error(string.Format("查询未出场的入场明细表的重复数据时出现错误：{0}", data), ex);
            }
        }

        /// <summary>
        /// 查询未出场的入场明细表的重复数据
        /// </summary>
        public void QueryInDataDetail()
        {
            string data = Request["data"];
            try
            {
                int pageSize = Request["pageSize"] != null ? Convert.ToInt32(Request["pageSize"]) : 1000;
                int pageIndex = Request["pageIndex"] != null ? Convert.ToInt32(Request["pageIndex"]) + 1 : 1;
                ArrayList arrayList = (ArrayList)JSON.Decode(data);
                foreach (Hashtable ht in arrayList)
                {
                    string inDataDetailLicensePlate = null;
                    long inDataDetailCardInID = 0;
                    DateTime inDataDetailInTimeBegin = new DateTime();
                    DateTime inDataDetailInTimeEnd = new DateTime();

                    if (ht["InDataDetailLicensePlate"].ToString() != "")
                    {
                        inDataDetailLicensePlate = Convert.ToString(ht["InDataDetailLicensePlate"]);
                    }
                    if (ht["InDataDetailCardInID"].ToString() != "")
                    {
                        inDataDetailCardInID = Convert.ToInt64(ht["InDataDetailCardInID"]);
                    }
                    if (ht["chkInDataDetailInTime"].ToString() == "true")
                    {
                        inDataDetailInTimeBegin = Convert.ToDateTime(ht["InDataDetailInTimeBegin"]);
                        inDataDetailInTimeEnd = Convert.ToDateTime(ht["InDataDetailInTimeEnd"]);
                        inDataDetailInTimeEnd = inDataDetailInTimeEnd.AddSeconds(1);
                    }

                    Hashtable list = new Hashtable();
                    int itemCount = 0;
                    var all = Park_InData.Instance().GetRepeatedDetailList(inDataDetailLicensePlate, inDataDetailCardInID, inDataDetailInTimeBegin, inDataDetailInTimeEnd, pageSize, pageIndex, ref itemCount);
                    list.Add("data", all);
                    if (all != null)
                    {
                        list.Add("total", itemCount);
                    }
                    Response.Write(JSON.Encode(list));
                }
            }
            catch (Exception ex)
            {
                Log.Error(string.Format("查询未出场的入场明细表的重复数据时出现错误：{0}", data), ex);
            }
        }

        /// <summary>
        /// 查询出场明细表的重复数据
        /// </summary>
        public void QueryInOutDataDetail()
        {
            string data = Request["data"];
            try
            {
                int pageSize = Request["pageSize"] != null ? Convert.ToInt32(Request["pageSize"]) : 1000;
                int pageIndex = Request["pageIndex"] != null ? Convert.ToInt32(Request["pageIndex"]) + 1 : 1;
                ArrayList arrayList = (ArrayList)JSON.Decode(data);
                foreach (Hashtable ht in arrayList)
                {
                    string inOutDataDetailLicensePlate = null;
                    long inOutDataDetailCardInID = 0;
                    DateTime inOutDataDetailInTimeBegin = new DateTime();
                    DateTime inOutDataDetailInTimeEnd = new DateTime();
                    DateTime inOutDataDetailOutTimeBegin = new DateTime();
                    DateTime inOutDataDetailOutTimeEnd = new DateTime();

                    if (ht["InOutDataDetailLicensePlate"].ToString() != "")
                    {
                        inOutDataDetailLicensePlate = Convert.ToString(ht["InOutDataDetailLicensePlate"]);
                    }
                    if (ht["InOutDataDetailCardInID"].ToString() != "")
                    {
                        inOutDataDetailCardInID = Convert.ToInt64(ht["InOutDataDetailCardInID"]);
                    }
                    if (ht["chkInOutDataDetailInTime"].ToString() == "true")
                    {
                        inOutDataDetailInTimeBegin = Convert.ToDateTime(ht["InOutDataDetailInTimeBegin"]);
                        inOutDataDetailInTimeEnd = Convert.ToDateTime(ht["InOutDataDetailInTimeEnd"]);
                        inOutDataDetailInTimeEnd = inOutDataDetailInTimeEnd.AddSeconds(1);
                    }
                    // The out-time bounds are filled only when their checkbox is "true"; otherwise
                    // default DateTime values go to the BLL.
                    if (ht["chkInOutDataDetailOutTime"].ToString() == "true")
                    {
                        inOutDataDetailOutTimeBegin = Convert.ToDateTime(ht["InOutDataDetailOutTimeBegin"]);
                        inOutDataDetailOutTimeEnd = Convert.ToDateTime(ht["InOutDataDetailOutTimeEnd"]);
                        inOutDataDetailOutTimeEnd = inOutDataDetailOutTimeEnd.AddSeconds(1);
                    }

                    Hashtable list = new Hashtable();
                    int itemCount = 0;
                    var all = Park_InOutData.Instance().GetRepeatedDetailList(inOutDataDetailLicensePlate,
                                                                                        inOutDataDetailCardInID,
                                                                                        inOutDataDetailInTimeBegin,
                                                                                        inOutDataDetailInTimeEnd,
                                                                                        inOutDataDetailOutTimeBegin,
                                                                                        inOutDataDetailOutTimeEnd,
                                                                                        pageSize,
                                                                                        pageIndex,
                                                                                        ref itemCount);
                    list.Add("data", all);
                    if (all != null)
                    {
                        list.Add("total", itemCount);
                    }
                    Response.Write(JSON.Encode(list));
                }
            }
            catch (Exception ex)
            {
                Log.Error(string.Format("查询出场明细表的重复数据时出现错误：{0}", data), ex);
            }
        }


        /// <summary>
        /// 删除未出场的中央缴费表
        /// </summary>
        public void DeleteInChargeCenter()
        {
            string data = Request["data"];
            try
            {
                ArrayList arrayList = (ArrayList)JSON.Decode(data);
                foreach (Hashtable ht in arrayList)
                {
                    // A missing AutoID makes ToString throw, and a non-numeric one makes Convert
                    // throw. Either stops the loop, and rows deleted before it stay deleted.
                    long autoId = Convert.ToInt64(ht["AutoID"].ToString());

                    // pageMember.OperID records which operator performed the delete-with-backup. A
                    // false return only logs a warning, and the loop moves on to the next row.
                    if (!Park_InChargeCenter.Instance().DeleteAndBackup(autoId, pageMember.OperID))
                    {
                        Log.Warn(string.Format("删除未出场的中央缴费表的重复数据失败：自动编号={0}，入场序号={1}", autoId, ht["CardInID"]));
                    }
                }
                // "1" is written whenever the loop finishes without an exception, even if some
                // rows returned false. The client therefore cannot tell a partial failure from a
                // full success.
                Response.Write("1");
            }
            catch (Exception ex)
            {
                Log.Error(string.Format("删除未出场的中央缴费表的重复数据时出现错误：{0}", data), ex);
            }
        }


        /// <summary>
        /// 删除中央缴费表
        /// </summary>
        public void DeleteInOutChargeCenter()
        {
            string data = Request["data"];
            try
            {
                ArrayList arrayList = (ArrayList)JSON.Decode(data);
                foreach (Hashtable ht in arrayList)
                {
                    long autoId = Convert.ToInt64(ht["AutoID"].ToString());
                    if (!Park_InOutChargeCenter.Instance().DeleteAndBackup(autoId, pageMember.OperID))
                    {
                        Log.Warn(string.Format("删除已出场的中央缴费表的重复数据失败：自动编号={0}，入场序号={1}", autoId, ht["CardInID"]));
                    }
                }
                Response.Write("1");
            }
            catch (Exception ex)
            {
                Log.Error(string.Format("删除已出场的中央缴费表的重复数据时出现错误：{0}", data), ex);
            }
        }

        /// <summary>
        /// 删除未出场的入场明细表
        /// </summary>
        public void DeleteInDataDetail()
        {
            string data = Request["data"];
            try
            {
                ArrayList arrayList = (ArrayList)JSON.Decode(data);
                foreach (Hashtable ht in arrayList)
                {
                    long autoId = Convert.ToInt64(ht["AutoID"].ToString());
                    if (!Park_InData.Instance().DeleteAndBackupDetail(autoId, pageMember.OperID))
                    {
                        Log.Warn(string.Format("删除未出场的入场明细表的重复数据失败：自动编号={0}，入场序号={1}", autoId, ht["CardInID"]));
                    }
                }
                Response.Write("1");
            }
            catch (Exception ex)
            {
                Log.Error(string.Format("删除未出场的入场明细表的重复数据时出现错误：{0}", data), ex);
            }
        }

        /// <summary>
        /// 删除出场明细表
        /// </summary>
        public void DeleteInOutDataDetail()
        {
            string data = Request["data"];
            try
            {
                ArrayList arrayList = (ArrayList)JSON.Decode(data);
                foreach (Hashtable ht in arrayList)
                {
                    long autoId = Convert.ToInt64(ht["AutoID"].ToString());
                    if (!Park_InOutData.Instance().DeleteAndBackupDetail(autoId, pageMember.OperID))
                    {
                        Log.Warn(string.Format("删除出场明细表的重复数据失败：自动编号={0}，入场序号={1}", autoId, ht["CardInOutID"]));
                    }
                }
                Response.Write("1");
            }
            catch (Exception ex)
            {
                Log.Error(string.Format("删除出场明细表的重复数据时出现错误：{0}", data), ex);
            }
        }
    }
}
