/*
 * Static HTTP helpers for a web application: URL decoding, building URLs and paths from the
 * current request, and outgoing POST calls. PostHttp builds a POST with Basic authorization, sends
 * a UTF-8 body and returns the response text; on failure it logs and returns an empty string
 * instead of throwing. CreatePostHttpResponse hands the work to a request wrapper and returns the
 * raw response, which GetResponseString can then read. GetDomain supplies the site root that
 * FixUrl prepends, so FixUrl yields an absolute URL only inside an HTTP request.
 */
using System;
using System.Web;
using System.IO;
using System.Net;
using System.Text;
using System.Web.SessionState;
using System.Threading;
using System.Security.Cryptography.X509Certificates;
using System.Net.Security;
using System.Configuration;
using TordeNia.Common;

namespace MELTERIA.Unity.Common
{
    public class HttpHelper
    {

        public static string UrlDecode(string instr, string charset)
        {

            // Null, empty or whitespace-only input returns an empty string without decoding.
            if (instr == null || instr.Trim() == "") { return string.Empty; }

            else
            {
                try
                {
                    return HttpUtility.UrlDecode(instr, Encoding.GetEncoding(charset));

                }
                catch (Exception)
                {
                    // An unknown charset name makes GetEncoding throw, and decoding is then
                    // retried with GB2312.
                    return HttpUtility.UrlDecode(instr, Encoding.GetEncoding("GB2312"));
                }

            }
        }

        /// <summary>  
        /// 向一个地址发起http post请求 并返回字符串结果
        /// </summary>  
        /// <param name="url">The URL.</param>  
        /// <param name="body">The body.</param>  
        /// <param name="contentType">Type of the content.</param>  
        /// <param name="pwd">The password.</param>  
        /// <returns></returns>  
        public static string PostHttp(string url, string body, string contentType, string pwd)
        {
            return PostHttp(url, body, contentType, pwd, 5000);
        }

        public static string PostHttp(string url, string body, string contentType, string pwd, int timeout)
        {
            if (pwd == null || pwd == "")
            {
                // An empty password falls back to the FacePwd application setting; if that is also
                // empty, GetAuthorization yields the header value "None".
                pwd = ConfigurationManager.AppSettings["FacePwd"];
            }

            var request = (HttpWebRequest)WebRequest.Create(url);
            request.ContentType = contentType;
            request.Method = "POST";
            request.Timeout = timeout;
            request.KeepAlive = false;
            request.Headers.Set("Authorization", GetAuthorization("admin", pwd));

            try
            {
                var bytesToWrite = Encoding.UTF8.GetBytes(body);
                // ContentLength is the UTF-8 byte count, not the character count, so a body with
                // non-ASCII text is longer than body.Length.
                request.ContentLength = bytesToWrite.Length;
                //写入请求参数
                request.GetRequestStream().Write(bytesToWrite, 0, bytesToWrite.Length);

                // GetResponse throws WebException for HTTP error statuses as well as network
                // failures; both land in the catch blocks below.
                var response = (HttpWebResponse)request.GetResponse();
                var sr2 = new StreamReader(response.GetResponseStream());
                var result = sr2.ReadToEnd();
                response.Close();
                sr2.Close();
                request.Abort();
                response.Close();

                return result;
            }
            catch (WebException ex)
            {
                // When the server sent a response, its error body is read and logged along with
                // the exception message.
                if (ex.Response != null)
                {
                    var sr = new StreamReader(ex.Response.GetResponseStream());
                    var strErr = sr.ReadToEnd();
                    Logger.Error(string.Format("请求{0}发生异常.{1}", url, ex.Message + Environment.NewLine + strErr));
                }
                else
                {
                    // Compares against one exact localized message text, so this branch matches
                    // only that wording in the runtime's language.
                    if (ex.Message == "基础连接已经关闭: 连接被意外关闭。")
                    {
                        Logger.Error(string.Format("请求{0}发生异常.重试结果:{1}", url, ex.Message));
                    }
                    else
                    {
                        Logger.Error(ex.Message);
                    }
                }
            }
            catch (Exception ex)
            {
                Logger.Error(ex.Message);
            }
            // Every failure path ends here, so callers cannot tell a failed call from an empty
            // response body.
            return "";
        }

        /// <summary>
        /// Gets the authorization.
        /// </summary>
        /// <param name="username">The username.</param>
        /// <param name="password">The password.</param>
        /// <returns></returns>
        private static string GetAuthorization(string username, string password)
        {
            if (password == null || password == "")
            {
                return "None";
            }
            var code = string.Format("{0}:{1}", username, password);
            // The username is fixed to admin; ASCIIEncoding turns any non-ASCII character in the
            // password into '?' before Base64.
            return "Basic " + Convert.ToBase64String(new ASCIIEncoding().GetBytes(code));
        }


        /// <summary>
        /// 路径拼接
        /// </summary>
        /// <param name="url1"></param>
        /// <param name="url2"></param>
        /// <returns></returns>
        public static string CombinePath(string url1, string url2)
        {
            // Both arguments must be non-empty: an empty url1 or url2 makes Substring throw.
            var url1LastCharEqual = url1.Substring(url1.Length - 1) == "/";
            var url2FisrtCharEqual = url2.Substring(0, 1) == "/";

            // The join gets exactly one slash: "a/"+"b" and "a"+"/b" are concatenated as is,
            // "a/"+"/b" drops url2's leading slash, and "a"+"b" inserts one, all giving "a/b".
            if (url1LastCharEqual && !url2FisrtCharEqual || !url1LastCharEqual && url2FisrtCharEqual)
            {
                return url1 + url2;
            }
            else if (url1LastCharEqual || url2FisrtCharEqual)
            {
                return url1 + url2.Substring(1);
            }
            else
            {
                return url1 + "/" + url2;
            }
        }

        /// <summary>
        /// Creates the post HTTP response.
        /// 向一个地址发起http post请求 并返回返回结果，注意连接释放问题
        /// </summary>
        /// <param name="posturl">The posturl.</param>
        /// <param name="postData">The post data.</param>
        /// <param name="timeout">The timeout.</param>
        /// <param name="contentType">Type of the content.</param>
        /// <param name="userAgent">The user agent.</param>
        /// <param name="cookies">The cookies.</param>
        /// <param name="headers">The headers.</param>
        /// <param name="encoding">The encoding.</param>
        /// <returns></returns>
        public static HttpWebResponse CreatePostHttpResponse(string posturl, string postData, int timeout = 0, string contentType = "application/x-www-form-urlencoded", string userAgent = null, CookieCollection cookies = null, WebHeaderCollection headers = null, System.Text.Encoding encoding = null)
        {
            var httpPost = new CAHttpPostWebRequest();
            // A new wrapper is created for each call, so no request state is shared between calls.
            return httpPost.GetResponse(posturl, postData, timeout, contentType, userAgent, cookies, headers, encoding);
        }

        public static string GetResponseString(HttpWebResponse response)
        {
            if (response != null)
            {
                Stream httpResponseStream = response.GetResponseStream();
                try
                {
                    // Always decodes as UTF-8, whatever charset the response declares; the stream
                    // is disposed in finally, but the response object itself is not closed here.
                    StreamReader streamReader = new StreamReader(httpResponseStream, Encoding.UTF8);
                    return streamReader.ReadToEnd();
                }
                finally
                {
                    if (httpResponseStream != null) httpResponseStream.Dispose();
                }
            }
            return string.Empty;
        }

        /// <summary>
        /// Gets the domain.
        /// </summary>
        /// <param name="request">The request.</param>
        /// <returns></returns>
        public static string GetDomain(System.Web.HttpRequest request)
        {
            if (request == null) return null;
            return string.Format("{0}://{1}{2}/", request.Url.Scheme, request.Url.Authority, request.ApplicationPath == "/" ? string.Empty : request.ApplicationPath);
        }

        /// <summary>
        /// Fixes the URL.
        /// </summary>
        /// <param name="path">The path.</param>
        /// <param name="parameters">The parameters.</param>
        /// <returns></returns>
        public static string FixUrl(string path, string parameters = null)
        {
            if (!string.IsNullOrEmpty(path))
            {
                // Drops one leading slash or backslash; a leading ~ drops two characters, which
                // fits the form "~/".
                if (path.IndexOf("/") == 0 || path.IndexOf("\\") == 0)
                {
                    path = path.Substring(1);
                }
                else if (path.IndexOf("~") == 0)
                {
                    path = path.Substring(2);
                }
            }

            if (!string.IsNullOrEmpty(parameters))
            {
                // IndexOf > 0 means the path already has a query after its first character, so
                // "page.aspx?id=1" with "x=2" becomes "page.aspx?id=1&x=2".
                if (!string.IsNullOrEmpty(path) && path.IndexOf("?") > 0)
                {
                    parameters = "&" + parameters;
                }
                else
                {
                    parameters = "?" + parameters;
                }
            }

            // Outside a request, domain is null, string.Format writes it as nothing, and the
            // result is a relative URL.
            var domain = HttpContext.Current == null ? null : GetDomain(HttpContext.Current.Request);
            return string.Format("{0}{1}{2}", domain, path, parameters);
        }
    }


}
