// Replacement for Microsoft.AspNet.WebApi.SelfHost's HttpSelfHostServer (package not served): listens with HttpListener and hands each request to the served Web API HttpServer pipeline.
using System;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Http;
using System.Threading;
using System.Threading.Tasks;

namespace System.Web.Http.SelfHost
{
    public class HttpSelfHostServer : HttpServer
    {
        private readonly HttpSelfHostConfiguration _config;
        private HttpListener _listener;
        private HttpMessageInvoker _invoker;
        private SemaphoreSlim _slots;

        public HttpSelfHostServer(HttpSelfHostConfiguration configuration)
            : base(configuration)
        {
            _config = configuration;
        }

        public Task OpenAsync()
        {
            return Task.Run(() =>
            {
                // The prefix keeps the host name from BaseAddress, so only requests for that exact
                // host match, whereas the real server's default
                // HostNameComparisonMode.StrongWildcard answers any host name on the port.
                string prefix = _config.BaseAddress.GetLeftPart(UriPartial.Path);
                if (!prefix.EndsWith("/")) prefix += "/";
                _listener = new HttpListener();
                _listener.Prefixes.Add(prefix);
                _listener.Start();
                _invoker = new HttpMessageInvoker(this, false);
                _slots = new SemaphoreSlim(Math.Max(1, _config.MaxConcurrentRequests));
                var loop = new Thread(AcceptLoop) { IsBackground = true, Name = "HttpSelfHostServer" };
                loop.Start();
            });
        }

        public Task CloseAsync()
        {
            return Task.Run(() =>
            {
                var l = _listener;
                _listener = null;
                if (l != null) l.Close();
            });
        }

        private void AcceptLoop()
        {
            var listener = _listener;
            while (listener != null && listener.IsListening)
            {
                HttpListenerContext ctx;
                try
                {
                    ctx = listener.GetContext();
                }
                catch
                {
                    break;
                }
                _slots.Wait();
                Task.Run(() => ProcessAsync(ctx)).ContinueWith(t => _slots.Release());
            }
        }

        private async Task ProcessAsync(HttpListenerContext ctx)
        {
            var resp = ctx.Response;
            try
            {
                var req = ctx.Request;
                if (req.ContentLength64 > _config.MaxReceivedMessageSize)
                {
                    resp.StatusCode = 413;
                    return;
                }
                var request = new HttpRequestMessage(new HttpMethod(req.HttpMethod), req.Url);
                byte[] body;
                using (var ms = new MemoryStream())
                {
                    req.InputStream.CopyTo(ms);
                    body = ms.ToArray();
                }
                if (body.Length > _config.MaxReceivedMessageSize)
                {
                    resp.StatusCode = 413;
                    return;
                }
                request.Content = new ByteArrayContent(body);
                foreach (string name in req.Headers.AllKeys)
                {
                    string[] values = req.Headers.GetValues(name);
                    if (!request.Headers.TryAddWithoutValidation(name, values))
                        request.Content.Headers.TryAddWithoutValidation(name, values);
                }

                using (var response = await _invoker.SendAsync(request, CancellationToken.None))
                {
                    resp.StatusCode = (int)response.StatusCode;
                    foreach (var h in response.Headers)
                        resp.Headers[h.Key] = string.Join(",", h.Value);
                    byte[] outBody = new byte[0];
                    if (response.Content != null)
                    {
                        // TransferMode is never read: every response body is buffered whole before
                        // it is written, whereas the real server can stream responses when
                        // TransferMode is Streamed.
                        outBody = await response.Content.ReadAsByteArrayAsync();
                        foreach (var h in response.Content.Headers.Where(h => h.Key != "Content-Length"))
                        {
                            if (h.Key == "Content-Type") resp.ContentType = string.Join(",", h.Value);
                            else resp.Headers[h.Key] = string.Join(",", h.Value);
                        }
                    }
                    resp.ContentLength64 = outBody.Length;
                    resp.OutputStream.Write(outBody, 0, outBody.Length);
                }
            }
            catch
            {
                try { resp.StatusCode = 500; } catch { }
            }
            finally
            {
                try { resp.Close(); } catch { }
            }
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && _listener != null) CloseAsync().Wait();
            base.Dispose(disposing);
        }
    }
}
