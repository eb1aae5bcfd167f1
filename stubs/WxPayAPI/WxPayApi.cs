// Stand-in for the WeChat Pay sample SDK's WxPayApi (a payment service, not to be reached here): every order it is asked
// about is unpaid (NOTPAY), every charge and refund fails, until a test's own call marks an order paid (SetPaid).
using System;
using System.Collections.Concurrent;

namespace tordenia.WXServices.WXPay
{
    public class WxPayApi
    {
        private static readonly ConcurrentDictionary<string, bool> paidOrders = new ConcurrentDictionary<string, bool>();

        /// <summary>For tests only: the stand-in answers this order (out_trade_no or transaction_id) as paid.</summary>
        public static void SetPaid(string orderNo)
        {
            paidOrders[orderNo] = true;
        }

        public static string GenerateOutTradeNo()
        {
            // Unlike the WeChat Pay sample, which puts the merchant ID in front, this gives only
            // the local time and a three-digit number from 000 to 998.
            return DateTime.Now.ToString("yyyyMMddHHmmss") + new Random().Next(999).ToString("D3");
        }

        private static bool IsPaid(WxPayData data)
        {
            foreach (string k in new[] { "out_trade_no", "transaction_id" })
            {
                if (data.IsSet(k) && paidOrders.ContainsKey(data.GetValue(k).ToString())) return true;
            }
            return false;
        }

        /// <summary>
        /// Replies carry no sign or nonce_str field, though the service's replies do. return_code
        /// is always SUCCESS, so callers see a business failure (result_code FAIL, err_code
        /// ORDERNOTEXIST) rather than a communication failure.
        /// </summary>
        private static WxPayData Answer(WxPayData request, bool success, string tradeState)
        {
            WxPayData res = new WxPayData();
            res.SetValue("return_code", "SUCCESS");
            res.SetValue("return_msg", "OK");
            res.SetValue("result_code", success ? "SUCCESS" : "FAIL");
            foreach (string k in new[] { "out_trade_no", "transaction_id", "out_refund_no" })
            {
                if (request.IsSet(k)) res.SetValue(k, request.GetValue(k));
            }
            if (tradeState != null) res.SetValue("trade_state", tradeState);
            if (!success)
            {
                res.SetValue("err_code", "ORDERNOTEXIST");
                res.SetValue("err_code_des", "stand-in: no payment service");
            }
            return res;
        }

        public static WxPayData OrderQuery(object merchantInfo, WxPayData inputObj, int timeOut)
        {
            bool paid = IsPaid(inputObj);
            return Answer(inputObj, paid, paid ? "SUCCESS" : "NOTPAY");
        }

        public static WxPayData DownloadBill(object merchantInfo, WxPayData inputObj, int timeOut)
        {
            return Answer(inputObj, false, null);
        }

        public static WxPayData GetRedEnvelopeStatus(WxPayData inputObj, string key)
        {
            return Answer(inputObj, false, null);
        }

        public static WxPayData NoPswPay(WxPayData inputObj, string key, int timeOut)
        {
            bool paid = IsPaid(inputObj);
            return Answer(inputObj, paid, paid ? "SUCCESS" : "NOTPAY");
        }

        public static WxPayData NoPswPayQuery(WxPayData inputObj, string key, int timeOut)
        {
            bool paid = IsPaid(inputObj);
            return Answer(inputObj, paid, paid ? "SUCCESS" : "NOTPAY");
        }

        public static WxPayData NoPswPayStateQuery(WxPayData inputObj, string key, int timeOut)
        {
            return Answer(inputObj, false, null);
        }

        public static WxPayData NoPswRefund(WxPayData inputObj, string key, string sslCertPath, int timeOut)
        {
            return Answer(inputObj, false, null);
        }

        public static WxPayData RefundQuery(WxPayData inputObj, string key, int timeOut)
        {
            return Answer(inputObj, false, null);
        }
    }
}
