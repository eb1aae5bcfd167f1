// Stand-in for the WeChat Pay sample SDK's MicroPay (charging a customer's payment code; a payment service, not to be
// reached here): the charge fails (the customer has not paid) unless a test's own call marked the order paid (WxPayApi.SetPaid).
using System;

namespace tordenia.WXServices.WXPay
{
    public class MicroPay
    {
        public static WxPayData Run(object merchantInfo, string outTradeNo, string body, int totalFee, string authCode)
        {
            WxPayData request = new WxPayData();
            request.SetValue("out_trade_no", outTradeNo);
            request.SetValue("body", body);
            request.SetValue("total_fee", totalFee);
            request.SetValue("auth_code", authCode);
            WxPayData res = WxPayApi.OrderQuery(merchantInfo, request, 10);
            if (res.GetValue("result_code").ToString() == "SUCCESS")
            {
                res.SetValue("total_fee", totalFee);
                res.SetValue("is_subscribe", "N");
                res.SetValue("time_end", DateTime.Now.ToString("yyyyMMddHHmmss"));
            }
            else
            {
                res.SetValue("err_code", "USERPAYING");
                res.SetValue("err_code_des", "stand-in: the customer has not paid");
            }
            return res;
        }
    }
}
