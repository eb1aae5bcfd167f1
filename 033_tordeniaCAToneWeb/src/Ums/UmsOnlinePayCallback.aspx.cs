/*
 * Handles the browser's return from a UnionPay online payment and sends it on to the shared
 * PayBack page. GetKey turns the park code into an area, loads that area's UmsOnlinePay payment
 * configuration and caches the private RSA key and area ID in fields. DoRequest then reads the
 * result parameters, logs them and redirects with either a paid status and area ID or a payable
 * status and an error message. The _areaId it writes into the URL is set only by GetKey, so it is
 * 0 unless GetKey ran first on this instance.
 */
using System;
using tordenia.CATone.Common;
using tordenia.UmsService.Ums;
using tordenia.Util;
using tordenia.CATone.WSModel;
using System.Web;

namespace tordenia.CATone.Web.Ums
{
    public class UmsOnlinePayCallback : UmsOnlinePayCallbackPage
    {
        /// <summary>
        /// Both fields are filled together by GetKey, so a repeated call on the same instance
        /// returns the cached key without another configuration lookup.
        /// </summary>
        private string _key = null;
        private int _areaId = 0;

        /// <summary>
        /// parkCode must be an integer area ID; int.Parse throws on other text. A missing or
        /// disabled configuration throws, so no key is cached in those cases.
        /// </summary>
        protected override string GetKey(string parkCode)
        {
            if (!string.IsNullOrEmpty(_key))
            {
                return _key;
            }
            else
            {
                //获取停车场区信息
                AreaParamsModel areaParams = AppUtil.GetAreaFromCache(int.Parse(parkCode));
                PaymentConfigModel payConfig = AppUtil.GetPaymentConfig(areaParams, PayType.UmsOnlinePay);

                if (payConfig == null)
                {
                    throw new Exception(string.Format("停车场【{0}】银联在线支付配置不存在", parkCode));
                }

                if (!payConfig.IsEnabled)
                {
                    throw new Exception(string.Format("停车场【{0}】银联在线支付配置未启用", parkCode));
                }

                _key = payConfig.PrivateRsaKey;
                _areaId = payConfig.AreaID;

                return _key;
            }
        }

        protected override bool DoRequest()
        {
            string orderNo = GetParameter("OrderNo");
            string tradeNo = GetParameter("PayNo");
            // decimal.Parse throws if PayAmount is absent or not a number, before any logging or
            // redirect happens.
            decimal tradeAmt = decimal.Parse(GetParameter("PayAmount"));

            string errMsg = "支付失败";
            string respUrl = "";

            // Only the exact code "00" takes the success path; any other value, including a
            // missing one, is treated as a failed payment.
            if (GetParameter("RespCode") == "00")
            {
                Logger.GetRoot().Info(string.Format("银联在线支付同步通知页面返回:\r\n 订单号={0}\r\n 车场分区ID={1} \r\n 支付金额(元)={2}",
                    orderNo, _areaId, tradeAmt));

                // Example: order "A1", pay number "T9", area 5 gives
                // ~/Park/PayBack.aspx?orderno=A1&tradeno=T9&status=(Payed as a
                // number)&areaID=5&from=(WebSite as a number).
                respUrl = string.Format("{0}?orderno={1}&tradeno={2}&status={3}&areaID={4}&from={5}"
                                , "~/Park/PayBack.aspx"
                                , orderNo
                                , tradeNo
                                , ((int)OrderStatus.Payed).ToString("D")
                                , _areaId
                                , ((int)ClientSystem.WebSite).ToString("D")
                                );
            }
            else
            {
                Logger.GetRoot().Error(string.Format("银联在线支付同步通知页面返回:支付失败 \r\n 订单号={0}\r\n 车场分区ID={1} \r\n 支付金额(元)={2}",
                    orderNo, _areaId, tradeAmt));

                // The failure URL drops areaID and carries the URL-encoded error text in msg, with
                // the order set back to the payable status.
                respUrl = string.Format("{0}?orderno={1}&tradeno={2}&status={3}&msg={4}&from={5}"
                                , "~/Park/PayBack.aspx"
                                , orderNo
                                , tradeNo
                                , ((int)OrderStatus.Payable).ToString("D")
                                , HttpUtility.UrlEncode(errMsg)
                                , ((int)ClientSystem.WebSite).ToString("D")
                                );
            }

            //前台直接跳转
            Logger.GetRoot().Info("跳转到统一支付结果同步返回页面: " + respUrl);
            Response.Redirect(respUrl);

            return true;
        }
    }
}
