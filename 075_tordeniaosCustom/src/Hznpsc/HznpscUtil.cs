/*
 * Posts a JSON body with a caller-supplied sign header through HttpHelper and returns the response
 * text. When HttpHelper yields no response, it logs an error and returns null.
 */
using tordenia.os.Util;
using System.Net;

namespace tordenia.os.Custom.Hznpsc
{
    public class HznpscUtil
    {
        public static string CreatePostHttpResponse(string posturl, string sign, string data, int timeout = 10000)
        {
            WebHeaderCollection headers = new WebHeaderCollection();
            headers.Add("sign", sign);

            Logger.GetRoot().Debug(string.Format("url: {0}, sign: {1}, data: {2}", posturl, sign, data));

            // There is no try/catch here, so exceptions from HttpHelper reach the caller.
            HttpWebResponse response = HttpHelper.CreatePostHttpResponse(posturl, data, timeout, "application/json", null, null, headers, null);
            if (response == null)
            {
                Logger.GetRoot().Error("无应答内容。");
                return null;
            }
            return HttpHelper.GetResponseString(response);
        }
    }
}
