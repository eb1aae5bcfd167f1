/*
 * Helpers for calling the Qzzhafpt service. A request object is flattened into a URL query string,
 * and that same string is signed with MD5 together with the appId and secret. The call is then
 * sent as a POST with an empty body, carrying appId, sign and addrCode headers. Plate colour names
 * are mapped to codes, and device IDs are built within 32 characters.
 */
using Newtonsoft.Json.Linq;
using System;
using System.Linq;
using System.Net;

namespace tordenia.os.Custom.Qzzhafpt
{
    public class QzzhafptUtil
    {
        public static string GetUrlParams(QzzhafptResquest data)
        {
            // The exact text returned here is both signed and appended to the URL. Any change to
            // parameter order or encoding must therefore reach both places unchanged.
            var jo = JObject.FromObject(data);
            return tordenia.os.Util.ObjectFactory.ConvertToUrlParams(jo);
        }

        public static string GenerateSign(string appId, string secret, string urlParams)
        {
            // With appId "A", params "x=1&y=2" and secret "S", the hashed text is
            // "appId=A&x=1&y=2&secret=S".
            var str = string.Format("appId={0}&{1}&secret={2}", appId, urlParams, secret);
            return Util.SecurityUtil.Md5Hash(str);
        }

        /// <summary>
        /// 获取车牌颜色编码
        /// </summary>
        /// <param name="color"></param>
        /// <returns></returns>
        public static string GetPlateColorCode(string color)
        {
            // A blank colour falls to "4", the same code as green or any unrecognised colour.
            // Tests run in the order blue, yellow, white, black, green, so the first match wins.
            if (string.IsNullOrWhiteSpace(color))
            {
                return "4";
            }
            if (color.Contains("蓝"))
            {
                return "2";
            }
            else if (color.Contains("黄"))
            {
                return "1";
            }
            else if (color.Contains("白"))
            {
                return "0";
            }
            else if (color.Contains("黑"))
            {
                return "3";
            }
            else if (color.Contains("绿"))
            {
                return "4";
            }
            else
            {
                return "4";
            }
        }

        /// <summary>
        /// 创建post请求
        /// </summary>
        /// <param name="appId"></param>
        /// <param name="secret"></param>
        /// <param name="posturl"></param>
        /// <param name="data"></param>
        /// <param name="timeout"></param>
        /// <returns></returns>
        public static string CreatePostHttpResponse(string appId, string secret, string posturl, QzzhafptResquest data, int timeout = 1000 * 10)
        {

            var urlParams = GetUrlParams(data);
            var sign = GenerateSign(appId, secret, urlParams);

            WebHeaderCollection headers = new WebHeaderCollection();
            headers.Add("appId", appId);
            headers.Add("sign", sign);
            headers.Add("addrCode", QzzhafptConfig.AddrCode);
            var url = string.Format("{0}?{1}", posturl, urlParams);

            Util.Logger.GetRoot().Debug(string.Format("appId: {0}, sign: {1}, addrCode: {2}, url: {3}", appId, sign, QzzhafptConfig.AddrCode, url));

            // All request data travels in the query string, and the body is empty. The URL is
            // rebuilt here identically to the logged one.
            var response = Util.HttpHelper.CreatePostHttpResponse(string.Format("{0}?{1}", posturl, urlParams), String.Empty, timeout, "application/json",
                "PostmanRuntime/7.26.8", null, headers, null);

            // A null response is logged and turned into null, which callers must handle.
            if (response == null)
            {
                Util.Logger.GetRoot().Error("无应答内容。");
                return null;
            }

            var str = Util.HttpHelper.GetResponseString(response);

            return str;
        }

        public static string GenerateDeviceID(string parkId, string localNo)
        {
            // The ID is kept within 32 characters by truncating parkId. For example, with a
            // 30-character parkId and a 5-character localNo, the total is 36 > 32, so parkId is
            // cut to 26 characters and the result is 26 + 1 + 5 = 32.
            if (parkId.Length + 1 + localNo.Length > 32)
            {
                return string.Format("{0}-{1}", parkId.Substring(0, 31 - localNo.Length), localNo);
            }
            else
            {
                return string.Format("{0}-{1}", parkId, localNo);
            }
        }
    }
}
