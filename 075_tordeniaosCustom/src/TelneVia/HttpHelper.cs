/*
 * Builds a form body whose sign is the Base64 text of the bytes SecurityUtil.MD5Encrypt returns
 * for the local host address followed by telnevia.
 */
using tordenia.os.Util;
using System;

namespace tordenia.os.Custom.TelneVia
{
    public class HttpHelper
    {
        public const string HTTP_GET = "GET";
        public const string HTTP_POST = "POST";
        public static string GetHttpPostParamsForGetCardParktime()
        {
            string localurl = tordenia.os.Util.HttpHelper.GetLocalHostAddress();
            string tempKey = localurl + "telnevia";

            var temp = SecurityUtil.MD5Encrypt(tempKey);
            string sign = Convert.ToBase64String(temp);

            long timestamp = DateUtil.CreateTimestamp();

            // The charset value is the fixed text UTF-8/GBK.
            return string.Format("sign={0}&charset={1}", sign, "UTF-8/GBK");
        }
    }
}
