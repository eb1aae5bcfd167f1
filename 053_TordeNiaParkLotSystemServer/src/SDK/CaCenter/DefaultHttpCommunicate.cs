/*
 * Posts a JSON body to a fixed URI and returns the response parsed as a JObject. The object
 * overload serializes without indentation and uses a default 5000 ms timeout. A new HttpClient is
 * created and disposed for each call.
 */
using Newtonsoft.Json.Linq;
using System;
using System.Net.Http;
using System.Net.Http.Headers;
using System.Text;
using System.Threading;

namespace TordeNia.ParkLotSystem.Server.SDK.CaCenter
{
    public class DefaultHttpCommunicate : ICommunicate
    {
        private string _uri;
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
            using (var client = new HttpClient())
            {
                client.DefaultRequestHeaders.CacheControl = new CacheControlHeaderValue() { NoCache = true };
                client.DefaultRequestHeaders.Accept.Add(new MediaTypeWithQualityHeaderValue("application/json"));

                var cts = new CancellationTokenSource();
                // The call blocks on the task for at most sendTimeout milliseconds; on timeout the
                // request is cancelled and an exception is thrown.
                var task = client.PostAsync(_uri, new StringContent(data, UTF8Encoding.UTF8, "application/json"), cts.Token);
                if (!task.Wait(sendTimeout))
                {
                    cts.Cancel();
                    throw new Exception(string.Format("远程主机在{0}毫秒内无响应,强制结束当前请求", sendTimeout));
                }

                var resp = task.Result;
                // The body is parsed whatever the HTTP status, and a body that is not a JSON
                // object makes JObject.Parse throw.
                var res = resp.Content.ReadAsStringAsync().Result;
                return JObject.Parse(res);
            }
        }

    }
}
