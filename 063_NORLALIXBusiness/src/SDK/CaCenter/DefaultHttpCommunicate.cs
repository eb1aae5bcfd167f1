/*
 * Posts a JSON body to one fixed URI and returns the response body parsed as a JSON object. The
 * caller is blocked until the reply arrives or the timeout expires. The JObject overload
 * serializes compactly and hands off to the string overload.
 */
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using System;
using System.Net.Http;
using System.Net.Http.Headers;
using System.Text;

namespace NORLALIX.Business.SDK.CaCenter
{
    /// <summary>
    ///  默认Http通信对象
    /// </summary>
    public class DefaultHttpCommunicate: ICommunicate
    {
        private string _uri;
        /// <summary>
        /// 构造
        /// </summary>
        /// <param name="uri"></param>
        public DefaultHttpCommunicate(string uri)
        {
            this._uri = uri;
        }

        public JObject Send(JObject obj, int sendTimeout = 5000)
        {
            return Send(((JToken)obj).ToString(Formatting.None), sendTimeout);
        }

        public JObject Send(string data, int sendTimeout)
        {
            // A new HttpClient is built and disposed on each call, with a no-cache header and JSON
            // as the accepted type.
            using (var httpClient = new HttpClient())
            {
                CacheControlHeaderValue cache = new CacheControlHeaderValue();
                cache.NoCache = true;

                httpClient.DefaultRequestHeaders.CacheControl = cache;
                httpClient.DefaultRequestHeaders.Accept.Add(new MediaTypeWithQualityHeaderValue("application/json"));
                var cts = new System.Threading.CancellationTokenSource();
                var httpResponseMessageTask = httpClient.PostAsync(this._uri, new StringContent(data, System.Text.Encoding.UTF8, "application/json"), cts.Token);
                // The timeout is in milliseconds. When it expires, the request is cancelled and an
                // exception stating the timeout is thrown.
                if (!httpResponseMessageTask.Wait(sendTimeout))
                {
                    cts.Cancel();
                    throw new Exception(string.Format("远程主机在{0}毫秒内无响应,强制结束当前请求", sendTimeout));
                }
                var response = httpResponseMessageTask.Result;
                // The body is parsed whatever the HTTP status code, so a reply that is not a JSON
                // object makes JObject.Parse throw.
                var json = response.Content.ReadAsStringAsync().Result;

                return JObject.Parse(json);
            }
        }
    }
}
