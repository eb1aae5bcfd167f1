/*
 * Builds the signed query string for GET or POST calls. Each call takes a fresh timestamp and
 * hashes it with the method name through SecurityUtil.Md5Hash. The same ts goes into both the sign
 * and the text, so two calls give different strings.
 */
using tordenia.os.Util;

namespace tordenia.os.Custom.CyveLia
{
    public  class HttpHelper : tordenia.os.Util.HttpHelper
    {
        public const string HTTP_GET = "GET";
        public const string HTTP_POST = "POST";

        public static string GetHttpGetParams()
        {
            long ts = DateUtil.CreateTimestamp();
            string sign = SecurityUtil.Md5Hash(HTTP_GET, ts);

            return $"app_key={Config.AppKey}&method={HTTP_GET}&sign={sign}&ts={ts}";
        }

        public static string GetHttpPostParams()
        {
            long ts = DateUtil.CreateTimestamp();
            string sign = SecurityUtil.Md5Hash(HTTP_POST, ts);

            return $"app_key={Config.AppKey}&method={HTTP_POST}&sign={sign}&ts={ts}";
        }
    }
}
