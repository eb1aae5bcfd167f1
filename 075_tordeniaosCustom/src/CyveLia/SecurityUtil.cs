/*
 * Signs a CyveLia call: the configured key and secret, the method and the timestamp are joined in
 * fixed order and MD5-hashed.
 */
using tordenia.os.Util;

namespace tordenia.os.Custom.CyveLia
{
    public class SecurityUtil
    {
        public static string Md5Hash(string method, long ts)
        {
            string buffer = string.Format("app_key={0}&app_secret={1}&method={2}&ts={3}", Config.AppKey, Config.AppSecret, method, ts);

            return tordenia.os.Util.SecurityUtil.Md5Hash(buffer);
        }
    }
}
