using System.IO;
using System.Net;
using System.Text;

namespace tordenia.UmsService
{
    /// <summary>
    /// tordenia.Util.HttpHelper in the form the acquirer adapters call it: POST arguments in the order
    /// (url, data, timeout, userAgent, cookies, headers, contentType, encoding), and the reply read in a given encoding.
    /// </summary>
    internal class HttpHelper : tordenia.Util.HttpHelper
    {
        public static HttpWebResponse CreatePostHttpResponse(string posturl, string postData, int timeout, string userAgent,
            CookieCollection cookies, WebHeaderCollection headers, string contentType, Encoding encoding = null)
        {
            return tordenia.Util.HttpHelper.CreatePostHttpResponse(posturl, postData, timeout, contentType, userAgent, cookies, headers, encoding);
        }

        public static HttpWebResponse CreatePostHttpResponse4Json(string posturl, string postData, int timeout = 0, string userAgent = null,
            CookieCollection cookies = null, WebHeaderCollection headers = null)
        {
            return CreatePostHttpResponseJson(posturl, postData, timeout, userAgent, cookies, headers);
        }

        public static string GetResponseString(HttpWebResponse response, Encoding encoding)
        {
            if (response == null) return string.Empty;
            using (Stream s = response.GetResponseStream())
            {
                StreamReader sr = new StreamReader(s, encoding ?? Encoding.UTF8);
                return sr.ReadToEnd();
            }
        }
    }
}
