/*
 * Adds static HTTP helpers on top of TordeNia.Common.HttpHelper, reusing its two-argument
 * UrlDecode and CreateGetHttpResponse. It covers parsing query strings, reading the client IP of
 * the current ASP.NET request, downloading files and images, and POSTing with client certificates
 * and an optional pinned server certificate. Each method stands alone and keeps no shared state.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Net;
using System.Text;
using System.Web;

namespace tordenia.os.Util
{
    /// <summary>
    /// tordenia.os.Util's name for TordeNia.Common.HttpHelper (the fullest copy), plus the members
    /// its callers here use that it lacks.
    /// </summary>
    public class HttpHelper : TordeNia.Common.HttpHelper
    {
        public static string UrlDecode(string instr)
        {
            // Passes UTF-8's web name to the two-argument overload.
            return UrlDecode(instr, Encoding.UTF8.WebName);
        }

        /// <summary>
        /// 解析URL中的查询参数
        /// </summary>
        public static Dictionary<string, string> GetUrlParameters(Uri uri)
        {
            Dictionary<string, string> urlParameters = new Dictionary<string, string>();
            // Uri.Query includes the leading '?', which is trimmed below. An empty query gives an
            // empty dictionary.
            if (string.IsNullOrEmpty(uri.Query)) return urlParameters;

            foreach (string item in uri.Query.TrimStart('?').Split('&'))
            {
                if (string.IsNullOrEmpty(item)) continue;
                // Splitting into at most two parts keeps '=' inside values, so "a=b=c" gives a →
                // "b=c", and a bare "flag" gives flag → "". When a key repeats, the last value
                // wins.
                string[] kv = item.Split(new[] { '=' }, 2);
                urlParameters[HttpUtility.UrlDecode(kv[0])] = kv.Length > 1 ? HttpUtility.UrlDecode(kv[1]) : string.Empty;
            }
            return urlParameters;
        }

        /// <summary>
        /// 当前请求的客户端IP：经代理时取 X-Forwarded-For 的第一个地址
        /// </summary>
        public static string GetIpAddress()
        {
            // Works only inside an ASP.NET request, where HttpContext.Current is set.
            HttpRequest request = HttpContext.Current.Request;
            string forwarded = request.ServerVariables["HTTP_X_FORWARDED_FOR"];
            if (!string.IsNullOrEmpty(forwarded))
            {
                // The header may list several comma-separated hops, and the first entry is taken,
                // trimmed.
                return forwarded.Split(',')[0].Trim();
            }
            return request.UserHostAddress;
        }

        /// <summary>
        /// 下载图片到指定文件；timeout 不大于 0 时使用默认超时
        /// </summary>
        public static void DownloadPicture(string url, string fileFullName, int timeout)
        {
            // A negative timeout is passed as 0. File.Create overwrites an existing file, and the
            // response, stream and file are all closed even if copying fails.
            using (HttpWebResponse response = CreateGetHttpResponse(url, timeout > 0 ? timeout : 0))
            using (Stream stream = response.GetResponseStream())
            using (FileStream file = File.Create(fileFullName))
            {
                stream.CopyTo(file);
            }
        }

        /// <summary>
        /// POST 请求；带客户端证书，isTripartite 时只接受与 serverCert 相同的服务端证书
        /// </summary>
        public static HttpWebResponse CreateHttpResponse(string url, System.Security.Cryptography.X509Certificates.X509Certificate clientCert,
            System.Security.Cryptography.X509Certificates.X509Certificate serverCert, string data, string contentType, int timeout, bool isTripartite)
        {
            HttpWebRequest request = (HttpWebRequest)WebRequest.Create(url);
            request.Method = "POST";
            request.ContentType = contentType;
            // A non-positive timeout falls back to 10000 ms.
            request.Timeout = timeout > 0 ? timeout : 10000;
            if (clientCert != null) request.ClientCertificates.Add(clientCert);
            if (isTripartite && serverCert != null)
            {
                // This callback replaces the default check, so acceptance depends only on the
                // certificate's hash string matching serverCert's. The errors argument is not
                // consulted.
                request.ServerCertificateValidationCallback = (sender, cert, chain, errors) => cert != null && cert.GetCertHashString() == serverCert.GetCertHashString();
            }
            // A null body is sent empty. ContentLength is the UTF-8 byte count, which exceeds the
            // character count for non-ASCII text.
            byte[] body = System.Text.Encoding.UTF8.GetBytes(data ?? "");
            request.ContentLength = body.Length;
            using (System.IO.Stream s = request.GetRequestStream())
            {
                s.Write(body, 0, body.Length);
            }
            try
            {
                return (HttpWebResponse)request.GetResponse();
            }
            catch (WebException ex)
            {
                // Error status codes throw WebException, and returning its Response lets the
                // caller read the error body. When no response arrived at all, this returns null.
                return ex.Response as HttpWebResponse;
            }
        }

        /// <summary>
        /// 取 URL 上的图片，转为 Base64
        /// </summary>
        public static string GetImgBase64(string url)
        {
            using (WebClient client = new WebClient())
            {
                // Loads the whole image into memory before encoding it.
                return Convert.ToBase64String(client.DownloadData(url));
            }
        }

        /// <summary>
        /// 取 URL 上图片的尺寸；取不到时为 Size.Empty
        /// </summary>
        public static System.Drawing.Size GetImgSize(string url)
        {
            // Any failure, whether a network error or data that is not an image, is logged and
            // returns Size.Empty (0×0).
            try
            {
                using (WebClient client = new WebClient())
                using (System.IO.MemoryStream ms = new System.IO.MemoryStream(client.DownloadData(url)))
                using (System.Drawing.Image img = System.Drawing.Image.FromStream(ms))
                {
                    return img.Size;
                }
            }
            catch (Exception ex)
            {
                Logger.GetRoot().Error("取图片尺寸失败:" + url, ex);
                return System.Drawing.Size.Empty;
            }
        }

        /// <summary>
        /// The body of a Web API request as text.
        /// </summary>
        public static string GetHttpContent(System.Net.Http.HttpRequestMessage request)
        {
            // Waits synchronously for the content to be read. A request without Content throws.
            return request.Content.ReadAsStringAsync().Result;
        }
    }
}
