/*
 * Sends a POST whose body is JSON and returns the reply as text. The three short overloads supply
 * an empty body or null headers and fall through to the four-argument form. That form copies the
 * Hashtable into a WebHeaderCollection, sends the request through CreatePostHttpResponseJsonExt
 * and reads the reply with GetStream. Error statuses come back as responses rather than
 * exceptions, and GetStream also disposes the response it is given.
 */
using System.Collections;
using System.IO;
using System.IO.Compression;
using System.Net;
using System.Text;

namespace tordenia.os.Util.CaCenter
{
    /// <summary>
    /// POST sibling of GetHttpResponse (the class was missing; written from its callers): posts a JSON body
    /// (empty when none is given) with the given headers and hands back the reply text, UTF-8 unless an
    /// encoding is given; a reply other than 200/201 gives "".
    /// </summary>
    public class PostHttpResponse
    {
        public static string PostHttpResponseJson(string url)
        {
            return PostHttpResponseJson(url, string.Empty, null);
        }

        public static string PostHttpResponseJson(string url, string json)
        {
            return PostHttpResponseJson(url, json, null);
        }

        public static string PostHttpResponseJson(string url, Hashtable headers)
        {
            return PostHttpResponseJson(url, string.Empty, headers);
        }

        public static string PostHttpResponseJson(string url, string json, Hashtable headers)
        {
            WebHeaderCollection headerCollection = new WebHeaderCollection();
            if (headers != null)
            {
                foreach (DictionaryEntry item in headers)
                    headerCollection[item.Key.ToString()] = item.Value == null ? "" : item.Value.ToString();
            }
            // The null timeout, user agent, cookies and content type make the Ext method fall back
            // to 10000 ms and application/json;charset=utf-8.
            HttpWebResponse response = CreatePostHttpResponseJsonExt(url, json, null, null, null, Encoding.UTF8, null, headerCollection);
            return GetStream(response, Encoding.UTF8);
        }

        public static HttpWebResponse CreatePostHttpResponseJsonExt(string url, string postData, int? timeout, string userAgent,
            CookieCollection cookies, Encoding encoding, string contentType, WebHeaderCollection headers)
        {
            HttpWebRequest request = (HttpWebRequest)WebRequest.Create(url);
            request.Method = "POST";
            request.Timeout = timeout ?? 10000;
            request.ContentType = contentType ?? "application/json;charset=utf-8";
            if (!string.IsNullOrEmpty(userAgent))
                request.UserAgent = userAgent;
            if (cookies != null)
            {
                request.CookieContainer = new CookieContainer();
                request.CookieContainer.Add(cookies);
            }
            if (headers != null)
            {
                foreach (string key in headers.AllKeys)
                {
                    // A Content-Type entry goes to the ContentType property, because
                    // HttpWebRequest does not take that header through its Headers collection. It
                    // overrides both the default and the contentType argument.
                    if (string.Equals(key, "Content-Type", System.StringComparison.OrdinalIgnoreCase))
                        request.ContentType = headers[key];
                    else
                        request.Headers[key] = headers[key];
                }
            }
            // A null body is sent as zero bytes with ContentLength 0.
            byte[] body = (encoding ?? Encoding.UTF8).GetBytes(postData ?? string.Empty);
            request.ContentLength = body.Length;
            // ContentLength must be set before the request stream is opened. The stream is closed
            // before GetResponse is called.
            using (Stream s = request.GetRequestStream())
                s.Write(body, 0, body.Length);
            try
            {
                return (HttpWebResponse)request.GetResponse();
            }
            catch (WebException ex)
            {
                // A 4xx or 5xx status raises WebException with the response attached, and
                // returning that response leaves the status check to GetStream. Timeouts and
                // connection failures carry no response and are rethrown, and PostHttpResponseJson
                // does not catch them.
                if (ex.Response is HttpWebResponse)
                    return (HttpWebResponse)ex.Response;
                throw;
            }
        }

        public static string GetStream(HttpWebResponse response, Encoding encoding)
        {
            if (response == null)
                return "";
            using (response)
            {
                // Only 200 and 201 are read, so a 204 or a 400 yields "". The using block still
                // disposes the response.
                if (response.StatusCode != HttpStatusCode.OK && response.StatusCode != HttpStatusCode.Created)
                    return "";
                Stream stream = response.GetResponseStream();
                // Only gzip is unpacked, and the comparison is lowercased so that "GZIP" also
                // matches. Any other content encoding is read as it stands.
                if ((response.ContentEncoding ?? "").ToLower() == "gzip")
                    stream = new GZipStream(stream, CompressionMode.Decompress);
                using (StreamReader reader = new StreamReader(stream, encoding ?? Encoding.UTF8))
                    return reader.ReadToEnd();
            }
        }
    }
}
