/*
 * Places a unified order with the bank's scan-code payment interface. Create overwrites the
 * order's expiry, signs the business content with the merchant private key, and posts the whole
 * request as JSON. It then deserializes the reply into BcmMpngTradeCreateResponse. Failures inside
 * the try block come back as a response with code "11" rather than as exceptions.
 */
using System;
using System.Text;
using System.Net;
using System.Runtime.Serialization;
using tordenia.Util;

namespace tordenia.UmsService.BCM
{
    /// <summary>
    /// 扫码（计算机）支付交易类
    /// </summary>
    [DataContract]
    public class BCMMpngTradeService
    {
        private const string CHARSET = "utf-8";
        /// <summary>
        /// Create writes this into every order's TimeoutExpress, replacing any value the caller
        /// set.
        /// </summary>
        private const string TIME_EXPIRE = "3m";

        /// <summary>
        /// 统一下单
        /// </summary>
        /// <param name="serviceUrl">建行服务地址</param>
        /// <param name="privateKey">私钥</param>
        /// <param name="bankPublicKey">建行公钥</param>
        /// <param name="request">统一下单请求对象</param>
        /// <returns>统一下单响应对象</returns>
        public BcmMpngTradeCreateResponse Create(string serviceUrl, string privateKey, string bankPublicKey, BcmMpngTradeRequest request)
        {
            string postUrl = serviceUrl + "/UnifyPayCom/create"; //支付平台提供的扫码（计算机）支付接口url
            BcmMpngTradeCreateResponse result = null;
            try
            {
                // This changes the caller's request object, so the caller sees the new expiry
                // after the call.
                request.BizContent.TimeoutExpress = TIME_EXPIRE;
                Encoding encoding = Encoding.GetEncoding(CHARSET);
                Logger.GetRoot().Info(string.Format("在中国建设银行中统一下单：{0}", postUrl));
                // Only the BizContent JSON is signed, not the wrapper. Sign must be set before the
                // wrapper is serialized below, or the posted body would go out without it.
                var sign = RSACoder.sign(request.BizContent.ToNoEscapeJsonString(), encoding, privateKey, "UTF-8");
                request.Sign = sign;

                //post请求
                string body = ObjectFactory.ObjectToJsonNoEscape(request);
                HttpWebResponse response = HttpHelper.CreatePostHttpResponse(postUrl, body, Encoding.UTF8);
                if (response == null)
                {
                    Logger.GetRoot().Error("在中国建设银行中统一下单时无应答。");
                    return new BcmMpngTradeCreateResponse("11", "在中国建设银行中统一下单时无应答");
                }
                string json = HttpHelper.GetResponseString(response, Encoding.UTF8);
                Logger.GetRoot().Info("在中国建设银行中统一下单的应答结果：" + json);
                //解密
                result = ObjectFactory.JsonDeserialize<BcmMpngTradeCreateResponse>(json);

                // A ReturnCode other than "0000" is only logged. The deserialized response is
                // still returned, so callers must check BizResult themselves.
                if (!"0000".Equals(result.BizResult.ReturnCode))
                {
                    Logger.GetRoot().Error(string.Format("在中国建设银行中统一下单时出现错误：{0}", result.BizResult.ReturnMsg));
                }

            }
            catch (Exception ex)
            {
                Logger.GetRoot().Error("在中国建设银行中统一下单时出现错误。", ex);
                // An exception anywhere from signing to deserialization lands here and replaces
                // any partly built result with a fresh code "11" response.
                result = new BcmMpngTradeCreateResponse("11", "在中国建设银行中统一下单时出现错误。");
            }

            return result;
        }
    }
}
