/*
 * Sends requests to the pay v3 API with an Authorization value from WxSignature.GetAuthorization,
 * computed over the HTTP method, the URL path and the exact body. Send is the public path: it uses
 * HttpClient, blocks for up to a timeout given in milliseconds, and returns status, reason and
 * body in a BaseResponse. On 200 it also returns the Request-ID and Wechatpay-* headers needed to
 * verify the reply. The private Post uses HttpWebRequest with a timeout in seconds and turns every
 * failure except a thread abort into a WxPayException.
 */
using System;
using System.Linq;
using System.Net;
using System.Net.Http;
using System.Net.Http.Headers;
using System.Security.Cryptography.X509Certificates;
using System.Text;
using System.IO;
using System.Threading;
using System.Threading.Tasks;
using tordenia.Util;
using tordenia.WXServices.WXPay;


namespace tordenia.WXServices.WXPayV3
{
    public class HttpServiceV3 : DelegatingHandler
    {
        /// <summary>
        /// Accepts a server certificate only when SSL validation reported no errors.
        /// </summary>
        public static bool CheckValidationResult(object sender, X509Certificate certificate, X509Chain chain, System.Net.Security.SslPolicyErrors errors)
        {
            return errors == System.Net.Security.SslPolicyErrors.None;
        }

        private static string Post(string url, string postData, int timeout)
        {
            GC.Collect();
            string result = "";

            HttpWebRequest req = null;
            HttpWebResponse rsp = null;
            System.IO.Stream reqStream = null;
            try
            {
                // 设置连接个数
                System.Net.ServicePointManager.DefaultConnectionLimit = 2000;

                // ServicePointManager settings are process-wide, so the callback,
                // Expect100Continue and the TLS 1.2 choice made here affect every later request in
                // the application.
                if (url.StartsWith("https", StringComparison.OrdinalIgnoreCase))
                {
                    System.Net.ServicePointManager.ServerCertificateValidationCallback = new System.Net.Security.RemoteCertificateValidationCallback(CheckValidationResult);
                    req = WebRequest.Create(url) as HttpWebRequest;
                    System.Net.ServicePointManager.Expect100Continue = false;
                    System.Net.ServicePointManager.SecurityProtocol = System.Net.SecurityProtocolType.Tls12;
                    req.ProtocolVersion = HttpVersion.Version10;
                }
                else
                {
                    req = WebRequest.Create(url) as HttpWebRequest;
                }

                req.Method = "POST";
                // The timeout argument is in seconds; 10 becomes 10000 ms.
                req.Timeout = timeout * 1000;
                req.AllowAutoRedirect = true;
                // The signature covers method, path without query string and the body text, so
                // postData must be sent unchanged. The value here is the whole header, whereas
                // Send prefixes it with the scheme name.
                string Authorization = WxSignature.GetAuthorization(req.Method, req.Address.AbsolutePath.ToString(), postData);
                req.Headers.Add("Authorization", Authorization);

                req.ContentType = "application/json";
                req.Accept = "application/json";

                byte[] postBuffer = System.Text.Encoding.UTF8.GetBytes(postData);

                // ContentLength counts UTF-8 bytes, not characters; for example, two Chinese
                // characters occupy 6 bytes.
                req.ContentLength = postBuffer.Length;

                reqStream = req.GetRequestStream();
                reqStream.Write(postBuffer, 0, postBuffer.Length);
                reqStream.Close();

                // GetResponse throws WebException for non-success statuses, so reaching the read
                // below means the server accepted the call.
                rsp = (HttpWebResponse)req.GetResponse();
                if (rsp != null)
                {
                    System.IO.StreamReader stream = new System.IO.StreamReader(rsp.GetResponseStream(), Encoding.UTF8);

                    result = stream.ReadToEnd().Trim();

                    stream.Close();
                }
            }
            catch (ThreadAbortException ex)
            {
                // A thread abort is logged and cancelled with ResetAbort, and the method then
                // returns the empty result instead of throwing.
                Logger.GetRoot().Error("Thread - caught ThreadAbortException - resetting.");
                Logger.GetRoot().Error(string.Format("Exception message: {0}", ex.Message));
                Thread.ResetAbort();
            }
            catch (WebException ex)
            {
                Logger.GetRoot().Error(ex.ToString());
                // For protocol errors the status code and description are logged; every
                // WebException is then rethrown as a WxPayException carrying the full exception
                // text.
                if (ex.Status == WebExceptionStatus.ProtocolError)
                {
                    HttpWebResponse webRes = (HttpWebResponse)ex.Response;
                    Logger.GetRoot().Error("StatusCode : " + webRes.StatusCode);
                    Logger.GetRoot().Error("StatusDescription : " + webRes.StatusDescription);
                }

                throw new WxPayException(ex.ToString());
            }
            catch (Exception ex)
            {
                Logger.GetRoot().Error("HttpService", ex);
                throw new WxPayException(ex.ToString());
            }
            finally
            {
                // Runs on every outcome, closing the response and aborting the request so the
                // connection is released.
                if (rsp != null)
                {
                    rsp.Close();
                }

                if (req != null)
                {
                    req.Abort();
                }
            }

            return result;
        }

        /// <summary>
        /// postType must be exactly "POST" to send data as a JSON body; any other value issues a
        /// GET without a body. sendTimeout is in milliseconds.
        /// </summary>
        public static BaseResponse Send(string postType, string url, string data, int sendTimeout, string signUrl = "")
        {
            using (HttpClient client = new HttpClient())
            {
                BaseResponse bReq = new BaseResponse();

                //不使用缓存控制
                System.Net.Http.Headers.CacheControlHeaderValue cacheValue = new System.Net.Http.Headers.CacheControlHeaderValue();

                cacheValue.NoCache = true;

                client.BaseAddress = new Uri(url);

                client.DefaultRequestHeaders.CacheControl = cacheValue;//禁用缓存
                client.DefaultRequestHeaders.Accept.Add(new MediaTypeWithQualityHeaderValue("application/json"));
                client.DefaultRequestHeaders.Add("User-Agent", "tordenia");//添加user-agent标识

                // The signed path defaults to the URL's AbsolutePath, which drops the query, so
                // /v3/x?a=1 is signed as /v3/x. Pass signUrl when the query or a different path
                // must be signed.
                string singUrlPath = string.IsNullOrEmpty(signUrl) ? client.BaseAddress.AbsolutePath.ToString() : signUrl;

                //取得认证头信息
                string authorization = WxSignature.GetAuthorization(postType, singUrlPath, data);

                // The header becomes the scheme name followed by the signature token.
                client.DefaultRequestHeaders.Authorization = new AuthenticationHeaderValue("WECHATPAY2-SHA256-RSA2048", authorization);

                CancellationTokenSource cts = new CancellationTokenSource();

                //统一下单
                Task<HttpResponseMessage> task = null;

                if ("POST".Equals(postType))
                {
                    task = client.PostAsync(url, new StringContent(data, Encoding.UTF8, "application/json"), cts.Token);
                }
                else
                {
                    task = client.GetAsync(url, cts.Token);
                }

                // Wait blocks the caller. On timeout the token is cancelled and a plain Exception
                // is thrown. A failed send surfaces as an AggregateException from Wait or Result.
                if (!task.Wait(sendTimeout))
                {
                    cts.Cancel();
                    throw new Exception($"远程主机在{sendTimeout}毫秒内无响应,强制结束当前请求");
                }

                HttpResponseMessage restult = task.Result;

                // code holds the enum name, such as "OK" or "BadRequest", not the number. Non-200
                // replies still return normally, with the error body in Data.
                bReq.code = task.Result.StatusCode.ToString();
                bReq.message = task.Result.ReasonPhrase;
                bReq.Data = restult.Content.ReadAsStringAsync().Result;

                Logger.GetRoot().Info(string.Format("请求结果: {0}，请求返回数据:{1}", task.Result.StatusCode == HttpStatusCode.OK ? "成功" : "失败", bReq.Data));

                // Headers are read only for 200; GetValues throws if any of these headers is
                // missing, and other success codes such as 204 skip this block.
                if (task.Result.StatusCode == HttpStatusCode.OK)
                {
                    var requestIds = task.Result.Headers.GetValues("Request-ID");
                    bReq.RequestID = requestIds.ToArray()[0];

                    var wechatNonce = task.Result.Headers.GetValues("Wechatpay-Nonce");
                    bReq.Nonce = wechatNonce.ToArray()[0];

                    var wechatTimestamp = task.Result.Headers.GetValues("Wechatpay-Timestamp");
                    bReq.Timestamp = wechatTimestamp.ToArray()[0];

                    var wechatSerial = task.Result.Headers.GetValues("Wechatpay-Serial");
                    bReq.Serial = wechatSerial.ToArray()[0];

                    var wechatSignature = task.Result.Headers.GetValues("Wechatpay-Signature");
                    bReq.Signature = wechatSignature.ToArray()[0];
                }

                return bReq;
            }
        }
    }
}
