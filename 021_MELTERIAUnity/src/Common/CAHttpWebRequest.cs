/*
 * Base for HTTP request wrappers whose subclasses issue a request, then set HasResponse and
 * Response when it completes, while a caller blocks on Wait. Wait polls those properties every 100
 * ms until a response arrives, the timeout runs out or Cancel has set _cancelled. Cancel also
 * aborts the stored Request. CheckValidationResult has the certificate validation callback
 * signature, so it can be wired into HTTPS requests.
 */
using System.Text;
using System.Net;
using System.Security.Cryptography.X509Certificates;
using System.Net.Security;
using System.Threading;

namespace MELTERIA.Unity.Common
{
    public abstract class CAHttpWebRequest
    {
        protected bool _cancelled = false;


        protected bool HasResponse { get; set; }
        protected HttpWebResponse Response { get; set; }
        protected HttpWebRequest Request { get; set; }
        protected WebException webExcettion { get; set; }

        public abstract HttpWebResponse GetResponse(string posturl, string postData, int timeout = 0, string contentType = "application/x-www-form-urlencoded", string userAgent = null, CookieCollection cookies = null, WebHeaderCollection headers = null, System.Text.Encoding encoding = null);
        public abstract HttpWebResponse GetResponse(string url, int timeout = 0, string userAgent = null, CookieCollection cookies = null, WebHeaderCollection headers = null, System.Text.Encoding encoding = null);


        /// <summary>
        /// 等待
        /// </summary>
        /// <param name="timeout"></param>
        /// <returns></returns>
        protected bool Wait(int timeout = 10000)
        {
            // A zero timeout means the 10000 ms default; a negative one skips the loop and returns
            // HasResponse at once.
            if (timeout == 0)
            {
                timeout = 10000;
            }
            int elapsed = 0;
            //等待最大10秒，判断是否请求成功
            while (!HasResponse && elapsed < timeout && !_cancelled)
            {
                // Polling granularity is 100 ms, so the wait rounds up: a timeout of 250 runs
                // three sleeps and returns after about 300 ms.
                Thread.Sleep(100);
                elapsed += 100;
            }
            return HasResponse;
        }

        /// <summary>
        /// 终止
        /// </summary>
        protected void Cancel()
        {
            // The flag is set before Abort, so a concurrent Wait stops polling even if Abort
            // throws, which the empty catch swallows.
            _cancelled = true;
            if (Request != null)
            {
                try
                {
                    Request.Abort();
                }
                catch
                {
                }
            }
        }

        /// <summary>
        /// 验证
        /// </summary>
        /// <returns></returns>
        protected bool CheckValidationResult(object sender, X509Certificate certificate, X509Chain chain, SslPolicyErrors errors)
        {
            // Accepts the server certificate only when the TLS handshake reported no policy error
            // of any kind.
            return errors == SslPolicyErrors.None;
        }

    }
}
