// Stand-in for the xsp4 web server (Debian's mono-xsp4 4.2 does not start on Mono 6.8): serves an ASP.NET site folder.
using System;
using System.Collections.Generic;
using System.IO;
using System.Net;
using System.Threading;
using System.Web;
using System.Web.Hosting;

namespace WebHost
{
    /// <summary>
    /// Serves a site folder over HTTP on 127.0.0.1 through ASP.NET's own hosting runtime (System.Web.Hosting: an
    /// application domain on the folder, requests handed to HttpRuntime), the runtime xsp4 hands its requests to.
    /// Used because Debian's mono-xsp4 4.2 does not start on Mono 6.8 (it needs Mono.Security's removed TLS types).
    /// The folder's bin/ must hold this assembly (the application domain loads the host from it; Program copies it there).
    /// A folder directly under the site with its own Web.config and bin/ is served as a sub-application at /folder.
    /// </summary>
    public sealed class SiteHost : IDisposable
    {
        readonly HttpListener listener = new HttpListener();
        readonly AppHost host;
        // sub-applications by virtual path ("/Park"): folders directly under the site holding their own Web.config
        // and bin/, each served in an application domain of its own, as IIS serves a folder made an application
        readonly Dictionary<string, AppHost> apps = new Dictionary<string, AppHost>(StringComparer.OrdinalIgnoreCase);
        readonly Thread loop;

        public string BaseUrl { get; }

        public SiteHost(string siteDir, string address, int port)
        {
            // the folder with a closing separator, so the application domain's BaseDirectory ends with one as under IIS
            host = (AppHost)ApplicationHost.CreateApplicationHost(typeof(AppHost), "/", siteDir.TrimEnd(Path.DirectorySeparatorChar) + Path.DirectorySeparatorChar);
            foreach (string dir in Directory.GetDirectories(siteDir))
            {
                if (!File.Exists(Path.Combine(dir, "Web.config")) || !Directory.Exists(Path.Combine(dir, "bin"))) continue;
                Program.CopyHost(dir);
                var app = (AppHost)ApplicationHost.CreateApplicationHost(typeof(AppHost), "/" + Path.GetFileName(dir), dir + Path.DirectorySeparatorChar);
                app.ParentRoot = siteDir;
                apps.Add("/" + Path.GetFileName(dir), app);
            }
            BaseUrl = "http://" + address + ":" + port + "/";
            listener.Prefixes.Add(BaseUrl);
            listener.Start();
            loop = new Thread(Serve) { IsBackground = true };
            loop.Start();
        }

        void Serve()
        {
            while (listener.IsListening)
            {
                HttpListenerContext ctx;
                try { ctx = listener.GetContext(); } catch (Exception) { return; }
                var req = new Exchange
                {
                    Method = ctx.Request.HttpMethod,
                    RawUrl = ctx.Request.RawUrl,
                    RemotePort = ctx.Request.RemoteEndPoint.Port,
                    LocalPort = ctx.Request.LocalEndPoint.Port,
                };
                foreach (string name in ctx.Request.Headers)
                    req.Headers.Add(new[] { name, ctx.Request.Headers[name] });
                using (var ms = new MemoryStream())
                {
                    ctx.Request.InputStream.CopyTo(ms);
                    req.Body = ms.ToArray();
                }
                AppHost target = host;
                foreach (var app in apps)
                    if (req.RawUrl.StartsWith(app.Key + "/", StringComparison.OrdinalIgnoreCase) || req.RawUrl.StartsWith(app.Key + "?", StringComparison.OrdinalIgnoreCase)
                        || string.Equals(req.RawUrl, app.Key, StringComparison.OrdinalIgnoreCase))
                        target = app.Value;
                // each request runs on a thread of its own: a page that ends its response (Response.End) aborts the thread it runs on
                Exchange resp = null;
                var worker = new Thread(() =>
                {
                    try { resp = target.Process(req); }
                    catch (Exception e) { if (resp == null) resp = new Exchange { Status = 500, Body = System.Text.Encoding.UTF8.GetBytes(e.ToString()) }; }
                });
                worker.Start();
                worker.Join();
                if (resp == null) resp = new Exchange { Status = 500 };
                ctx.Response.StatusCode = resp.Status;
                foreach (var h in resp.Headers)
                {
                    if (string.Equals(h[0], "Content-Length", StringComparison.OrdinalIgnoreCase)) continue;
                    if (string.Equals(h[0], "Content-Type", StringComparison.OrdinalIgnoreCase)) { ctx.Response.ContentType = h[1]; continue; }
                    if (string.Equals(h[0], "Location", StringComparison.OrdinalIgnoreCase)) { ctx.Response.RedirectLocation = h[1]; continue; }
                    // a value beyond Latin-1 (a file name in Content-Disposition) goes as its UTF-8 bytes, as IIS sends it
                    string value = h[1];
                    foreach (char c in value)
                        if (c > 0xFF) { value = System.Text.Encoding.GetEncoding(28591).GetString(System.Text.Encoding.UTF8.GetBytes(h[1])); break; }
                    try { ctx.Response.Headers.Add(h[0], value); } catch (ArgumentException) { }
                }
                ctx.Response.ContentLength64 = resp.Body.Length;
                ctx.Response.OutputStream.Write(resp.Body, 0, resp.Body.Length);
                ctx.Response.Close();
            }
        }

        public void Dispose()
        {
            listener.Close();
        }

        /// <summary>One request or response, carried between the test domain and the site's domain.</summary>
        [Serializable]
        public class Exchange
        {
            public string Method;
            public string RawUrl;
            public int RemotePort, LocalPort;
            public int Status = 200;
            public List<string[]> Headers = new List<string[]>();
            public byte[] Body = new byte[0];
        }

        /// <summary>Lives in the site's application domain and runs each request through HttpRuntime.</summary>
        public class AppHost : MarshalByRefObject
        {
            public override object InitializeLifetimeService() { return null; }

            /// <summary>For a sub-application: the parent site's folder, where its paths outside the application lie.</summary>
            public string ParentRoot { get; set; }

            public Exchange Process(Exchange req)
            {
                var wr = new WorkerRequest(req, ParentRoot);
                HttpRuntime.ProcessRequest(wr);
                wr.Done.WaitOne(30000);
                return wr.Response;
            }
        }

        class WorkerRequest : SimpleWorkerRequest
        {
            readonly Exchange req;
            readonly string path, query, filePath, pathInfo, parentRoot;
            readonly MemoryStream body = new MemoryStream();
            public readonly Exchange Response = new Exchange();
            public readonly ManualResetEvent Done = new ManualResetEvent(false);

            public WorkerRequest(Exchange req, string parentRoot) : base(Page(req.RawUrl), Query(req.RawUrl), TextWriter.Null)
            {
                this.req = req;
                this.parentRoot = parentRoot;
                int q = req.RawUrl.IndexOf('?');
                path = q < 0 ? req.RawUrl : req.RawUrl.Substring(0, q);
                query = q < 0 ? "" : req.RawUrl.Substring(q + 1);
                // /dir/page.ashx/extra: the file path ends at the first segment with an extension
                filePath = path;
                pathInfo = "";
                int slash = 0;
                while ((slash = path.IndexOf('/', slash + 1)) > 0)
                {
                    string head = path.Substring(0, slash);
                    if (head.Substring(head.LastIndexOf('/') + 1).Contains("."))
                    {
                        filePath = head;
                        pathInfo = path.Substring(slash);
                        break;
                    }
                }
                // a folder's default page, as xsp serves it: the first of its index files the folder holds
                string app = HttpRuntime.AppDomainAppVirtualPath.TrimEnd('/');
                if (path.EndsWith("/") && path.StartsWith(app + "/", StringComparison.OrdinalIgnoreCase))
                {
                    string dir = Path.Combine(HttpRuntime.AppDomainAppPath, path.Substring(app.Length + 1).Replace('/', Path.DirectorySeparatorChar));
                    foreach (string index in new[] { "index.aspx", "Default.aspx", "default.aspx", "index.html", "index.htm" })
                        if (File.Exists(Path.Combine(dir, index))) { filePath = path = path + index; break; }
                }
            }

            static string Page(string raw) { int q = raw.IndexOf('?'); return (q < 0 ? raw : raw.Substring(0, q)).TrimStart('/'); }
            static string Query(string raw) { int q = raw.IndexOf('?'); return q < 0 ? "" : raw.Substring(q + 1); }

            string Header(string name)
            {
                foreach (var h in req.Headers)
                    if (string.Equals(h[0], name, StringComparison.OrdinalIgnoreCase)) return h[1];
                return null;
            }

            public override string GetHttpVerbName() { return req.Method; }
            public override string GetUriPath() { return path; }
            public override string GetFilePath() { return filePath; }
            public override string GetPathInfo() { return pathInfo; }
            public override string GetQueryString() { return query; }
            public override string GetRawUrl() { return req.RawUrl; }
            public override string GetFilePathTranslated() { return MapPath(filePath); }
            public override string MapPath(string virtualPath)
            {
                // in a sub-application, a rooted path outside it ("/Lang/x.js") lies in the parent site
                string app = HttpRuntime.AppDomainAppVirtualPath;
                if (parentRoot != null && virtualPath != null && virtualPath.StartsWith("/")
                    && !virtualPath.Equals(app, StringComparison.OrdinalIgnoreCase) && !virtualPath.StartsWith(app + "/", StringComparison.OrdinalIgnoreCase))
                    return Path.Combine(parentRoot, virtualPath.TrimStart('/').Replace('/', Path.DirectorySeparatorChar));
                return base.MapPath(virtualPath);
            }
            public override string GetLocalAddress() { return "127.0.0.1"; }
            public override int GetLocalPort() { return req.LocalPort; }
            public override string GetRemoteAddress() { return "127.0.0.1"; }
            public override int GetRemotePort() { return req.RemotePort; }
            public override string GetKnownRequestHeader(int index) { return Header(GetKnownRequestHeaderName(index)); }
            public override string GetUnknownRequestHeader(string name) { return Header(name); }
            public override string[][] GetUnknownRequestHeaders()
            {
                var list = new List<string[]>();
                foreach (var h in req.Headers)
                    if (GetKnownRequestHeaderIndex(h[0]) < 0) list.Add(h);
                return list.ToArray();
            }
            public override byte[] GetPreloadedEntityBody() { return req.Body; }
            public override bool IsEntireEntityBodyIsPreloaded() { return true; }
            public override int ReadEntityBody(byte[] buffer, int size) { return 0; }

            public override void SendStatus(int statusCode, string statusDescription) { Response.Status = statusCode; }
            public override void SendKnownResponseHeader(int index, string value) { Response.Headers.Add(new[] { GetKnownResponseHeaderName(index), value }); }
            public override void SendUnknownResponseHeader(string name, string value) { Response.Headers.Add(new[] { name, value }); }
            public override void SendResponseFromMemory(byte[] data, int length) { body.Write(data, 0, length); }
            public override void SendResponseFromFile(string filename, long offset, long length)
            {
                using (var f = File.OpenRead(filename)) { f.Seek(offset, SeekOrigin.Begin); var b = new byte[length]; f.Read(b, 0, b.Length); body.Write(b, 0, b.Length); }
            }
            public override void FlushResponse(bool finalFlush) { }
            public override void EndOfRequest()
            {
                Response.Body = body.ToArray();
                Done.Set();
            }
        }
    }
}
