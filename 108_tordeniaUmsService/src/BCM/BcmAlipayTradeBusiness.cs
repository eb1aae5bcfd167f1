/*
 * Places a unified order with the bank's Alipay channel. Create stamps TIME_EXPIRE onto the
 * business content, signs that content with the merchant private key, and posts the request as
 * JSON to the /UnifyPay/create path. It then deserializes the reply into
 * BcmAlipayTradeCreateResponse. The steps match the scan-code service in this namespace except for
 * the path, the expiry value and the amount fields written to the log. Failures inside the try
 * block become a code "11" response instead of an exception.
 */
using System;
using System.Text;
using System.Runtime.Serialization.Json;
using System.Net;
using Newtonsoft.Json;
using tordenia.Util;

namespace tordenia.UmsService.BCM
{
    /// <summary>
    /// 建行支付宝 业务交易类
    /// </summary>
    [System.Runtime.Serialization.DataContractAttribute]
    public class BcmAlipayTradeBusiness : CcbTradeService
    {
        private const string CHARSET = "utf-8";
        private const string SIGN_TYPE = "1";
        private const string PAYEE_TYPE = "201";
        private const string PAY_METHOD_ALIPAY = "10";
        private const string PAY_METHOD_WECHAT = "17";
        private const string CURRENCY_TYPE = "156";
        private const string TIME_EXPIRE = "2m";

        /// <summary>
        /// 统一下单
        /// </summary>
        /// <param name="serviceUrl">建行服务地址</param>
        /// <param name="privateKey">私钥</param>
        /// <param name="bankPublicKey">建行公钥</param>
        /// <param name="request">统一下单请求对象</param>
        /// <returns>统一下单响应对象</returns>
        public BcmAlipayTradeCreateResponse Create(string serviceUrl, string privateKey, string bankPublicKey, BcmAlipayTradeRequest request)
        {
            string postUrl = serviceUrl + "/UnifyPay/create";
            BcmAlipayTradeCreateResponse result = null;
            try
            {
                // This overwrites whatever expiry the caller put on the request, and the change
                // stays visible on the caller's object after the call.
                request.BizContent.TimeoutExpress = TIME_EXPIRE;
                Encoding encoding = Encoding.GetEncoding(CHARSET);
                Logger.GetRoot().Info(string.Format("在中国建设银行中统一下单：{0},original_ccb_total_amt：{1},coupon_amt:{2}", postUrl, request.BizContent.OriginalCcbTotalAmt, request.BizContent.CouponAmt));
                // The signature covers only BizContent in its no-escape JSON form. The Sign value
                // then travels inside the serialized wrapper, so both steps must come before
                // ObjectToJsonNoEscape.
                var sign = RSACoder.sign(request.BizContent.ToNoEscapeJsonString(), encoding, privateKey, "UTF-8");
                request.Sign = sign;

                //post请求
                string body = ObjectFactory.ObjectToJsonNoEscape(request);
                HttpWebResponse response = HttpHelper.CreatePostHttpResponse(postUrl, body, Encoding.UTF8);
                if (response == null)
                {
                    Logger.GetRoot().Error("在中国建设银行中统一下单时无应答。");
                    return new BcmAlipayTradeCreateResponse("11", "在中国建设银行中统一下单时无应答");
                }
                string json = HttpHelper.GetResponseString(response, Encoding.UTF8);
                Logger.GetRoot().Info("在中国建设银行中统一下单的应答结果：" + json);
                //解密
                result = ObjectFactory.JsonDeserialize<BcmAlipayTradeCreateResponse>(json);

                // A return code other than "0000" is logged, but the response is still handed back
                // unchanged. If BizResult is missing, the resulting exception is caught below.
                if (!"0000".Equals(result.BizResult.ReturnCode))
                {
                    Logger.GetRoot().Error(string.Format("在中国建设银行中统一下单时出现错误：{0}", result.BizResult.ReturnMsg));
                }

            }
            catch (Exception ex)
            {
                Logger.GetRoot().Error("在中国建设银行中统一下单时出现错误。", ex);
                // Any exception from signing through deserialization ends here and yields a new
                // code "11" response. Whatever was partly deserialized is dropped.
                result = new BcmAlipayTradeCreateResponse("11", "在中国建设银行中统一下单时出现错误。");
            }

            return result;
        }
    }
}
