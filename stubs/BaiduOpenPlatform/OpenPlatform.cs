// Stand-in for Baidu's open platform, an outside server: the map's parking booking push (POST .../park/syncreserve, form fields
// partner_id and data, the order sealed with the partner's key; answers {"errono","erromsg"}), the OAuth code exchange
// (GET /oauth/2.0/token), the user info (GET /rest/2.0/passport/users/getInfo) and the authorize page that issues the codes
// (GET /oauth/2.0/authorize). It keeps the apps, partners, users, codes, tokens and pushed orders in memory and answers from them.
// The seal is this stand-in's own (see JavaProxy): the partner's real cipher is not known here.
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.IO;
using System.Net;
using System.Text;
using System.Text.RegularExpressions;
using System.Threading;
using System.Web;
using Newtonsoft.Json.Linq;

namespace BaiduOpenPlatform
{
    public sealed class OpenPlatform : IDisposable
    {
        readonly HttpListener listener = new HttpListener();
        readonly JavaProxy proxy;
        readonly ConcurrentDictionary<string, string[]> codes = new ConcurrentDictionary<string, string[]>();
        readonly ConcurrentDictionary<string, string> tokens = new ConcurrentDictionary<string, string>();
        int lastUserId;

        public string BaseUrl { get; }
        /// <summary>the registered apps: API key to secret key</summary>
        public ConcurrentDictionary<string, string> Apps { get; } = new ConcurrentDictionary<string, string>();
        /// <summary>the map partners: partner id to the key their data is sealed with</summary>
        public ConcurrentDictionary<string, string> Partners { get; } = new ConcurrentDictionary<string, string>();
        /// <summary>the platform's users by user name: userid, username, openid</summary>
        public ConcurrentDictionary<string, JObject> Users { get; } = new ConcurrentDictionary<string, JObject>();
        /// <summary>the booking orders pushed and read, each with the partner_id that pushed it</summary>
        public ConcurrentQueue<JObject> Bookings { get; } = new ConcurrentQueue<JObject>();

        /// <summary>Serves the platform at http://ADDRESS:PORT/ and, when proxyPort is not 0, the Java proxy at ADDRESS:proxyPort.</summary>
        public static OpenPlatform Start(string address, int port, int proxyPort)
        {
            return new OpenPlatform(address, port, proxyPort);
        }

        OpenPlatform(string address, int port, int proxyPort)
        {
            BaseUrl = "http://" + address + ":" + port + "/";
            listener.Prefixes.Add(BaseUrl);
            listener.Start();
            if (proxyPort != 0) proxy = new JavaProxy(address, proxyPort);
            new Thread(Serve) { IsBackground = true }.Start();
        }

        /// <summary>The user (made when new) grants the app access: a one-time code for the app and its redirect address.</summary>
        public string Authorize(string apiKey, string redirectUri, string userName)
        {
            JObject user = Users.GetOrAdd(userName, n =>
            {
                int id = Interlocked.Increment(ref lastUserId);
                return new JObject { ["userid"] = id, ["username"] = n, ["openid"] = "o" + Guid.NewGuid().ToString("N") };
            });
            string code = Guid.NewGuid().ToString("N");
            codes[code] = new[] { apiKey, redirectUri, userName };
            return code;
        }

        void Serve()
        {
            while (listener.IsListening)
            {
                HttpListenerContext ctx;
                try { ctx = listener.GetContext(); } catch (Exception) { return; }
                ThreadPool.QueueUserWorkItem(_ => Answer(ctx));
            }
        }

        void Answer(HttpListenerContext ctx)
        {
            try
            {
                string path = ctx.Request.Url.AbsolutePath;
                var query = HttpUtility.ParseQueryString(ctx.Request.Url.Query, Encoding.UTF8);
                JObject reply;
                if (path == "/oauth/2.0/authorize" && Apps.ContainsKey(query["client_id"] ?? "") && !string.IsNullOrEmpty(query["redirect_uri"]))
                {
                    string code = Authorize(query["client_id"], query["redirect_uri"], query["username"] ?? "user");
                    ctx.Response.Redirect(query["redirect_uri"] + (query["redirect_uri"].Contains("?") ? "&" : "?") + "code=" + code + "&state=" + HttpUtility.UrlEncode(query["state"]));
                    ctx.Response.Close();
                    return;
                }
                else if (path == "/oauth/2.0/token")
                    reply = Token(query);
                else if (path == "/rest/2.0/passport/users/getInfo")
                    reply = tokens.TryGetValue(query["access_token"] ?? "", out string userName) ? Users[userName]
                        : new JObject { ["error_code"] = "110", ["error_msg"] = "Access token invalid or no longer valid" };
                else if (path.EndsWith("/syncreserve") && ctx.Request.HttpMethod == "POST")
                    reply = Push(ReadForm(ctx.Request));
                else
                {
                    ctx.Response.StatusCode = 404;
                    ctx.Response.Close();
                    return;
                }
                byte[] body = Encoding.UTF8.GetBytes(reply.ToString(Newtonsoft.Json.Formatting.None));
                ctx.Response.ContentType = "application/json;charset=utf-8";
                ctx.Response.OutputStream.Write(body, 0, body.Length);
                ctx.Response.Close();
            }
            catch (Exception ex)
            {
                Console.Error.WriteLine(ex);
                try { ctx.Response.StatusCode = 500; ctx.Response.Close(); } catch (Exception) { }
            }
        }

        JObject Token(System.Collections.Specialized.NameValueCollection query)
        {
            // a code is good once, for the app it was issued to, with that app's secret and the same redirect address
            if (query["grant_type"] != "authorization_code" || !codes.TryRemove(query["code"] ?? "", out string[] grant))
                return new JObject { ["error"] = "invalid_grant", ["error_description"] = "Invalid authorization code: " + query["code"] };
            if (grant[0] != query["client_id"] || !Apps.TryGetValue(grant[0], out string secret) || secret != query["client_secret"])
                return new JObject { ["error"] = "invalid_client", ["error_description"] = "unknown client id or wrong client secret" };
            if (grant[1] != query["redirect_uri"])
                return new JObject { ["error"] = "redirect_uri_mismatch", ["error_description"] = "redirect uri mismatch" };
            string token = Guid.NewGuid().ToString("N");
            tokens[token] = grant[2];
            return new JObject { ["access_token"] = token, ["expires_in"] = 2592000, ["refresh_token"] = Guid.NewGuid().ToString("N"), ["scope"] = "basic" };
        }

        JObject Push(IDictionary<string, string> form)
        {
            string partnerId = form.TryGetValue("partner_id", out string p) ? p : "";
            if (!Partners.TryGetValue(partnerId, out string key))
                return new JObject { ["errono"] = 1, ["erromsg"] = "非法请求: 未知的partner_id", ["partner_id"] = 0 };
            JObject order;
            try { order = JObject.Parse(JavaProxy.Open(form.TryGetValue("data", out string d) ? d : "", key)); }
            catch (Exception) { return new JObject { ["errono"] = 1, ["erromsg"] = "非法请求: 数据无法解密", ["partner_id"] = partnerId }; }
            if (string.IsNullOrEmpty((string)order["park_id"]) || string.IsNullOrEmpty((string)order["park_orderid"]))
                return new JObject { ["errono"] = 1, ["erromsg"] = "缺少park_id或park_orderid", ["partner_id"] = partnerId };
            order["partner_id"] = partnerId;
            Bookings.Enqueue(order);
            return new JObject { ["errono"] = 0, ["erromsg"] = "", ["partner_id"] = partnerId, ["park_id"] = order["park_id"] };
        }

        /// <summary>The text fields of a multipart/form-data or url-encoded form.</summary>
        static IDictionary<string, string> ReadForm(HttpListenerRequest request)
        {
            string body;
            using (var reader = new StreamReader(request.InputStream, Encoding.UTF8))
                body = reader.ReadToEnd();
            var form = new Dictionary<string, string>();
            Match boundary = Regex.Match(request.ContentType ?? "", "boundary=\"?([^\";]+)");
            if (!boundary.Success)
            {
                var fields = HttpUtility.ParseQueryString(body, Encoding.UTF8);
                foreach (string name in fields) if (name != null) form[name] = fields[name];
                return form;
            }
            foreach (string part in body.Split(new[] { "--" + boundary.Groups[1].Value }, StringSplitOptions.None))
            {
                int head = part.IndexOf("\r\n\r\n", StringComparison.Ordinal);
                Match name = Regex.Match(head < 0 ? "" : part.Substring(0, head), "name=\"([^\"]*)\"");
                if (!name.Success) continue;
                string value = part.Substring(head + 4);
                form[name.Groups[1].Value] = value.EndsWith("\r\n") ? value.Substring(0, value.Length - 2) : value;
            }
            return form;
        }

        public void Dispose()
        {
            try { listener.Stop(); listener.Close(); } catch (ObjectDisposedException) { }
            proxy?.Dispose();
        }
    }
}
