/*
 * Sends a JSON body with a bearer token by POST or PUT and returns the raw HttpWebResponse, which
 * the caller reads and owns. The two methods differ only in the HTTP method.
 */
using System.IO;
using System.Net;
using System.Text;

namespace tordenia.os.Custom.DorvaVan
{
    public class DorvaVanUtil
    {
        /// <summary>
        /// HttpPost
        /// </summary>
        public static HttpWebResponse HttpPost(string url, string content, string token)
        {
            var req = (HttpWebRequest)WebRequest.Create(url);
            req.Method = "POST";
            req.ContentType = "application/json";
            // Each call waits at most 3 seconds; this does not use the configured Ixridex
            // timeout.
            req.Timeout = 3000;
            req.Headers.Add("authorization", "Bearer " + token);
            // ContentLength must be the UTF-8 byte count, not the string length. For example, é is
            // 1 char but 2 bytes.
            var data = Encoding.UTF8.GetBytes(content);
            req.ContentLength = data.Length;
            using (var stream = req.GetRequestStream())
            {
                stream.Write(data, 0, data.Length);
                stream.Close();
            }
            // GetResponse throws WebException for error status codes and on timeout, so callers
            // must catch it.
            return (HttpWebResponse)req.GetResponse();
        }
        /// <summary>
        /// HttpPut
        /// </summary>
        public static HttpWebResponse HttpPut(string url, string content, string token)
        {
            var req = (HttpWebRequest)WebRequest.Create(url);
            req.Method = "PUT";
            req.ContentType = "application/json";
            // Timeout covers both GetRequestStream and GetResponse.
            req.Timeout = 3000;
            req.Headers.Add("authorization", "Bearer " + token);
            var data = Encoding.UTF8.GetBytes(content);
            req.ContentLength = data.Length;
            using (var stream = req.GetRequestStream())
            {
                stream.Write(data, 0, data.Length);
                stream.Close();
            }
            return (HttpWebResponse)req.GetResponse();
        }
    }
}
