using System;
using System.IO;
using System.Net;
using System.Text;
using System.Web;

namespace tordenia.AlipayServices
{
    /// <summary>
    /// tordenia.Util.HttpHelper in the form the Alipay services call it: POST arguments in the order
    /// (url, data, timeout, userAgent, cookies, headers, contentType, encoding), the reply read in a given encoding,
    /// a GET's body as bytes, and one query parameter read from or removed from a URL.
    /// </summary>
    internal class HttpHelper : tordenia.Util.HttpHelper
    {
        public static HttpWebResponse CreatePostHttpResponse(string posturl, string postData, int timeout, string userAgent,
            CookieCollection cookies, WebHeaderCollection headers, string contentType, Encoding encoding = null)
        {
            return tordenia.Util.HttpHelper.CreatePostHttpResponse(posturl, postData, timeout, contentType, userAgent, cookies, headers, encoding);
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

        public static byte[] GetRequestBytes(string url)
        {
            using (HttpWebResponse response = CreateGetHttpResponse(url))
            using (Stream s = response.GetResponseStream())
            using (MemoryStream ms = new MemoryStream())
            {
                s.CopyTo(ms);
                return ms.ToArray();
            }
        }

        public static string GetUrlParamValue(string url, string name)
        {
            int q = url.IndexOf('?');
            if (q < 0) return null;
            foreach (string item in url.Substring(q + 1).Split('&'))
            {
                string[] kv = item.Split(new[] { '=' }, 2);
                if (kv[0] == name) return kv.Length > 1 ? kv[1] : string.Empty;
            }
            return null;
        }

        public static string RemoveUrlParam(string url, string name)
        {
            int q = url.IndexOf('?');
            if (q < 0) return url;
            string[] kept = Array.FindAll(url.Substring(q + 1).Split('&'), item => item.Split(new[] { '=' }, 2)[0] != name && item != "");
            return kept.Length == 0 ? url.Substring(0, q) : url.Substring(0, q + 1) + string.Join("&", kept);
        }
    }

    /// <summary>
    /// tordenia.Util's name for tordenia.os.Util.HttpResponseException
    /// </summary>
    internal class HttpResponseException : tordenia.os.Util.HttpResponseException
    {
        public HttpResponseException(string msg) : base(msg) { }

        public HttpResponseException(string msg, Exception ex) : base(msg, ex) { }
    }
}
