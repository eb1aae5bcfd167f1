/*
 * Posts a JSON string to one fixed URI, using a new HttpClient for each call. It blocks until the
 * response arrives or the timeout passes, then parses the body into a JObject. The JObject
 * overload serializes without indentation and forwards to the string overload, which does the
 * work.
 */
namespace TordeNia.Touch.Common
{
    using TordeNia.Common.Log;
    using TordeNia.Touch.Services;
    using Newtonsoft.Json;
    using Newtonsoft.Json.Linq;
    using System;
    using System.Net.Http;
    using System.Net.Http.Headers;
    using System.Text;
    using System.Threading;
    using System.Threading.Tasks;

    public class DefaultHttpCommunicate : ICommunicate
    {
        private static ILog log = new ServiceFactory().CreateLog();

        private string _uri;

        public DefaultHttpCommunicate(string uri)
        {
            _uri = uri;
        }

        /// <summary>
        /// 发送数据到外部服务端，默认10秒超时
        /// </summary>
        /// <param name="obj">要发送的数据</param>
        /// <returns>外部服务端返回的数据</returns>
        public JObject Send(JObject obj, int sendTimeout = 10 * 1000)
        {
            return Send(obj.ToString(Formatting.None), sendTimeout);
        }

        public JObject Send(string data, int sendTimeout)
        {
            using (HttpClient httpClient = new HttpClient())
            {
                var cacheControl = new CacheControlHeaderValue();
                cacheControl.NoCache = true;
                httpClient.DefaultRequestHeaders.CacheControl = cacheControl;
                httpClient.DefaultRequestHeaders.Accept.Add(new MediaTypeWithQualityHeaderValue("application/json"));
                
                var cts = new CancellationTokenSource();
                Task<HttpResponseMessage> task = httpClient.PostAsync(_uri, new StringContent(data, Encoding.UTF8, "application/json"), cts.Token);
                // Wait returns false on timeout; the pending request is then cancelled and an
                // exception thrown. A POST that fails instead makes Wait throw an
                // AggregateException.
                bool taskSuccess = task.Wait(sendTimeout);
                if (!taskSuccess)
                {
                    Log(string.Format("远程主机在{0}毫秒内无响应,强制结束当前请求",sendTimeout));
                    cts.Cancel();
                    throw new Exception(string.Format("远程主机在{0}毫秒内无响应,强制结束当前请求", sendTimeout));
                }
                // The status code is never checked: any body is parsed, and JObject.Parse throws
                // if the body is not a JSON object.
                HttpResponseMessage response = task.Result;
                var result = response.Content.ReadAsStringAsync().Result;
                return JObject.Parse(result);
            }
        }

        /// <summary>
        /// Same timestamp-then-message format as CaCenterUtil.Log, written to this class's own
        /// static log.
        /// </summary>
        private static void Log(string arg)
        {
            string log_str = string.Format("{1}{0}\r\n", arg, DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss.fff"));
            log.Write(log_str);
        }
    }

}
