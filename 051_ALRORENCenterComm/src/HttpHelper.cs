/*
 * Static helpers for outbound HTTP calls, URL handling and host address lookup. There are three
 * ways to send a request. The HttpWebRequest builders return the raw response, which the caller
 * reads with GetResponseString. CreateHttpResponse uses HttpClient, returns the body text and
 * enforces a timeout by waiting on the request task. CreatePostHttpResponse hands everything to
 * CAHttpPostWebRequest. Before sending to an https URL, each sender installs CheckValidationResult
 * as the process-wide certificate callback. The remaining methods are string helpers
 * (encode/decode, path joining, query parsing, pattern checking) and DNS or remote lookups of this
 * machine's address.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.IO;
using System.Net;
using System.Text;
using System.Text.RegularExpressions;
using System.Web;
using Newtonsoft.Json;
using System.Diagnostics;
using System.Net.Http;
using Newtonsoft.Json.Linq;
using System.Net.Security;
using System.Security.Cryptography.X509Certificates;
using System.Net.Http.Headers;
using System.Threading;
using System.Threading.Tasks;

namespace ALROREN.Center.Comm
{
    /// <summary>
    /// HTTP帮助类
    /// </summary>
    public class HttpHelper
    {
        #region 微信
        /// <summary>
        /// 微信静默授权的URL模版
        /// </summary>
        public const string WX_URL_BASE = "https://open.weixin.qq.com/connect/oauth2/authorize?appid={0}&redirect_uri={1}&response_type=code&scope=snsapi_base&state=STATE#wechat_redirect";
        #endregion

        #region  发起一个get请求

        /// <summary>
        /// 创建GET方式的HTTP请求并获取相应结果
        /// </summary>
        /// <param name="url">请求的URL</param>
        /// <param name="timeout">请求的超时时间</param>
        /// <param name="userAgent">客户浏览器的信息</param>
        /// <param name="cookies">随同HTTP请求发送的Cookie信息</param>
        /// <param name="header">消息的头部</param>
        public static HttpWebResponse CreateGetHttpResponse1(string url, int timeout = 0, string userAgent = null, CookieCollection cookies = null, WebHeaderCollection header = null)
        {
            HttpWebRequest request;
            if (url.StartsWith("https", StringComparison.OrdinalIgnoreCase))
            {
                ServicePointManager.ServerCertificateValidationCallback = CheckValidationResult;
                request = WebRequest.Create(url) as HttpWebRequest;
                request.ProtocolVersion = HttpVersion.Version10;
            }
            else
            {
                request = WebRequest.Create(url) as HttpWebRequest;
            }
            request.Method = "GET";
            request.UserAgent = userAgent;
            // Zero or a negative value leaves HttpWebRequest's default timeout in place; a
            // positive value is in milliseconds.
            if (timeout > 0) request.Timeout = timeout;
            if (header != null)
            {
                // This replaces the whole header collection rather than merging into it. Cookies
                // are unaffected because they travel through the CookieContainer set below.
                request.Headers = header;
            }

            if (cookies != null)
            {
                request.CookieContainer = new CookieContainer();
                request.CookieContainer.Add(cookies);
            }

            // GetResponse throws WebException for error status codes. The caller owns the returned
            // response and must dispose it, for example through GetResponseString.
            return request.GetResponse() as HttpWebResponse;
        }

        #endregion


        #region POST请求方式

        /// <summary>
        /// post请求方式
        /// </summary>
        /// <param name="posturl">URL</param>
        public static HttpWebResponse CreatePostHttpResponse1(string posturl, string postData, int timeout = 0, string userAgent = null, CookieCollection cookies = null)
        {
            Stream requestStream = null;
            HttpWebResponse response = null;
            HttpWebRequest req = null;

            try
            {
                if (posturl.StartsWith("https", StringComparison.OrdinalIgnoreCase))
                {
                    ServicePointManager.ServerCertificateValidationCallback = CheckValidationResult;
                    req = WebRequest.Create(posturl) as HttpWebRequest;
                    req.ProtocolVersion = HttpVersion.Version10;
                }
                else
                {
                    req = WebRequest.Create(posturl) as HttpWebRequest;
                }

                req.UserAgent = userAgent;
                if (timeout > 0) req.Timeout = timeout;

                if (cookies != null)
                {
                    req.CookieContainer = new CookieContainer();
                    req.CookieContainer.Add(cookies);
                }
                req.AllowAutoRedirect = true;
                req.Method = "POST";
                req.ContentType = "application/x-www-form-urlencoded";
                // ContentLength comes from the UTF-8 byte count, not the string length ("é" is one
                // char but two bytes). It must be set before GetRequestStream is called.
                byte[] data = Encoding.UTF8.GetBytes(postData);
                req.ContentLength = data.Length;
                requestStream = req.GetRequestStream();
                requestStream.Write(data, 0, data.Length);
                // The stream is closed before GetResponse so that the body is complete when the
                // response is requested.
                requestStream.Close();
                response = req.GetResponse() as HttpWebResponse;
            }
            catch (Exception ex)
            {
                // Every failure, including an error status raised as WebException, is rethrown
                // with the cause kept as InnerException.
                throw new Exception("创建POST方式的HTTP请求的应答时出现错误。", ex);
            }
            return response;
        }

        /// <summary>
        /// 通过get创建HTTP并获取相应结果
        /// </summary>
        public static string CreateGetHttpResponse2(string url, int timeout = 5000)
        {
            // Unlike the HttpWebRequest builders, where 0 means the library default, these
            // wrappers default to a 5000 ms limit.
            return CreateHttpResponse("Get", url, string.Empty, timeout);
        }

        /// <summary>
        /// 通过post创建HTTP并获取相应结果
        /// </summary>
        public static string CreatePostHttpResponse2(string url, string content, int timeout = 5000)
        {
            return CreateHttpResponse("Post", url, content, timeout);
        }

        /// <summary>
        /// Returns empty for a null response. The body is always decoded as UTF-8, whatever charset
        /// the server declares. Only the stream is disposed here, not the response itself.
        /// </summary>
        public static string GetResponseString(HttpWebResponse response)
        {
            if (response == null) return string.Empty;

            using (var responseStream = response.GetResponseStream())
            {
                var streamReader = new StreamReader(responseStream, Encoding.UTF8);
                return streamReader.ReadToEnd();
            }
        }

        #endregion

        #region 验证服务器证书委托

        private static bool CheckValidationResult(object sender, X509Certificate certificate, X509Chain chain, SslPolicyErrors errors)
        {
            // A server certificate is accepted only when no SslPolicyErrors flag is set; any
            // chain, name or availability error fails the connection.
            return errors == SslPolicyErrors.None;
        }

        #endregion

        #region URLEncode

        public static string UrlEncode(string instr, string charset)
        {
            // GetEncoding runs before the other overload's try block, so an unknown charset name
            // throws here instead of falling back to GB2312.
            return UrlEncode(instr, Encoding.GetEncoding(charset));
        }

        public static string UrlEncode(string instr, Encoding charset)
        {
            // Null, empty or whitespace-only input returns empty, so "  " is never encoded to
            // "++".
            if (instr == null || instr.Trim() == "")
            {
                return string.Empty;
            }
            try
            {
                return HttpUtility.UrlEncode(instr, charset);
            }
            catch (Exception)
            {
                return HttpUtility.UrlEncode(instr, Encoding.GetEncoding("GB2312"));
            }
        }

        #endregion

        #region UrlDecode

        public static string UrlDecode(string instr, string charset)
        {
            if (instr == null || instr.Trim() == "")
            {
                return string.Empty;
            }
            try
            {
                // Here the charset lookup sits inside the try, so an unknown charset name falls
                // back to GB2312 rather than throwing.
                return HttpUtility.UrlDecode(instr, Encoding.GetEncoding(charset));
            }
            catch (Exception)
            {
                return HttpUtility.UrlDecode(instr, Encoding.GetEncoding("GB2312"));
            }
        }

        public static string FixUrl(string path)
        {
            if (!string.IsNullOrEmpty(path))
            {
                if (path.IndexOf("/") == 0 || path.IndexOf("\\") == 0)
                {
                    path = path.Substring(1);
                }
                else if (path.IndexOf("~") == 0)
                {
                    path = path.Substring(Math.Min(2, path.Length));
                }
            }

            return string.Format("http://{0}/{1}", HttpContext.Current.Request.Url.Authority, path);
        }

        public static Dictionary<string, string> GetUrlParameters(Uri uri)
        {
            Dictionary<string, string> urlParameters = new Dictionary<string, string>();
            // Uri.Query includes the leading "?" and is empty when the URL has no query, so an
            // empty dictionary is returned in that case.
            if (string.IsNullOrEmpty(uri.Query)) return urlParameters;

            string[] pairs = uri.Query.Substring(1).Split('&');
            foreach (var item in pairs)
            {
                if (string.IsNullOrEmpty(item))
                    continue;

                // Splitting stops at the first '=', so "a=b=c" gives key "a" and value "b=c", and
                // "flag" gives an empty value. With duplicate keys the last one wins, and
                // UrlDecode turns '+' into a space.
                string[] kv = item.Split(new[] { '=' }, 2);
                urlParameters[HttpUtility.UrlDecode(kv[0])] = kv.Length > 1 ? HttpUtility.UrlDecode(kv[1]) : string.Empty;
            }
            return urlParameters;
        }

        /// <summary>
        /// 用于组合url（会处理url1或url2为空的情况）
        /// </summary>
        public static string CombinePath(string url1, string url2)
        {
            // Exactly one slash ends up at the join: "a/"+"b", "a"+"/b", "a"+"b" and "a/"+"/b" all
            // give "a/b". Only one slash is removed from url2, so "a/"+"//b" gives "a//b".
            if (string.IsNullOrEmpty(url1)) return url2;
            if (string.IsNullOrEmpty(url2)) return url1;

            //判断前一个url是否以"/"结尾
            bool IsUrl1End = url1.Substring(url1.Length - 1) == "/";
            //判断后一个url是否以"/"开头
            bool IsUrl2Start = url2.Substring(0, 1) == "/";

            //如果只有一个有"/"，则直接连接
            if (IsUrl1End && !IsUrl2Start || !IsUrl1End && IsUrl2Start)
            {
                return url1 + url2;
            }
            //如果两个都不是斜杠，中间加一个
            else if (!IsUrl1End && !IsUrl2Start)
            {
                return url1 + "/" + url2;
            }
            //如果两个都是斜杠，删除一个
            else
            {
                return url1 + url2.Substring(1);
            }
        }

        public static string GetLocalHostAddress()
        {
            string hostName = Dns.GetHostName();
            IPHostEntry hostInfo = Dns.GetHostEntry(hostName);
            if (hostInfo.AddressList != null && hostInfo.AddressList.Length > 0)
            {
                foreach (IPAddress addr in hostInfo.AddressList)
                {
                    if (addr.AddressFamily == System.Net.Sockets.AddressFamily.InterNetwork && !addr.IsIPv6LinkLocal)
                    {
                        return addr.ToString();
                    }
                }
            }

            return "127.0.0.1";
        }

        /// <summary>
        /// 获取IP
        /// </summary>
        public static string GetIPAddress()
        {
            try
            {
                IPHostEntry hostEntry = Dns.Resolve(Dns.GetHostName());
                string ip = "";
                foreach (IPAddress item in hostEntry.AddressList)
                {
                    if (!string.IsNullOrEmpty(ip)) ip += ",";
                    ip += item.ToString();
                }

                return ip;
            }
            catch
            {
                return "unknow";
            }

        }

        /// <summary>
        /// 验证Url
        /// </summary>
        public static bool CheckUrl(string urlStr)
        {
            // Matches only absolute http or https URLs: a host of word characters and hyphens
            // separated by dots, an optional run of port characters, then an optional path. A null
            // argument throws from Regex.Match.
            string pattern = @"^http(s)?://([\w-]+\.)*[\w-]+[:0-9]*(/[\w- ./?%&=]*)?$";
            Regex reg = new Regex(pattern);
            Match m = reg.Match(urlStr);
            return m.Success;
        }

        /// <summary>
        /// 通过post和get创建HTTP并获取相应结果
        /// </summary>
        private static string CreateHttpResponse(string postType, string url, string content, int timeout = 5000)
        {
            // postType is compared case-sensitively: only exactly "Post" sends a POST, and
            // anything else is a GET. POST bodies always go out as UTF-8 application/json, unlike
            // the form encoding used by CreatePostHttpResponse1.
            using (var client = new HttpClient())
            {
                if (url.StartsWith("https", StringComparison.OrdinalIgnoreCase))
                {
                    ServicePointManager.ServerCertificateValidationCallback = CheckValidationResult;
                }

                // JSON
                client.DefaultRequestHeaders.Accept.Add(new MediaTypeWithQualityHeaderValue("application/json"));

                CancellationTokenSource cts = new CancellationTokenSource();
                Task<HttpResponseMessage> task = null;
                if ("Post".Equals(postType))
                {
                    task = client.PostAsync(url, new StringContent(content, Encoding.UTF8, "application/json"), cts.Token);
                }
                else
                {
                    task = client.GetAsync(url, cts.Token);
                }

                // Wait blocks the calling thread for up to timeout milliseconds. On expiry the
                // token is cancelled and a plain Exception is thrown. A request that faults
                // instead surfaces as AggregateException from Result below.
                if (!task.Wait(timeout))
                {
                    cts.Cancel();
                    throw new Exception(string.Format("远程主机在{0}毫秒内无响应,强制结束当前请求", timeout));
                }

                // The body text is returned whatever the status code. Reading the content is not
                // covered by the timeout above.
                return task.Result.Content.ReadAsStringAsync().Result;
            }
        }

        /// <summary>
        /// 根据图片URL转为base64
        /// </summary>
        public static string GetImgBase64(string url)
        {
            // Loads the whole response body into memory and returns it as plain base64 with no
            // "data:" prefix. The reader's encoding has no effect because only its BaseStream is
            // copied. The finally block closes the reader and response even when an exception
            // propagates.
            string strbaser64 = null;
            WebResponse response = null;
            BinaryReader br = null;
            try
            {
                HttpWebRequest request = (HttpWebRequest)WebRequest.Create(url);
                request.Method = "GET";
                response = request.GetResponse();
                br = new BinaryReader(response.GetResponseStream(), Encoding.UTF8);
                using (MemoryStream mw = new MemoryStream())
                {
                    br.BaseStream.CopyTo(mw);
                    byte[] bytes = mw.ToArray();
                    strbaser64 = Convert.ToBase64String(bytes);
                }
            }
            finally
            {
                if (br != null) br.Close();
                if (response != null) response.Close();
            }

            return strbaser64;
        }

        #endregion

        /// <summary>
        /// contentType:
        /// "application/x-www-form-urlencoded"
        /// "application/json"
        /// </summary>
        public static HttpWebResponse CreatePostHttpResponse(string posturl, string postData, int timeout = 0, string contentType= "application/x-www-form-urlencoded", string userAgent = null, CookieCollection cookies = null, WebHeaderCollection headers=null, Encoding encoding = null)
        {
            // All arguments pass through unchanged; how contentType, encoding and headers are
            // applied is decided inside CAHttpPostWebRequest.
            TordeNia.Common.CAHttpPostWebRequest request = new TordeNia.Common.CAHttpPostWebRequest();
            return request.GetResponse(posturl,postData, timeout, contentType, userAgent, cookies, headers, encoding);
        }



        /// <summary>
        /// 获取IP
        /// </summary>
        public static string GetIp()
        {
            try
            {
                Uri uri = new Uri("http://pv.sohu.com/cityjson?ie=utf-8");
                WebRequest webreq = WebRequest.Create(uri);
                string html;
                using (WebResponse response = webreq.GetResponse())
                using (Stream stream = response.GetResponseStream())
                using (StreamReader reader = new StreamReader(stream, Encoding.UTF8))
                {
                    html = reader.ReadToEnd();
                }
                // The reply wraps a JSON object in script text. The slice runs from the first '{'
                // to the first '}', so it only works while that object has no nested braces. The
                // "cip" field holds the public address.
                string jsonpart = html.Substring(html.IndexOf('{'));
                jsonpart = jsonpart.Substring(0, jsonpart.IndexOf('}') + 1);
                JObject jp = JObject.Parse(jsonpart);
                string wip = jp["cip"].ToString();

                return wip;
            }
            catch (Exception ex)
            {
                // The rethrown message is the original stack trace, and the original exception is
                // not attached.
                throw new Exception(ex.StackTrace);
            }
        }
    }
}
