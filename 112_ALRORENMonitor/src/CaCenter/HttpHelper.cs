/*
 * Static HTTP helpers for outgoing requests, incoming request bodies and URL strings. Methods
 * ending in 1 build HttpWebRequest objects themselves. Unsuffixed ones pass their arguments to
 * CAHttpGetWebRequest or CAHttpPostWebRequest. Those ending in 2 go through the private
 * CreateHttpResponse, which uses HttpClient and returns the body text. For https URLs the 1 and 2
 * paths assign CheckValidationResult to ServicePointManager.ServerCertificateValidationCallback, a
 * process-wide setting that stays in force for every later request. FixUrl and the client-address
 * methods read HttpContext.Current, so they need an active ASP.NET request.
 */
using System;
using TordeNia.Common;
using System.Collections.Generic;
using System.IO;
using System.Net;
using System.Net.Http;
using System.Net.Http.Headers;
using System.Net.Security;
using System.Net.Sockets;
using System.Security.Cryptography.X509Certificates;
using System.Text;
using System.Text.RegularExpressions;
using System.Threading;
using System.Threading.Tasks;
using System.Web;

namespace ALROREN.Monitor.CaCenter
{
    /// <summary>
    /// 用于微信通信的乱七八糟的类
    /// </summary>
    public class HttpHelper
    {
        /// <summary>
        /// 生成微信连接
        /// </summary>
        public const string WX_URL_BASE = "https://open.weixin.qq.com/connect/oauth2/authorize?appid={0}&redirect_uri={1}&response_type=code&scope=snsapi_base&state=STATE#wechat_redirect";
 

        /// <summary>
        /// 创建Get方式的HTTP请求的应答（乱七八糟返回了）
        /// </summary>
        /// <param name="url"></param>
        /// <param name="timeout"></param>
        /// <param name="userAgent"></param>
        /// <param name="cookies"></param>
        /// <returns></returns>
        public static HttpWebResponse CreateGetHttpResponse1(string url, int timeout = 0, string userAgent = null,
            CookieCollection cookies = null)
        {
            HttpWebRequest request;
            // Only a URL starting with "https", in any case, gets the process-wide certificate
            // callback and HTTP/1.0; every other URL gets a request with default settings.
            if (url.StartsWith("https", StringComparison.OrdinalIgnoreCase))
            {
                ServicePointManager.ServerCertificateValidationCallback =
                    CheckValidationResult;
                request = WebRequest.Create(url) as HttpWebRequest;
                request.ProtocolVersion = HttpVersion.Version10;
            }
            else
            {
                request = WebRequest.Create(url) as HttpWebRequest;
            }

            request.Method = "GET";
            request.UserAgent = userAgent;
            // Timeout is in milliseconds and is copied as given, so the default argument of 0
            // reaches the request unchanged.
            request.Timeout = timeout;

            if (cookies != null)
            {
                // A fresh container per call holds only the supplied cookies, so cookies set by
                // the server are not carried into later calls unless the caller passes them again.
                request.CookieContainer = new CookieContainer();
                request.CookieContainer.Add(cookies);
            }

            // GetResponse throws WebException for error status codes and network failures; the
            // caller owns the returned response and must dispose it to release the connection.
            return request.GetResponse() as HttpWebResponse;
        }

        /// <summary>
        /// 创建POST方式的HTTP请求的应答（乱七八糟返回了）
        /// </summary>
        /// <param name="posturl"></param>
        /// <param name="postData"></param>
        /// <param name="timeout"></param>
        /// <param name="userAgent"></param>
        /// <param name="cookies"></param>
        /// <returns></returns>
        public static HttpWebResponse CreatePostHttpResponse1(string posturl, string postData, int timeout = 0,
            string userAgent = null, CookieCollection cookies = null)
        {
            Stream requestStream = null;
            HttpWebResponse response = null;
            try
            {
                HttpWebRequest request;
                if (posturl.StartsWith("https", StringComparison.OrdinalIgnoreCase))
                {
                    ServicePointManager.ServerCertificateValidationCallback = CheckValidationResult;
                    request = WebRequest.Create(posturl) as HttpWebRequest;
                    request.ProtocolVersion = HttpVersion.Version10;
                }
                else
                {
                    request = WebRequest.Create(posturl) as HttpWebRequest;
                }

                request.UserAgent = userAgent;
                request.Timeout = timeout;
                if (cookies != null)
                {
                    request.CookieContainer = new CookieContainer();
                    request.CookieContainer.Add(cookies);
                }
                request.AllowAutoRedirect = true;
                request.Method = "POST";
                request.ContentType = "application/x-www-form-urlencoded";

                // ContentLength must be the byte count of the encoded body, not the character
                // count: "a=中" is 4 bytes in an encoding with two bytes per Chinese character but
                // 5 in UTF-8.
                byte[] data = Config.DefaultEncoding.GetBytes(postData);
                request.ContentLength = data.Length;

                // The whole body has to be written and the stream closed before GetResponse, which
                // sends the request and waits for the reply.
                requestStream = request.GetRequestStream();
                requestStream.Write(data, 0, data.Length);
                requestStream.Close();
                response = request.GetResponse() as HttpWebResponse;
            }
            catch (Exception ex)
            {
                // Every failure, including a WebException for an error status, leaves as
                // HttpResponseException with the original as inner exception, so callers catch one
                // exception type here.
                throw new HttpResponseException("创建POST方式的HTTP请求的应答时出现错误。", ex);
            }
            return response;
        }



        /// <summary>
        /// 创建Get方式的HTTP请求的应答（不支持http和https的自动判断）
        /// </summary>
        /// <param name="url"></param>
        /// <returns></returns>
        public static HttpWebResponse CreateGetHttpResponse(string url, int timeout = 0, string userAgent = null,
            CookieCollection cookies = null)
        {
            // Arguments go unchanged to a new CAHttpGetWebRequest with null as the last argument;
            // unlike CreateGetHttpResponse1, this method does not touch the certificate callback
            // itself.
            var reqGet = new CAHttpGetWebRequest();
            return reqGet.GetResponse(url, timeout, userAgent, cookies, null);
        }

        /// <summary>
        /// 创建POST方式的HTTP请求的应答
        /// </summary>
        /// <param name="posturl"></param>
        /// <param name="postData"></param>
        /// <returns></returns>
        public static HttpWebResponse CreatePostHttpResponse(string posturl, string postData, int timeout = 0,
            string contentType = "application/x-www-form-urlencoded", string userAgent = null,
            CookieCollection cookies = null, WebHeaderCollection headers = null)
        {
            var reqPost = new CAHttpPostWebRequest();
            return reqPost.GetResponse(posturl, postData, timeout, contentType, userAgent, cookies, headers);
        }

        public static HttpWebResponse CreatePostHttpResponseJson(string posturl, string postData, int timeout = 0,
            string userAgent = null,
            CookieCollection cookies = null, WebHeaderCollection headers = null)
        {
            var reqPost = new CAHttpPostWebRequest();
            return reqPost.GetResponseJSON(posturl, postData, timeout, userAgent, cookies, headers);
        }

        /// <summary>
        /// 创建POST方式的HTTP请求的应答
        /// </summary>
        /// <param name="posturl"></param>
        /// <param name="postData"></param>
        /// <returns></returns>
        public static HttpWebResponse CreatePostHttpResponse4File(string posturl, string paramName, string paramValue,
            int timeout = 10000)
        {
            var reqPost = new CAHttpPostWebRequest();
            // Wraps the single name/value pair in a one-item HttpPostData list for the list
            // overload of GetResponse; timeout defaults to 10000 ms here rather than 0.
            var hpds = new List<HttpPostData>();
            var hpd = new HttpPostData();
            hpd.Prop = paramName;
            hpd.Value = paramValue;
            hpds.Add(hpd);
            return reqPost.GetResponse(posturl, hpds, timeout);
        }

        /// <summary>
        /// 创建Get方式的HTTP请求的应答
        /// </summary>
        /// <param name="url"></param>
        /// <returns></returns>
        public static string CreateGetHttpResponse2(string url, int timeout = 5000)
        {
            // Any postType other than the exact string "Post" is sent as GET, and the empty
            // content is ignored on that path.
            return CreateHttpResponse("Get", url, string.Empty, timeout);
        }

        /// <summary>
        /// 创建POST方式的HTTP请求的应答
        /// </summary>
        /// <param name="posturl"></param>
        /// <param name="postData"></param>
        /// <returns></returns>
        public static string CreatePostHttpResponse2(string url, string content, int timeout = 5000)
        {
            // The content is posted as UTF-8 application/json, not form data, whatever
            // Config.DefaultEncoding is.
            return CreateHttpResponse("Post", url, content, timeout);
        }

        /// <summary>
        /// 获取HTTP请求的应答字符串
        /// </summary>
        /// <param name="response"></param>
        /// <returns></returns>
        public static string GetResponseString(HttpWebResponse response)
        {
            if (response == null) return string.Empty;

            // Disposing the response stream releases the connection; the reader shares that stream
            // and decodes with Config.DefaultEncoding, ignoring any charset in the Content-Type
            // header.
            using (Stream stream = response.GetResponseStream())
            {
                var reader = new StreamReader(stream, Config.DefaultEncoding);
                return reader.ReadToEnd();
            }
        }

        /// <summary>
        /// 取微信服务器用POST请求所传递的数据
        /// </summary>
        /// <returns></returns>
        public static string GetRequestString(HttpRequest request)
        {
            if (request == null) return string.Empty;
            // InputStream is read from its current position, so if something earlier in the
            // request already consumed it, the result may be empty.
            using (Stream stream = request.InputStream)
            {
                var reader = new StreamReader(stream, Config.DefaultEncoding);
                return reader.ReadToEnd();
            }
        }

        private static bool CheckValidationResult(object sender, X509Certificate certificate, X509Chain chain,
            SslPolicyErrors errors)
        {
            // The server certificate is accepted only when default validation found no policy
            // errors, so a name mismatch, an untrusted chain or a missing certificate makes the
            // https request fail.
            return errors == SslPolicyErrors.None; 
        }

        /// <summary>   
        /// UrlEncode   
        /// </summary>   
        /// <param name="instr">String to be encoded. </param>   
        /// <param name="charset">Encoding Name.</param>   
        /// <returns>encoded string.</returns>   
        public static string UrlEncode(string instr, string charset)
        {
            // Encoding.GetEncoding runs before the fallback try in the other overload, so an
            // unknown charset name throws ArgumentException here instead of falling back to
            // GB2312.
            return UrlEncode(instr, Encoding.GetEncoding(charset));
        }

        /// <summary>   
        /// UrlEncode   
        /// </summary>   
        /// <param name="instr">String to be encoded. </param>   
        /// <param name="charset">Encoding Name.</param>   
        /// <returns>encoded string.</returns>   
        public static string UrlEncode(string instr, Encoding charset)
        {
            // Null, empty and whitespace-only input all return an empty string, so "  " is not
            // encoded to "++".
            if (instr == null || instr.Trim() == "")
                return string.Empty;
            else
            {
                try
                {
                    return HttpUtility.UrlEncode(instr, charset);
                }
                catch (System.Exception)
                {
                    return HttpUtility.UrlEncode(instr, Encoding.GetEncoding("GB2312"));
                }
            }
        }
        /// <summary>   
        /// UrlDecode   
        /// </summary>   
        /// <param name="instr">String to be encoded. </param>
        /// <param name="charset">Encoding Name.</param>   
        /// <returns>encoded string.</returns>   
        public static string UrlDecode(string instr, string charset)
        {
            if (instr == null || instr.Trim() == "")
                return string.Empty;
            else
            {
                try
                {
                    // Unlike UrlEncode(string, string), the charset lookup sits inside the try, so
                    // an unknown charset name falls back to decoding as GB2312.
                    return HttpUtility.UrlDecode(instr, Encoding.GetEncoding(charset));
                }
                catch (System.Exception)
                {
                    return HttpUtility.UrlDecode(instr, Encoding.GetEncoding("GB2312"));
                }
            }
        }
        /// <summary>
        /// 修正相对地址
        /// </summary>
        /// <param name="path"></param>
        /// <returns></returns>
        public static string FixUrl(string path)
        {
            //修正相对地址
            if (!string.IsNullOrEmpty(path))
            {
                // Only the first character is checked and removed: "/a/b" becomes "a/b", while
                // "//a" becomes "/a".
                if (path.IndexOf("/") == 0 || path.IndexOf("\\") == 0)
                {
                    path = path.Substring(1);
                }
                else if (path.IndexOf("~") == 0)
                {
                    // Two characters are dropped, so "~/img/a.png" becomes "img/a.png"; a "~"
                    // followed by anything else still loses that second character.
                    path = path.Substring(2);
                }
            }

            return string.Format("http://{0}/{1}", HttpContext.Current.Request.Url.Authority, path);
        }

        /// <summary>
        /// 将Url参数转成KeyValuePair对象
        /// </summary>
        /// <param name="url"></param>
        /// <returns></returns>
        public static IDictionary<string, string> GetUrlParameters(Uri uri)
        {
            IDictionary<string, string> dic = new Dictionary<string, string>();
            // A URI with no query returns an empty dictionary; uri itself must not be null.
            if (string.IsNullOrEmpty(uri.Query))
                return dic;

            //将Uri解码为完整的url
            string sUri = HttpUtility.UrlDecode(uri.Query);
            // Every "?" is removed, including any that came from %3F inside a value.
            sUri = sUri.Replace("?", "");
            // Splitting happens after decoding, so an encoded "&" or "=" inside a value also
            // splits: "?a=1&b=x%3Dy" decodes to "a=1&b=x=y", giving a="1" and b="x".
            string[] urlSplit = sUri.Split(new char[] { '&' });
            foreach (var s in urlSplit)
            {
                if (string.IsNullOrEmpty(s))
                    continue;
                string[] sOneParam = s.Split(new char[] { '=' });
                // A key with no "=" maps to an empty string; Dictionary.Add throws
                // ArgumentException when a key repeats, as in "?a=1&a=2".
                dic.Add(sOneParam[0], sOneParam.Length > 1 ? sOneParam[1] : string.Empty);
            }

            return dic;
        }

        /// <summary>
        /// CombinePath    
        /// </summary>
        /// <param name="url1">url1</param>
        /// <param name="url2">url2</param>
        /// <returns>item</returns>
        public static string CombinePath(string url1, string url2)
        {
            // Both strings must be non-empty, since the Substring calls fail on an empty string.
            // The join gets exactly one slash: ("a/", "b") and ("a", "/b") concatenate to "a/b",
            // ("a", "b") gets one inserted, and ("a/", "/b") drops the second string's leading
            // slash.
            var isUrl1EndSlash = url1.Substring(url1.Length - 1) == "/";
            var isUrl2StartSlash = url2.Substring(0, 1) == "/";
            if ((isUrl1EndSlash && !isUrl2StartSlash) || (!isUrl1EndSlash && isUrl2StartSlash))
                return url1 + url2;
            if (!isUrl1EndSlash && !isUrl2StartSlash)
                return url1 + "/" + url2;

            return url1 + url2.Substring(1);
        }

        /// <summary>
        /// 获取服务器本机IP
        /// </summary>
        /// <returns></returns>
        public static string GetLocalHostAddress()
        {
            var hostEntry = Dns.GetHostEntry(Dns.GetHostName());
            if (hostEntry.AddressList != null && hostEntry.AddressList.Length > 0)
            {
                foreach (var ip in hostEntry.AddressList)
                {
                    // The first IPv4 address in DNS order wins; if there is none, the method falls
                    // through to loopback.
                    if (ip.AddressFamily == AddressFamily.InterNetwork && !ip.IsIPv6LinkLocal)
                    {
                        return ip.ToString();
                    }
                }
            }
            return "127.0.0.1";
        }

        /// <summary>
        /// 获取客户端IP
        /// </summary>
        /// <returns></returns>
        public static string GetIpAddress()
        {
            // This is the immediate peer address of the current ASP.NET request, and
            // HttpContext.Current must be set.
            return HttpContext.Current.Request.UserHostAddress; 
        }

        /// <summary>
        /// 获取客户端IP（去掉点）
        /// </summary>
        /// <returns></returns>
        public static string GetIpAddressWithoutDot()
        {
            var ip = GetIpAddress();
            if (!string.IsNullOrEmpty(ip))
            {
                ip = ip.Replace(".", "");
            }

            return ip;
        }

        /// <summary>
        /// 判断url格式是否正确,格式要包括http://www.aaa.com，如果有目录，还要加上/，为了客户端能正确更新
        /// </summary>       
        /// <param name="urlStr">要判断的Url</param>       
        /// <returns></returns>        
        public static bool CheckUrl(string urlStr)
        {
            string pattern = "^http(s)?://([\\w-]+\\.)*[\\w-]+[:0-9]*(/[\\w- ./?%&=]*)?$";
            Regex regex = new Regex(pattern);
            Match match = regex.Match(urlStr);
            return match.Success;
        }

        #region http请求返回的都是乱七八糟的……
        /// <summary>
        /// 创建HTTP请求的应答
        /// </summary>
        /// <param name="postType">Get或Post</param>
        /// <param name="url"></param>
        /// <param name="content"></param>
        /// <returns></returns>
        private static string CreateHttpResponse(string postType, string url, string content, int timeout = 5000)
        {
            using (var client = new HttpClient())
            {
                if (url.StartsWith("https", StringComparison.OrdinalIgnoreCase))
                {
                    // This is the same process-wide callback as on the other https paths; a plain
                    // http call leaves any earlier assignment in place.
                    ServicePointManager.ServerCertificateValidationCallback = CheckValidationResult;
                }
                client.DefaultRequestHeaders.Accept.Add(new MediaTypeWithQualityHeaderValue("application/json"));

                var tokenSource = new CancellationTokenSource();
                Task<HttpResponseMessage> task = null;
                if ("Post".Equals(postType))
                {
                    task =
                        client.PostAsync(url, new StringContent(content, Encoding.UTF8, "application/json"),
                            tokenSource.Token);
                }
                else
                {
                    task = client.GetAsync(url, tokenSource.Token);
                }

                // Blocks the calling thread for up to timeout milliseconds. When that expires, the
                // request is cancelled and a plain Exception naming the timeout is thrown. A
                // request that fails earlier makes Wait throw AggregateException, and HttpClient's
                // own Timeout, 100 seconds by default, still applies.
                if (!task.Wait(timeout))
                {
                    tokenSource.Cancel();
                    throw new Exception(string.Format("远程主机在{0}毫秒内无响应,强制结束当前请求", timeout));
                }
                // The status code is not checked, so an error response's body is returned like a
                // success; reading the body blocks again and is not bound by timeout.
                return task.Result.Content.ReadAsStringAsync().Result;
            }
        }
        #endregion
    }
}
