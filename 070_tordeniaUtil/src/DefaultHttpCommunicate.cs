/*
 * Sends JSON to a fixed URI as an HTTP POST and parses the reply body as a JSON object. The
 * JObject overload serializes it without indentation and hands off to the string overload. That
 * overload creates a new HttpClient on each call, asks for JSON with no caching, and blocks until
 * the reply arrives or the timeout runs out.
 */
using Newtonsoft.Json.Linq;
using System;
using System.Net.Http;
using System.Net.Http.Headers;
using System.Text;
using System.Threading;
using System.Threading.Tasks;

namespace tordenia.Util
{
    public class DefaultHttpCommunicate : ICommunicate
    {
        private string _uri;

        public DefaultHttpCommunicate(string uri)
        {
            _uri = uri;
        }

        #region ICommunicate Members

        public JObject Send(JObject obj, int sendTimeout = 5000)
        {
            return this.Send(obj.ToString(Newtonsoft.Json.Formatting.None), sendTimeout);
        }

        public JObject Send(string data,int sendTimeout)
        {

            using (HttpClient client = new HttpClient())
            {

                CacheControlHeaderValue ccv = new CacheControlHeaderValue();
                ccv.NoCache = true;
                client.DefaultRequestHeaders.CacheControl = ccv;
                client.DefaultRequestHeaders.Accept.Add(new MediaTypeWithQualityHeaderValue("application/json"));

                CancellationTokenSource cts = new CancellationTokenSource();

                Task<HttpResponseMessage> tsk = client.PostAsync(this._uri, new StringContent(data, Encoding.UTF8, "application/json"),cts.Token);

                // Wait returns false if the POST has not finished within sendTimeout milliseconds;
                // the token is then cancelled and an exception thrown, so with the 5000 default
                // any reply slower than five seconds is abandoned.
                if (!tsk.Wait(sendTimeout))
                {
                    cts.Cancel();
                    throw new Exception(string.Format("远程主机在{0}毫秒内无响应,强制结束当前请求", sendTimeout));
                }


                HttpResponseMessage response = tsk.Result;

                string strContentValue = response.Content.ReadAsStringAsync().Result;

                // JObject.Parse throws if the body is not a JSON object, whatever the response
                // status.
                return JObject.Parse(strContentValue);
            }
        }

        #endregion
    }
}
