/*
 * Posts a JSON object as a UTF-8 request body to the URI given at construction and parses the
 * reply body as a JObject. The object overload serializes without indentation and forwards to the
 * string overload. That overload builds a new HttpClient for each call and blocks on the request
 * up to a timeout.
 */
using Newtonsoft.Json.Linq;
using System;
using System.Text;
using System.Threading;
using System.Net.Http;
using System.Net.Http.Headers;

namespace tordenia.os.Util.CaCenter
{
    public class DefaultHttpCommunicate : ICommunicate
    {
        private string _uri = null;
        public DefaultHttpCommunicate(string uri)
        {
            _uri = uri;
        }
        public JObject Send(JObject obj, int sendTimeout = 5000)
        {
            string sendData = obj.ToString(Newtonsoft.Json.Formatting.None);
            return Send(sendData, sendTimeout);
        }

        public JObject Send(string data, int sendTimeout)
        {
            using (HttpClient httpClient = new HttpClient())
            {
                httpClient.DefaultRequestHeaders.CacheControl = new CacheControlHeaderValue() { NoCache = true };
                httpClient.DefaultRequestHeaders.Accept.Add(new MediaTypeWithQualityHeaderValue("application/json"));
                CancellationTokenSource cancellationTokenSource = new CancellationTokenSource();
                var postResult = httpClient.PostAsync(_uri, new StringContent(data, Encoding.UTF8,
                   "application/json"), cancellationTokenSource.Token);
                // Wait blocks for at most sendTimeout milliseconds. If the post has not finished
                // by then, the token is cancelled and an exception is thrown, so with the default
                // of 5000 a reply arriving after five seconds is never read.
                if (!postResult.Wait(sendTimeout))
                {
                    cancellationTokenSource.Cancel();
                    throw new Exception(string.Format("远程主机在{0}毫秒内无响应,强制结束当前请求", sendTimeout));
                }
                var result =  postResult.Result;
                // The body is read and parsed whatever the status code, so a reply that is not a
                // JSON object makes JObject.Parse throw.
                string content = result.Content.ReadAsStringAsync().Result;
                return JObject.Parse(content);
            }
        }
    }
}
