/*
 * Helpers for payment orders. A process-wide rolling sequence number builds order sequence
 * strings, and a configuration flag controls free refunds. Orders are fetched through the CATone
 * order web service, with optional re-polling while the order's status stays PaymentSuccess.
 */
using System;
using tordenia.Util;
using tordenia.CATone.WSModel;
using System.Threading;
using tordenia.CATone.WSProxy;

namespace tordenia.CATone.Common
{
    public class OrderUtil
    {
        private static long _paySeqNo = 0;

        private static object _lockPaySeqNo = new object();

        public static long PaySeqNo
        {
            get
            {
                // The lock makes the read, wrap and increment one step, so concurrent callers get
                // distinct values. Values run from 0 to 9998: when the counter reaches 9999 it is
                // reset and 0 is returned, so 9999 is never handed out.
                lock (_lockPaySeqNo)
                {
                    if (_paySeqNo == 9999)
                    {
                        _paySeqNo = 0;
                    }
                    return _paySeqNo++;
                }
            }
        }

        public static bool FreeRefund
        {
            get
            {
                // Only the exact string "1" enables the flag; a missing or different value gives
                // false.
                string s = Config.Get("cat.refund.free");
                return "1".Equals(s);
            }
        }

        public static tordenia.CATone.WSModel.ResResult ConfirmPayStatus(int areaId, string orderNo, int tryNum)
        {
            tordenia.CATone.WSModel.ResResult repOrder = GetOrder(areaId, orderNo);
            // tryNum counts fetches including this one. For example, tryNum 3 allows up to three
            // fetches with 300 ms pauses between them.
            tryNum--;
            if (repOrder.Data != null)
            {
                OrderModel order = repOrder.Data as OrderModel;
                // Polling continues only while the order still reads PaymentSuccess. Any other
                // status, or a result without data, is returned at once.
                if (order.Status == tordenia.CATone.WSModel.OrderStatus.PaymentSuccess && tryNum > 0)
                {
                    System.Threading.Thread.Sleep(300);
                    return ConfirmPayStatus(areaId, orderNo, tryNum);
                }
            }

            return repOrder;
        }

        public static tordenia.CATone.WSModel.ResResult GetOrder(int areaId, string orderNo)
        {
            tordenia.CATone.WSModel.ResResult repOrder = null;
            try
            {
                // Exceptions from creating or calling the service are logged and turned into a
                // ClientError result, so a failed call is reported through ResResult rather than
                // thrown.
                CAToneOrderWebService orderWebService = ObjectFactory.GetWebService<CAToneOrderWebService>();
                repOrder = orderWebService.GetOrder(areaId, orderNo);
            }
            catch (Exception ex)
            {
                Logger.GetRoot().Error("停车缴费订单获取失败：", ex);
                repOrder = new tordenia.CATone.WSModel.ResResult(ErrorCode.ClientError, "停车缴费订单获取失败");
            }

            return repOrder;
        }

        public static string GetOrderSeqNo()
        {
            return GetOrderSeqNo(DateUtil.CreateTimestamp());
        }

        /// <summary>
        /// Timestamp followed by the sequence left-padded with zeros to four characters. For
        /// example, sequence 42 yields suffix "0042" and sequence 7 yields "0007".
        /// </summary>
        public static string GetOrderSeqNo(long timestamp)
        {
            return string.Format("{0}{1}", timestamp, PaySeqNo.ToString().PadLeft(4, '0'));
        }
    }
}
