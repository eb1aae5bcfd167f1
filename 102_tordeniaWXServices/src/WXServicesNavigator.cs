/*
 * Entry point for the WeChat server callback URL. A request carrying echostr is the server-address
 * check: a signature is recomputed from the configured server token, timestamp and nonce. On a
 * match, echostr is written back and the response ended. Any other request goes to
 * WXResponseHandler, which builds a message object from the current context, and that message
 * writes its own reply; isThirdParty is passed through to the handler unchanged.
 */
using System;
using System.Web;
using tordenia.WXServices.Msg;

using tordenia.Util;

using tordenia.WXServices.WXPay;
namespace tordenia.WXServices
{
    public class WXServicesNavigator
    {
        public static void Navigate(bool isThirdParty = false)
        {
            string signature = HttpContext.Current.Request.QueryString["signature"];
            string timestamp = HttpContext.Current.Request.QueryString["timestamp"];
            string nonce = HttpContext.Current.Request.QueryString["nonce"];
            string echostr = HttpContext.Current.Request.QueryString["echostr"];

            Logger.GetRoot().Debug("接到请求：" + HttpContext.Current.Request.Url.OriginalString);
            // Secrets are masked with asterisks in the log, so only AppID, ServerURL and
            // EncodingType appear in clear text.
            Logger.GetRoot().Debug(string.Format("服务器配置参数：\r\n AppID：{0}\r\n AppSecret：{1}\r\n ServerURL：{2}\r\n ServerToken：{3}\r\n EncodingAESKey：{4}\r\n EncodingType：{5}",
                  WXPayUtil.AppID, "******", WXPayUtil.ServerURL, "******", "******", WXPayUtil.EncodingType));

            //echostr为空则表示POST请求，反之则为GET请求
            if (!string.IsNullOrEmpty(echostr))
            {
                if (ValidateServer())
                {
                    Logger.GetRoot().Info("验证服务器地址成功，GET请求来自微信服务器。");

                    HttpContext.Current.Response.Write(echostr);
                    HttpContext.Current.Response.End();
                }
                else
                {
                    // On a failed check nothing is written, so the caller gets an empty response
                    // instead of echostr.
                    Logger.GetRoot().Error("验证服务器地址失败，GET请求不是来自微信服务器。");
                }
            }
            else
            {
                WXResponseHandler responseHandler = new WXResponseHandler(HttpContext.Current, isThirdParty);
                WXMsgBase msg = responseHandler.GetMsg();
                // A null msg means no reply is written for this request.
                if (msg != null)
                    msg.Response();
            }
        }

        private static bool ValidateServer()
        {
            string signature = HttpContext.Current.Request.QueryString["signature"];
            string timestamp = HttpContext.Current.Request.QueryString["timestamp"];
            string nonce = HttpContext.Current.Request.QueryString["nonce"];
            string echostr = HttpContext.Current.Request.QueryString["echostr"];

            bool validateSuccess = true;

            Logger.GetRoot().Debug(string.Format("GET请求的参数：\r\n signature：{0}\r\n timestamp：{1}\r\n nonce：{2}\r\n",
                signature, timestamp, nonce));

            //验证失败
            if (string.IsNullOrEmpty(signature) || string.IsNullOrEmpty(timestamp) || string.IsNullOrEmpty(nonce))
            {
                Logger.GetRoot().Error("由于GET请求的参数signature/timestamp/nonce值可能为空，此次GET请求不是来自微信服务器。");
                return false;
            }

            // The expected signature is built by WXMsgCrypt from the server token, timestamp and
            // nonce. It is compared case-sensitively with the one sent, so any difference in case
            // fails the check.
            string shaStr = WXMsgCrypt.GenarateSignature(new string[] { WXPayUtil.ServerToken, timestamp, nonce });
            validateSuccess = signature.Equals(shaStr);

            Logger.GetRoot().Debug(string.Format("开发者加密的字符串：{0}", shaStr));
            return validateSuccess;
        }
    }
}
