/*
 * Posts JSON to one fixed URI over HTTP and returns the reply body parsed as a JSON object,
 * blocking the caller until the reply arrives or a timeout expires. The JObject overload
 * serializes compactly and hands off to the string overload, which does the actual request.
 */
using System;
using Newtonsoft.Json.Linq;
using System.Net.Http;
using System.Net.Http.Headers;
using System.Threading;
using System.Threading.Tasks;

namespace ALROREN.Monitor.CaCenter
{
    public class DefaultHttpCommunicate : ICommunicate
    {
        /// <summary>
        /// Set once by the constructor; every call posts to this same address.
        /// </summary>
        string _uri;
        public DefaultHttpCommunicate(string uri)
        {
            _uri = uri;
        }

        public JObject Send(JObject obj, int sendTimeout = 5000)
        {
            return Send(obj.ToString(Newtonsoft.Json.Formatting.None), sendTimeout);
        }

        public JObject Send(string data, int sendTimeout)
        {
            // A new client is created and disposed on each call, so no headers or connections
            // carry over between sends.
            using (var client = new HttpClient())
            {
                client.DefaultRequestHeaders.CacheControl = new CacheControlHeaderValue { NoCache = true };
                client.DefaultRequestHeaders.Accept.Add(new MediaTypeWithQualityHeaderValue("application/json"));
                CancellationTokenSource cts = new CancellationTokenSource();
                Task<HttpResponseMessage> task = client.PostAsync(_uri,
                    new StringContent(data, System.Text.Encoding.UTF8, "application/json"), cts.Token);
                // Wait returns false once sendTimeout milliseconds pass. The token is then
                // cancelled and an exception is thrown. For example, with the default 5000 a
                // silent host fails after about five seconds.
                if (!task.Wait(sendTimeout))
                {
                    cts.Cancel();
                    throw new Exception(string.Format("远程主机在{0}毫秒内无响应,强制结束当前请求", sendTimeout));
                }
                var response = task.Result;
                var resultData = response.Content.ReadAsStringAsync().Result;
                // The status code is not examined; whatever body comes back is parsed, and a body
                // that is not a JSON object makes Parse throw.
                return JObject.Parse(resultData);
            }
        }
    }
}
