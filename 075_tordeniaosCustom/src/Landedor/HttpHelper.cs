/*
 * Builds signed query strings for GET and POST calls. Each call reads the clock once, signs the
 * method name with that timestamp, and appends the configured app key. The two methods share these
 * steps and differ only in the method constant.
 */
using tordenia.os.Util;
using Newtonsoft.Json;

namespace tordenia.os.Custom.Landedor
{
    public class HttpHelper : tordenia.os.Util.HttpHelper
    {
        /// <summary>
        /// 请求方式GET
        /// </summary>
        public const string HTTP_GET = "GET";

        /// <summary>
        /// 请求方式POST
        /// </summary>
        public const string HTTP_POST = "POST";

        /// <summary>
        /// 获得http get参数
        /// </summary>
        /// <returns></returns>
        public static string GetHttpGetParams()
        {
            long timestamp = DateUtil.CreateTimestamp();
            // The sign comes from the same timestamp that is sent as ts, so both values in one
            // string always match.
            string sign = SecurityUtil.Md5Hash(HTTP_GET, timestamp);
            // The output looks like "app_key=…&method=GET&sign=…&ts=…", with no leading question
            // mark.
            return string.Format("app_key={0}&method={1}&sign={2}&ts={3}", Config.AppKey, HTTP_GET, sign, timestamp);
        }

        /// <summary>
        /// 获得http post参数
        /// </summary>
        /// <returns></returns>
        public static string GetHttpPostParams()
        {
            long timestamp = DateUtil.CreateTimestamp();
            string sign = SecurityUtil.Md5Hash(HTTP_POST, timestamp);
            return string.Format("app_key={0}&method={1}&sign={2}&ts={3}", Config.AppKey, HTTP_POST, sign, timestamp);
        }

    }
}
