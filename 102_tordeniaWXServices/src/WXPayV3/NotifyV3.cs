/*
 * Reads the body of a payment notification posted to an ASP.NET page. GetNotNotifyData returns the
 * UTF-8 body as text. GetNotifyData also gathers the Wechatpay headers into a BaseResponse and
 * checks them with WxPayApiV3.VerifySignByCert, setting code to FAIL with a message when parts are
 * missing, the check fails or anything throws. Both methods close the request input stream after
 * reading, so only one of them should run per request. ProcessNotify is an empty virtual hook for
 * subclasses.
 */
using tordenia.Util;
using System;
using System.IO;
using System.Text;
using System.Web;

namespace tordenia.WXServices.WXPayV3
{
    /// <summary>
    /// 通知处理（效验请求请求参数照）
    /// </summary>
    public class NotifyV3
    {
        public System.Web.UI.Page page
        {
            set;
            get;
        }
        public NotifyV3(System.Web.UI.Page page)
        {
            this.page = page;
        }
        /// <summary>
        /// 读取微信支付服务器发过来的通知原文（不验证签名）
        /// </summary>

        public string GetNotNotifyData()
        {
            Stream s = page.Request.InputStream;

            int count = 0;
            byte[] buffer = new byte[1024];
            // The Decoder keeps state between chunks, so a multi-byte UTF-8 character split across
            // two 1024-byte reads is still decoded whole.
            Decoder decoder = Encoding.UTF8.GetDecoder();
            StringBuilder builder = new StringBuilder();
            // Read returns 0 at the end of the body, so an empty body yields an empty string.
            while ((count = s.Read(buffer, 0, 1024)) > 0)
            {
                char[] chars = new char[decoder.GetCharCount(buffer, 0, count)];
                decoder.GetChars(buffer, 0, count, chars, 0);
                builder.Append(chars);
            }
            s.Flush();
            s.Close();
            s.Dispose();
            Logger.GetRoot().Info("Receive data from WeChat : " + builder.ToString());

            return builder.ToString();

        }

        /// <summary>
        /// 处理微信支付服务器发过来的通知
        /// </summary>
        /// <returns></returns>
        public BaseResponse GetNotifyData()
        {
            BaseResponse baseResponse = new BaseResponse();

            var request = page.Request;
            try
            {
                Stream s = page.Request.InputStream;

                int count = 0;
                byte[] buffer = new byte[1024];
                Decoder decoder = Encoding.UTF8.GetDecoder();
                StringBuilder builder = new StringBuilder();
                while ((count = s.Read(buffer, 0, 1024)) > 0)
                {
                    char[] chars = new char[decoder.GetCharCount(buffer, 0, count)];
                    decoder.GetChars(buffer, 0, count, chars, 0);
                    builder.Append(chars);
                }
                s.Flush();
                s.Close();
                s.Dispose();
                Logger.GetRoot().Info("Receive data from WeChat : " + builder.ToString());
                baseResponse.Data = builder.ToString();

                // Each header is copied only when present, and only its first value is kept if it
                // repeats.
                if (request.Headers.Count > 0)
                {
                    var requestIds = request.Headers.GetValues("Request-ID");
                    if (requestIds != null)
                        baseResponse.RequestID = requestIds[0];
                    var nonces = request.Headers.GetValues("Wechatpay-Nonce");
                    if (nonces != null)
                        baseResponse.Nonce = nonces[0];
                    var timestamps = request.Headers.GetValues("Wechatpay-Timestamp");
                    if (timestamps != null)
                        baseResponse.Timestamp = timestamps[0];
                    var serials = request.Headers.GetValues("Wechatpay-Serial");
                    if (serials != null)
                        baseResponse.Serial = serials[0];
                    var signatures = request.Headers.GetValues("Wechatpay-Signature");
                    if (signatures != null)
                        baseResponse.Signature = signatures[0];
                }
                // Timestamp, Nonce, Data and Signature must all be non-empty; Serial and RequestID
                // are not part of this check.
                if (string.IsNullOrEmpty(baseResponse.Timestamp) || string.IsNullOrEmpty(baseResponse.Nonce) || string.IsNullOrEmpty(baseResponse.Data) || string.IsNullOrEmpty(baseResponse.Signature))
                {
                    baseResponse.code = "FAIL";
                    baseResponse.message = "获取参数不完整！";
                    Logger.GetRoot().Error($"获取参数不完整: Timestamp={baseResponse.Timestamp},Nonce={baseResponse.Nonce},Signature={baseResponse.Signature},Data={baseResponse.Data}");
                    return baseResponse;
                }

                //验证签名

                if (!WxPayApiV3.VerifySignByCert(baseResponse))
                {
                    // A false result from VerifySignByCert returns FAIL and logs the body that
                    // failed the check.
                    baseResponse.code = "FAIL";
                    baseResponse.message = "验证签名不通过！";
                    Logger.GetRoot().Error("Sign check error : " + baseResponse.Data);
                    return baseResponse;
                }
                // On success code and message are not touched, so callers see whatever
                // BaseResponse holds by default.
                Logger.GetRoot().Info("Check sign success.");
            }
            catch (Exception)
            {
                // Any exception while reading or verifying, including one from the signature
                // check, ends as a FAIL response, and the caller's IP is logged.
                baseResponse.code = "FAIL";
                baseResponse.message = "非法请求！";
                Logger.GetRoot().Error("非法请求来自" + HttpHelper.GetIpAddress());
            }

            return baseResponse;
        }

        /// <summary>
        /// Empty default that subclasses override.
        /// </summary>
        public virtual void ProcessNotify()
        {
        }
    }
}
