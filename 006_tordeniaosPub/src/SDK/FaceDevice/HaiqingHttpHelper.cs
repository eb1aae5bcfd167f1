/*
 * Sends an HTTP POST with an authorization header to a face device and returns the response body
 * as a string. The four-argument overload fixes the timeout at 5000 ms. The five-argument overload
 * fills in a blank password from the FacePwd configuration entry, builds the header for user admin
 * through GetAuthorization, writes the UTF-8 body and reads the reply. Failures during the request
 * and response exchange are logged through the root logger and produce an empty string, except for
 * the connection-closed case, which retries and returns the retry's result. Callers therefore
 * cannot tell an empty reply from a caught error.
 */
using System.Xml.Serialization;
using System.Text;
using System.IO;
using System.Net;
using System;
using tordenia.os.Util;
namespace tordenia.os.Pub.SDK.FaceDevice
{
    public class HaiqingHttpHelper
    {
        public static string PostHttp(string url, string body, string contentType, string pwd)
        {
            return HaiqingHttpHelper.PostHttp(url, body, contentType, pwd, 5000);
        }
        public static string PostHttp(string url, string body, string contentType, string pwd, int timeout)
        {
            // Resolved before the header is built and before any retry, so the recursive call
            // receives the configured password rather than the blank one.
            if (pwd == null || pwd == "")
            {
                pwd = Config.Get("FacePwd");
            }
            HttpWebRequest request = (HttpWebRequest)WebRequest.Create(url);
            request.ContentType = contentType;
            request.Method = "POST";
            request.Timeout = timeout;
            request.KeepAlive = false;
            request.Headers.Set("Authorization", GetAuthorization("admin", pwd));
            try
            {
                byte[] bytes = Encoding.UTF8.GetBytes(body);
                //请求头部长度
                request.ContentLength = (long)bytes.Length;
                //写入请求体的数据
                request.GetRequestStream().Write(bytes, 0, bytes.Length);
                //获取响应
                HttpWebResponse response = (HttpWebResponse)request.GetResponse();
                //获取响应体数据                         
                StreamReader sr = new StreamReader(response.GetResponseStream());
                string responseStr = sr.ReadToEnd();
                response.Close();
                sr.Close();
                request.Abort();
                response.Close();
                return responseStr;
            }
            catch (WebException ex)
            {
                // An HTTP error status still carries a response; its body is read only for the
                // log, and the caller still gets an empty string.
                if (ex.Response != null)
                {
                    StreamReader sr = new StreamReader(ex.Response.GetResponseStream());
                    string responseStr = sr.ReadToEnd();
                    Logger.GetRoot().Error(string.Format("请求{0}发生异常.{1}", url, ex.Message + Environment.NewLine + responseStr));
                    return "";
                }
                else if (ex.Message == "基础连接已经关闭: 连接被意外关闭。")
                {
                    // On this connection-closed message the post is retried once as
                    // form-urlencoded with the 5000 ms timeout; the retry result is logged
                    // and returned.
                    string responseStr = PostHttp(url, body, "application/x-www-form-urlencoded", pwd);
                    Logger.GetRoot().Error(string.Format("请求{0}发生异常.重试结果:{1}", url, ex.Message + Environment.NewLine + responseStr));
                    return responseStr;
                }
                else
                {
                    Logger.GetRoot().Error(ex.Message);
                    return "";
                }
            }
            catch (Exception ex)
            {
                Logger.GetRoot().Error(ex.Message);
                return "";
            }
        }
        /// <summary>
        /// Returns the literal "None" when no password is available. Otherwise it returns "Basic "
        /// plus the Base64 of "user:password" in ASCII; for example, admin and 123 give "Basic
        /// YWRtaW46MTIz".
        /// </summary>
        private static string GetAuthorization(string username, string password)
        {
            if (password == null || password == "")
            {
                return "None";
            }
            string authInfo = String.Format("{0}:{1}", username, password);
            return "Basic " + Convert.ToBase64String(new ASCIIEncoding().GetBytes(authInfo));
        }
    }
}
