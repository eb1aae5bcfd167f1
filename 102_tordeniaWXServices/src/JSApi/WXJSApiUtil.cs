/*
 * Builds the signature a web page needs before it can use the WeChat JS API inside WeChat.
 * GetWXJSApiSignInfo creates a timestamp and a nonce through WXPayUtil and signs them with the url
 * passed in. It returns them together with the app id as one WXJSApiSignInfo. The two-argument
 * JSApiSign takes the url from the current HttpRequest instead. Both paths end in the private
 * JSApiSign, which reads the current ticket from the WXJSApiTicketManager singleton and hands the
 * four fields to Sha1Util.GetSha1PaySign.
 */
using System.Collections;
using System.Web;
using System.Security.Cryptography;
using System.Security.Cryptography.X509Certificates;
using System.Runtime.Serialization.Json;
using tordenia.WXServices;

namespace tordenia.WXServices.JSApi
{
    public class WXJSApiUtil
    {
        /// <summary>
        /// JSApi签名作法
        /// JSApi由微信里的H5调起
        /// 由于向微信发起JSApi请求时，会在微信里开启一个新窗口，采用的协议是：http://xxxxxxxx.xxx
        /// 这会影响到请求的url中的Access_token参数
        /// 所以请求的参数仍采用的是：https://xxxxxx.xxx
        /// 假设在微信里开启的新窗口的url是：
        /// http://example.com/sell.html
        /// 那么向微信发起请求时应当使用的url是：
        /// https://example.com/sell.html
        /// </summary>
        /// <param name="timestamp"></param>
        /// <param name="noncestr"></param>
        /// <param name="url"></param>
        /// <returns></returns>
        private static string JSApiSign(string timestamp, string noncestr, string url)
        {
            // If the manager holds no ticket yet, an empty string is signed in its place, so no
            // exception is raised here.
            Hashtable ht = new Hashtable()
            {
                {"jsapi_ticket",WXJSApiTicketManager.GetManager().JSApiTicket == null ? string.Empty : WXJSApiTicketManager.GetManager().JSApiTicket.Ticket},
                {"timestamp",timestamp},
                {"noncestr",noncestr},
                {"url",url},
            };
            return Sha1Util.GetSha1PaySign(ht);
        }


        /// <summary>
        /// 以当前HttpRequest的ｕrl为url发起JSApi请求进行签名
        /// </summary>
        /// <param name="timestamp"></param>
        /// <param name="noncestr"></param>
        /// <returns></returns>
        public static string JSApiSign(string timestamp, string noncestr)
        {
            // HttpContext.Current is null outside a request thread, so calling this from
            // background work throws at cur.Request.
            HttpContext cur = HttpContext.Current;
            string url = cur.Request.Url.AbsoluteUri; //必须是地址栏里的URL
            return JSApiSign(timestamp, noncestr, url);
        }

        /// <summary>
        /// 输出一个用于发起JSApi所需要的数据
        /// </summary>
        /// <returns></returns>
        public static WXJSApiSignInfo GetWXJSApiSignInfo(string appId, string url)
        {
            WXJSApiSignInfo jsApiSignInfo = new WXJSApiSignInfo();
            jsApiSignInfo.AppID = appId;
            // The same timestamp and nonce strings that are signed are stored on the result, so
            // the page must pass these exact values along with the signature.
            jsApiSignInfo.TimeStamp = WXPayUtil.CreateTimestamp().ToString();
            jsApiSignInfo.NonceStr = WXPayUtil.CreateNoncestr();
            jsApiSignInfo.Signature = JSApiSign(jsApiSignInfo.TimeStamp, jsApiSignInfo.NonceStr, url);
            return jsApiSignInfo;
        }
    }
}
