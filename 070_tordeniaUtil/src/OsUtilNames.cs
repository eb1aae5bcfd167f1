/*
 * Gives callers in tordenia.Util the ObjectFactory, DefaultHttpCommunicate and HttpHelper types by
 * subclassing the ones in tordenia.os.Util, so every inherited member is reached through this
 * namespace. HttpHelper also adds static helpers of its own. Two wrappers forward to inherited
 * POST calls and reorder or default their arguments. Two readers turn a response into a string or
 * a byte array. Three string functions read, add or remove one query parameter of a URL. None of
 * these helpers keeps any state between calls.
 */
namespace tordenia.Util
{
    /// <summary>
    /// tordenia.Util's name for ObjectFactory, built in tordenia.os.Util
    /// </summary>
    public class ObjectFactory : tordenia.os.Util.ObjectFactory
    {
    }

    /// <summary>
    /// tordenia.Util's name for DefaultHttpCommunicate, built in tordenia.os.Util.CaCenter
    /// </summary>
    public class DefaultHttpCommunicate : tordenia.os.Util.CaCenter.DefaultHttpCommunicate
    {
        /// <summary>
        /// Passes uri straight to the base constructor; this subclass adds no state of its own.
        /// </summary>
        public DefaultHttpCommunicate(string uri) : base(uri)
        {
        }
    }
}

namespace tordenia.Util
{
    /// <summary>
    /// tordenia.Util's name for HttpHelper (TordeNia.Common.HttpHelper through tordenia.os.Util)
    /// </summary>
    public class HttpHelper : tordenia.os.Util.HttpHelper
    {
        // the forms the payment adapters (099, 102, 108) call: POST arguments in the order
        // (url, data, timeout, userAgent, cookies, headers, contentType, encoding)
        public static System.Net.HttpWebResponse CreatePostHttpResponse(string posturl, string postData, int timeout, string userAgent,
            System.Net.CookieCollection cookies, System.Net.WebHeaderCollection headers, string contentType, System.Text.Encoding encoding = null)
        {
            // The call cannot bind back to this method, because its seventh argument is the header
            // collection rather than a string, so it reaches an inherited overload that takes the
            // two string arguments in the other order; a null encoding is passed through
            // unchanged.
            return CreatePostHttpResponse(posturl, postData, timeout, contentType, userAgent, cookies, headers, encoding);
        }

        public static System.Net.HttpWebResponse CreatePostHttpResponse4Json(string posturl, string postData, int timeout = 0, string userAgent = null,
            System.Net.CookieCollection cookies = null, System.Net.WebHeaderCollection headers = null)
        {
            // Forwards unchanged to the inherited CreatePostHttpResponseJson; the defaults here
            // supply a zero timeout and null agent, cookies and headers.
            return CreatePostHttpResponseJson(posturl, postData, timeout, userAgent, cookies, headers);
        }

        /// <summary>
        /// 以指定编码读取应答内容
        /// </summary>
        public static string GetResponseString(System.Net.HttpWebResponse response, System.Text.Encoding encoding)
        {
            // A null response yields an empty string rather than an exception.
            if (response == null) return string.Empty;
            using (System.IO.Stream s = response.GetResponseStream())
            {
                // A null encoding falls back to UTF-8.
                System.IO.StreamReader sr = new System.IO.StreamReader(s, encoding ?? System.Text.Encoding.UTF8);
                return sr.ReadToEnd();
            }
        }

        /// <summary>
        /// GET 请求，返回应答内容的字节
        /// </summary>
        public static byte[] GetRequestBytes(string url)
        {
            // The response, its stream and the buffer are all disposed once the bytes are
            // returned.
            using (System.Net.HttpWebResponse response = CreateGetHttpResponse(url))
            using (System.IO.Stream s = response.GetResponseStream())
            using (System.IO.MemoryStream ms = new System.IO.MemoryStream())
            {
                // Copying into a MemoryStream collects the whole body, however long, before
                // ToArray returns it.
                s.CopyTo(ms);
                return ms.ToArray();
            }
        }

        /// <summary>
        /// URL 中某个查询参数的值，没有时返回 null
        /// </summary>
        public static string GetUrlParamValue(string url, string name)
        {
            // Everything after the first '?' is treated as the query; a URL with no '?' has no
            // parameters and gives null.
            int q = url.IndexOf('?');
            if (q < 0) return null;
            foreach (string item in url.Substring(q + 1).Split('&'))
            {
                string[] kv = item.Split(new[] { '=' }, 2);
                // Names are compared case-sensitively and the first match wins; the value comes
                // back still URL-encoded, and a bare name with no '=' gives an empty string. For
                // example, with a?x=1&y the name x gives 1, y gives an empty string and z gives
                // null.
                if (kv[0] == name) return kv.Length > 1 ? kv[1] : string.Empty;
            }
            return null;
        }

        /// <summary>
        /// 在 URL 后加上一个查询参数（值经 URL 编码）
        /// </summary>
        public static string AddUrlParam(string url, string name, string value)
        {
            // Joins with '?' when the URL has none yet, otherwise with '&'; only the value is
            // encoded, and a null value becomes empty. For example, ("p", "k", "a b") gives
            // p?k=a+b.
            return url + (url.IndexOf('?') < 0 ? "?" : "&") + name + "=" + System.Web.HttpUtility.UrlEncode(value ?? string.Empty);
        }

        /// <summary>
        /// 去掉 URL 中的某个查询参数
        /// </summary>
        public static string RemoveUrlParam(string url, string name)
        {
            int q = url.IndexOf('?');
            if (q < 0) return url;
            // Keeps every pair whose name differs, which drops every occurrence of the name, and
            // also drops the empty pieces left by a doubled or trailing '&'.
            string[] kept = System.Array.FindAll(url.Substring(q + 1).Split('&'), item => item.Split(new[] { '=' }, 2)[0] != name && item != "");
            // When nothing is left, the '?' goes too. For example, removing x from a?x=1&y=2 gives
            // a?y=2, and removing it from a?x=1 gives a.
            return kept.Length == 0 ? url.Substring(0, q) : url.Substring(0, q + 1) + string.Join("&", kept);
        }
    }
}
