/*
 * Brings the CATone site up once for the "Site" collection and checks it from outside over HTTP
 * and TCP. SiteFixture finds the repository root, starts ConsoleServices for each CATone service
 * named in Web.config and seeds its one park before the site starts. It then rewrites the config
 * (signing key, TCP port, site secret, console address, park-client key pair) and serves a linked
 * copy of the site folder on loopback. SiteTests build requests through Get, Post, BrowserGet or
 * RedirectOf and check the markup, redirects, console records or files the site writes into the
 * copy's root. SubjectPublicKeyInfo, Unsigned and Der build the DER public key that the signed
 * Alipay notice is checked against.
 */
using System;
using System.IO;
using System.Linq;
using System.Net;
using System.Text.RegularExpressions;
using Tests.Shared;
using Xunit;

namespace Web.Tests
{
    /// <summary>
    /// The CATone web site (033's folder: its bin/, Web.config and page markup) served over HTTP on a free loopback port.
    /// </summary>
    public sealed class SiteFixture : IDisposable
    {
        /// <summary>
        /// Site is the served copy. Root is its folder, where the site writes pictures and logs.
        /// </summary>
        public WebSite Site { get; }
        public string Root => Site.Root;
        /// <summary>
        /// This becomes app.pk in the config. JSON packets sent to the site must be signed with it,
        /// as DeviceTokenPacket does.
        /// </summary>
        public const string AppKey = "test-app-key";
        /// <summary>the site's own secret: the login cookies it gives are sealed with it</summary>
        public const string AppSecret = "test-site-secret";
        /// <summary>the park clients' key pair for CatClientService (the shipped one is empty)</summary>
        public const string ParkClientAppID = "test-park-client", ParkClientAppSecret = "test-park-secret";
        /// <summary>the console's administrator who manages the one park</summary>
        public const int AdminID = 501;
        /// <summary>
        /// The port is chosen here and written into config.server.port, so the site's TCP server
        /// listens where the tests connect.
        /// </summary>
        public int TcpPort { get; }

        public SiteFixture()
        {
            // The loop climbs one folder at a time until it finds Directory.Build.props. If it
            // never does, GetDirectoryName finally returns null and Path.Combine throws
            // ArgumentNullException.
            string repo = AppDomain.CurrentDomain.BaseDirectory;
            while (!File.Exists(Path.Combine(repo, "Directory.Build.props")))
                repo = Path.GetDirectoryName(repo.TrimEnd(Path.DirectorySeparatorChar));
            string site = Path.Combine(repo, "033_tordeniaCAToneWeb");
            // a copy of the site folder (links), so the pictures the site writes stay out of the tree
            var free = new System.Net.Sockets.TcpListener(IPAddress.Loopback, 0);
            // Port 0 gets a free port from the OS. It is released at once so the site can bind it.
            free.Start();
            TcpPort = ((IPEndPoint)free.LocalEndpoint).Port;
            free.Stop();
            // the apps' signing key is set for the tests (the shipped one is empty), the park clients' TCP server on a free port,
            // the console's CATone services at the test's own
            string config = File.ReadAllText(Path.Combine(site, "Web.config"));
            // Each distinct name after the console's fixed prefix becomes a service to host. For
            // example, a URL ending tordenia.os.CATone.Foo.svc yields "Foo.svc", because dots
            // count as part of the name.
            Console = new ConsoleServices(Regex.Matches(config, "http://127\\.0\\.0\\.1:9000/tordenia\\.os\\.CATone\\.([\\w.]+)").Cast<Match>().Select(m => m.Groups[1].Value).Distinct());
            // the console's one park, set before the site starts: the site keeps the first area list it reads
            Console.Area = new tordenia.CATone.WSModel.AreaParamsModel
            {
                AreaID = 7, AreaNo = "P7", UserID = AdminID, CouponDay = 3, AppKey = "k7", AppSecret = "s7", ScanQRCodeUrl = "http://127.0.0.1/pay?p=7",
                PaymentConfigs = new[] { new tordenia.CATone.WSModel.PaymentConfigModel { AreaID = 7, PaySystem = tordenia.CATone.WSModel.PayType.AliPay, PayAt = tordenia.CATone.WSModel.PayAtType.CATone, SignType = 1, IsEnabled = true } },
                BaiduConfig = new tordenia.CATone.WSModel.BaiduConfigModel { AreaID = 7, BaiduAppKey = "bd-app-7", BaiduAppSecret = "bd-secret-7", BaiduPartnerID = "1886", BaiduPartnerSecret = "bd-partner-key" },
            };
            // The block from the app.pk entry up to, but not including, server.tcp.enabled is cut
            // out. If either key is missing, IndexOf gives -1 and Substring throws
            // ArgumentOutOfRangeException.
            string from = config.Substring(config.IndexOf("<add key=\"app.pk\""));
            from = from.Substring(0, from.IndexOf("<add key=\"server.tcp.enabled\""));
            // Three entries replace that block, so any other settings inside it drop out. The
            // console prefix is swapped for Console.BaseUrl. The park-client keys change only if
            // they appear with exactly an empty value.
            string to = config.Replace(from, "<add key=\"app.pk\" value=\"" + AppKey + "\" /><add key=\"config.server.port\" value=\"" + TcpPort + "\" />"
                + "<add key=\"system.appSecret\" value=\"" + AppSecret + "\" />")
                .Replace("http://127.0.0.1:9000/tordenia.os.CATone.", Console.BaseUrl)
                .Replace("<add key=\"cat.AppID\" value=\"\" />", "<add key=\"cat.AppID\" value=\"" + ParkClientAppID + "\" />")
                .Replace("<add key=\"cat.AppSecret\" value=\"\" />", "<add key=\"cat.AppSecret\" value=\"" + ParkClientAppSecret + "\" />");
            // every entry of the site folder but its build folders, sources, settings and the pictures it writes
            var entries = Directory.GetFileSystemEntries(site).Select(Path.GetFileName)
                .Where(n => n != "bin" && n != "obj" && n != "src" && n != "images" && n != "log" && n != "Web.config" && !n.EndsWith(".csproj")).ToArray();
            // LinkedCopy gets the original config text and its rewritten form together with the
            // entries to link.
            Site = WebSite.LinkedCopy(site, entries, config, to);
            // images and log were kept out of the linked entries, so the copy gets real folders
            // that the site can write into.
            Directory.CreateDirectory(Path.Combine(Root, "images", "verificationCode"));
            Directory.CreateDirectory(Path.Combine(Root, "log"));
        }

        /// <summary>
        /// Console is set before Site is created, so the site's first area read already sees the
        /// seeded park.
        /// </summary>
        public ConsoleServices Console { get; }

        public void Dispose()
        {
            // The site stops before the console services it calls are disposed.
            Site.Dispose();
            Console.Dispose();
        }
    }

    /// <summary>
    /// xUnit gives every class marked Collection("Site") the same SiteFixture and does not run
    /// those classes in parallel with each other.
    /// </summary>
    [CollectionDefinition("Site")]
    public class SiteCollection : ICollectionFixture<SiteFixture> { }

    [Collection("Site")]
    public class SiteTests
    {
        readonly SiteFixture site;
        public SiteTests(SiteFixture fixture) { site = fixture; }

        /// <summary>
        /// The leading slash is trimmed because BaseUrl already ends in one. A shared cookie jar
        /// keeps the ASP.NET session across calls. A 4xx or 5xx status throws before the OK check.
        /// </summary>
        string Get(string path, CookieContainer cookies)
        {
            var req = (HttpWebRequest)WebRequest.Create(site.Site.BaseUrl + path.TrimStart('/'));
            req.CookieContainer = cookies;
            req.Timeout = 120000;
            using (var resp = (HttpWebResponse)req.GetResponse())
            using (var reader = new StreamReader(resp.GetResponseStream()))
            {
                Assert.Equal(HttpStatusCode.OK, resp.StatusCode);
                return reader.ReadToEnd();
            }
        }

        static string CodePicture(string page)
        {
            // Any path may come before images/. Only the part from images/verificationCode/ to
            // .jpg is captured, for example "images/verificationCode/abc.jpg", and it is used
            // relative to Root.
            Match m = Regex.Match(page, "id=\"ucLogin_imgLoginVerificationCodeImage\" src=\"[^\"]*/(images/verificationCode/[^\"]+\\.jpg)\"");
            Assert.True(m.Success, page);
            return m.Groups[1].Value;
        }

        [Fact]
        public void SiteStartOpensTheParkClientsTcpServerAndItsFolders()
        {
            // The first request starts the application, and that start is what opens the TCP
            // server and creates the folders checked below.
            Get("Login.aspx", new CookieContainer());

            using (var client = new System.Net.Sockets.TcpClient())
            {
                // Connect throws if nothing listens on the fixture's port, so a successful connect
                // shows the server is up.
                client.Connect(IPAddress.Loopback, site.TcpPort);
                Assert.True(client.Connected);
            }
            Assert.True(Directory.Exists(Path.Combine(site.Root, "Reports")));
            Assert.True(Directory.Exists(Path.Combine(site.Root, "WxCerts")));
        }

        [Fact]
        public void CarOwnerLoginPageShowsItsVerificationCodePicture()
        {
            var cookies = new CookieContainer();
            string page = Get("Login.aspx", cookies);

            Assert.Contains("id=\"txtLoginMobile\"", page);
            string picture = CodePicture(page);
            // the code is drawn into the site's folder and served from there
            Assert.True(File.Exists(Path.Combine(site.Root, picture)));
            // The picture is fetched with the same cookies, that is, in the same session that drew
            // it.
            var req = (HttpWebRequest)WebRequest.Create(site.Site.BaseUrl + picture);
            req.CookieContainer = cookies;
            using (var resp = (HttpWebResponse)req.GetResponse())
                Assert.Equal(HttpStatusCode.OK, resp.StatusCode);
        }

        /// <summary>
        /// Without a content type the body goes out bare, which suits the JSON and XML notices
        /// below.
        /// </summary>
        string Post(string path, string body, string contentType = null)
        {
            var req = (HttpWebRequest)WebRequest.Create(site.Site.BaseUrl + path.TrimStart('/'));
            req.Method = "POST";
            if (contentType != null) req.ContentType = contentType;
            req.Timeout = 120000;
            byte[] data = System.Text.Encoding.UTF8.GetBytes(body);
            using (var s = req.GetRequestStream())
                s.Write(data, 0, data.Length);
            using (var resp = (HttpWebResponse)req.GetResponse())
            using (var reader = new StreamReader(resp.GetResponseStream()))
                return reader.ReadToEnd();
        }

        /// <summary>
        /// Every field is fixed, so the packet differs only in its signature. Signs computes the
        /// signature over the packet with the given key, and the site checks it against AppKey.
        /// </summary>
        static string DeviceTokenPacket(string key)
        {
            var packet = new tordenia.os.Util.CaCenter.ReqJsonPacket { From = "UT", BranchNo = "1001", Nonce = "84", Timestamp = "2026-12-13 10:00:00" };
            packet.Data = new Newtonsoft.Json.Linq.JObject { ["deviceSN"] = "1", ["deviceToken"] = "T1" };
            packet.Signs(key);
            return packet.ToJObject().ToString();
        }

        [Fact]
        public void JsonApiPageRefusesARequestSignedWithAnotherKey()
        {
            string res = Post("HttpServices/Notification.aspx?method=SaveAppleDeviceToken", DeviceTokenPacket("other-key"));

            // Spaces are stripped so the check holds whatever way the JSON is formatted.
            Assert.Contains("\"ErrCode\":1", res.Replace(" ", ""));
            Assert.Contains("请求包签名错误", res);
        }

        [Fact]
        public void JsonApiPageAnswersASignedRequestForAMethodItLacks()
        {
            // signed right, so the page goes on to look the method up
            string res = Post("HttpServices/Notification.aspx?method=DeleteAppleDeviceToken", DeviceTokenPacket(SiteFixture.AppKey));

            Assert.Contains("\"ErrCode\":1", res.Replace(" ", ""));
            Assert.Contains("method is null", res);
        }

        [Fact]
        public void ApiProxyRefusesARequestWithoutBodyOrMethod()
        {
            // An empty body and a missing method query each produce their own message.
            string empty = Post("Api/Default.aspx?method=park.info.get", "");
            string noMethod = Post("Api/Default.aspx", "{\"ID\":1,\"key\":\"k\",\"parkId\":1}");

            Assert.Contains("参数为空", empty);
            Assert.Contains("方法名为空", noMethod);
        }

        [Fact]
        public void SubsystemStateReportWithoutItsCodeIsRefused()
        {
            // The JSON lacks the subsystem's code, so the page answers status 500 with its
            // empty-parameter message.
            string res = Post("Api/SubSystemStateSave.aspx", "{\"data\":\"x\"}");

            Assert.Contains("500", res);
            Assert.Contains("参数为空", res);
        }

        [Fact]
        public void ParkClientServiceRefusesAMicroPayWithAnotherSecret()
        {
            // The key pair k and s matches nothing the site knows, so the service refuses before
            // any payment is tried.
            var req = (HttpWebRequest)WebRequest.Create(site.Site.BaseUrl + "CatClientService.asmx");
            req.Method = "POST";
            req.ContentType = "text/xml; charset=utf-8";
            req.Headers["SOAPAction"] = "\"http://app.tordenia.cn/WxMicroPay\"";
            req.Timeout = 120000;
            byte[] data = System.Text.Encoding.UTF8.GetBytes("<?xml version=\"1.0\" encoding=\"utf-8\"?><soap:Envelope xmlns:soap=\"http://schemas.xmlsoap.org/soap/envelope/\"><soap:Body>"
                + "<WxMicroPay xmlns=\"http://app.tordenia.cn/\"><appKey>k</appKey><appSecret>s</appSecret><areaId>1</areaId><orderNo>A1</orderNo><paymentCode>134</paymentCode><amount>1</amount><licensePlate>P1</licensePlate></WxMicroPay>"
                + "</soap:Body></soap:Envelope>");
            using (var st = req.GetRequestStream())
                st.Write(data, 0, data.Length);
            using (var resp = (HttpWebResponse)req.GetResponse())
            using (var reader = new StreamReader(resp.GetResponseStream()))
            {
                string res = reader.ReadToEnd();
                Assert.Contains("<ErrCode>1</ErrCode>", res);
                Assert.Contains("身份信息无效", res);
            }
        }

        [Fact]
        public void ParkClientServiceRefusesAParkInWithoutTheKeyPair()
        {
            var req = (HttpWebRequest)WebRequest.Create(site.Site.BaseUrl + "CatClientService.asmx");
            req.Method = "POST";
            req.ContentType = "text/xml; charset=utf-8";
            req.Headers["SOAPAction"] = "\"http://app.tordenia.cn/WxPayParkIn\"";
            req.Timeout = 120000;
            // Here appKey and appSecret are left out entirely, which gives a different message
            // than a wrong pair does.
            byte[] data = System.Text.Encoding.UTF8.GetBytes("<?xml version=\"1.0\" encoding=\"utf-8\"?><soap:Envelope xmlns:soap=\"http://schemas.xmlsoap.org/soap/envelope/\"><soap:Body>"
                + "<WxPayParkIn xmlns=\"http://app.tordenia.cn/\"><areaId>7</areaId><inParkNo>11</inParkNo><parkName>P7</parkName><licensePlate>P1</licensePlate><plateColor>BLUE</plateColor><dtStart>2026-01-01T08:00:00</dtStart><freeTime>0</freeTime></WxPayParkIn>"
                + "</soap:Body></soap:Envelope>");
            using (var st = req.GetRequestStream())
                st.Write(data, 0, data.Length);
            using (var resp = (HttpWebResponse)req.GetResponse())
            using (var reader = new StreamReader(resp.GetResponseStream()))
            {
                string res = reader.ReadToEnd();
                Assert.Contains("<ErrCode>1</ErrCode>", res);
                Assert.Contains("身份信息为空", res);
            }
        }

        [Fact]
        public void WeChatPayNoticeWithoutItsTransactionIsRefused()
        {
            // The notice says SUCCESS but has no transaction_id, and the page answers in WeChat's
            // XML form with FAIL.
            string res = Post("Park/WXPayNotify.aspx", "<xml><return_code>SUCCESS</return_code><out_trade_no>A1</out_trade_no><total_fee>100</total_fee></xml>");

            Assert.Contains("<return_code><![CDATA[FAIL]]></return_code>", res);
            Assert.Contains("支付结果中微信订单号不存在", res);
        }

        [Fact]
        public void WeChatRefundNoticeWithoutItsRefundInformationIsRefused()
        {
            // Without req_info there is nothing to decrypt, so the refund notice is refused.
            string res = Post("Park/WXpayRefundNotify.aspx", "<xml><return_code>SUCCESS</return_code><appid>wx1</appid></xml>");

            Assert.Contains("<return_code><![CDATA[FAIL]]></return_code>", res);
            Assert.Contains("req_info不存在", res);
        }

        /// <summary>
        /// Auto-redirect is off and a 302 Found is required. The Location header is returned. Any
        /// other 2xx or 3xx status fails the assert, and 4xx or 5xx throw.
        /// </summary>
        string RedirectOf(string path)
        {
            var req = (HttpWebRequest)WebRequest.Create(site.Site.BaseUrl + path.TrimStart('/'));
            req.AllowAutoRedirect = false;
            // the car-owner pages tell the client by its browser's user agent; a request without one goes to an error page
            req.UserAgent = "Mozilla/5.0";
            req.Timeout = 120000;
            using (var resp = (HttpWebResponse)req.GetResponse())
            {
                Assert.Equal(HttpStatusCode.Found, resp.StatusCode);
                return resp.Headers["Location"];
            }
        }

        [Fact]
        public void CarOwnerRegistrationPageShowsItsVerificationCodePicture()
        {
            string page = Get("Users/Register.aspx", new CookieContainer());

            // Same check as CodePicture, but for the registration control's image id.
            Match m = Regex.Match(page, "id=\"ucUserRegister_imgVerificationCodeImage\" src=\"[^\"]*/(images/verificationCode/[^\"]+\\.jpg)\"");
            Assert.True(m.Success, page);
            Assert.True(File.Exists(Path.Combine(site.Root, m.Groups[1].Value)));
        }

        [Fact]
        public void CarOwnerMonthlyCardPaySendsAVisitorToTheLogin()
        {
            // A visitor with no login cookies is sent to the car owners' login.
            string location = RedirectOf("Card/MonthlyCardPay.aspx");

            Assert.Contains("/Login.aspx", location);
            Assert.DoesNotContain("Admin/Login.aspx", location);
            // The comparison ignores case because the site may write %2f where
            // WebUtility.UrlEncode writes %2F.
            Assert.Contains("old=" + WebUtility.UrlEncode("/Card/MonthlyCardPay.aspx"), location, StringComparison.OrdinalIgnoreCase);
        }

        /// <summary>
        /// Sends a browser user agent with no cookies, follows redirects, and returns the body
        /// whatever the status, as long as GetResponse does not throw.
        /// </summary>
        string BrowserGet(string path)
        {
            var req = (HttpWebRequest)WebRequest.Create(site.Site.BaseUrl + path);
            req.UserAgent = "Mozilla/5.0";
            req.Timeout = 120000;
            using (var resp = (HttpWebResponse)req.GetResponse())
            using (var reader = new StreamReader(resp.GetResponseStream()))
                return reader.ReadToEnd();
        }

        [Fact]
        public void StoredCardRechargeForAParkOffersAlipayWithoutTheCardList()
        {
            // the debugging client passes the login; a park in the link means no bound card is needed
            string page = BrowserGet("Card/CardRecharge.aspx?from=100&a=1");

            // Alipay is offered for the park, while the WeChat option and the card list are
            // absent.
            Assert.Contains("id=\"divAliPay\"", page);
            Assert.DoesNotContain("id=\"divWxPay\"", page);
            Assert.DoesNotContain("id=\"ddlCardList\"", page);
        }

        [Fact]
        public void ScanOfAnEntryCodeForAParkTheSiteDoesNotKnowLandsOnTheErrorPageWithItsMessage()
        {
            // t=5: a park's entry code; park 9 is not among the console's areas, so the page transfers to error.aspx
            string page = BrowserGet("BarCode/BarcodeScanResult.aspx?from=100&t=5&a=9");

            // Park 9 has no area at the console, so the transfer shows the error page with the
            // message for a park that no longer exists.
            Assert.Contains("<div id=\"divError\">场区已不存在</div>", page);
        }

        [Fact]
        public void EInvoiceViewWithoutAnInvoiceNumberTellsTheLoadFailed()
        {
            // Without an id there is no invoice to load, so the page renders a script alert.
            string page = BrowserGet("Invoice/EInvoiceFile.aspx?from=100");

            Assert.Contains("alert('加载电子发票时出现错误。')", page);
        }

        [Fact]
        public void EInvoiceViewLinksItsFileThroughTheDownloadPage_WhichFetchesNoOtherAddress()
        {
            // This port trick gives the invoice platform a free loopback address.
            var free = new System.Net.Sockets.TcpListener(IPAddress.Loopback, 0);
            free.Start();
            string files = "http://127.0.0.1:" + ((IPEndPoint)free.LocalEndpoint).Port + "/";
            free.Stop();
            // Disposing the listener at the end makes GetContext throw, and the catch-all ends the
            // serving loop.
            using (var platform = new HttpListener())
            {
                // the invoice platform's file server: each file's body is its own path
                platform.Prefixes.Add(files);
                platform.Start();
                // Every request is answered with its own path as the body, so a reply shows
                // exactly which file was fetched.
                System.Threading.Tasks.Task.Run(() =>
                {
                    try
                    {
                        while (true)
                        {
                            HttpListenerContext ctx = platform.GetContext();
                            byte[] body = System.Text.Encoding.ASCII.GetBytes(ctx.Request.Url.AbsolutePath);
                            ctx.Response.OutputStream.Write(body, 0, body.Length);
                            ctx.Response.Close();
                        }
                    }
                    catch (Exception) { }
                });
                // The invoice's URL points at the local platform, at 9.pdf.
                site.Console.Answers["InvoiceService/GetEInvoice"] = new tordenia.CATone.WSModel.ResResult { Data = new tordenia.CATone.WSModel.EInvoiceModel { EInvoiceID = 9, URL = files + "9.pdf" } };

                string page = BrowserGet("Invoice/EInvoiceFile.aspx?from=100&id=9");
                // The viewer link carries the download address URL-encoded in its file parameter.
                Match link = Regex.Match(page, "viewer\\.html\\?file=([^\"'&]+)");
                Assert.True(link.Success, page);
                string download = WebUtility.UrlDecode(link.Groups[1].Value);

                // The decoded link is requested from FileDownload.aspx onward. "/9.pdf" coming
                // back shows the page fetched the invoice's own URL.
                Assert.Equal("/9.pdf", BrowserGet(download.Substring(download.IndexOf("FileDownload.aspx"))));
                // another address on the same server: the page answers with its own markup, not that file
                Assert.StartsWith("<!DOCTYPE html>", BrowserGet("FileDownload.aspx?id=9&path=" + WebUtility.UrlEncode(files + "8.pdf")));
            }
        }

        [Fact]
        public void VisitorOrderPageOffersTheParkSelector()
        {
            // c=1 together with the debugging client's from=100 renders the visitor order form
            // with the area selector control.
            string page = BrowserGet("Guest/VisitorOrderAdd.aspx?from=100&c=1");

            Assert.Contains("id=\"ucAreaSelector_parkId\"", page);
        }

        [Fact]
        public void AlipayPaymentNoticeWithoutAValidSignatureIsAnsweredFail()
        {
            // sign=x cannot verify against any key, so the notice must not be treated as paid.
            string res = Post("Alipay/AlipayTradeCreateNotify.aspx",
                "out_trade_no=P1&trade_no=T1&trade_status=TRADE_SUCCESS&subject=1-parking&sign=x&sign_type=RSA2");

            // Alipay reads the plain-text reply, so only fail is allowed, with no success anywhere
            // in it.
            Assert.StartsWith("fail", res.Trim());
            Assert.DoesNotContain("success", res);
        }

        /// <summary>the X.509 form of an RSA public key (DER): SEQ { SEQ { rsaEncryption, NULL }, BIT STRING { SEQ { n, e } } }</summary>
        static byte[] SubjectPublicKeyInfo(System.Security.Cryptography.RSAParameters p)
        {
            // The inner SEQUENCE holds the modulus and the exponent, each as a DER INTEGER.
            byte[] key = Der(0x30, Der(0x02, Unsigned(p.Modulus)), Der(0x02, Unsigned(p.Exponent)));
            // The algorithm identifier ends with NULL parameters (05 00).
            byte[] algorithm = Der(0x30, Der(0x06, new byte[] { 0x2A, 0x86, 0x48, 0x86, 0xF7, 0x0D, 0x01, 0x01, 0x01 }), new byte[] { 0x05, 0x00 });
            // A BIT STRING's first content byte counts unused bits, and here it is 0.
            return Der(0x30, algorithm, Der(0x03, new byte[] { 0 }, key));
        }

        static byte[] Unsigned(byte[] n)
        {
            // DER INTEGERs are two's complement, so a first byte of 0x80 or more would read as
            // negative and needs a 0 byte in front. A 1024-bit modulus always has its top bit set
            // and grows to 129 bytes. The exponent 01 00 01 stays as it is.
            return n[0] >= 0x80 ? System.Linq.Enumerable.ToArray(System.Linq.Enumerable.Concat(new byte[] { 0 }, n)) : n;
        }

        /// <summary>
        /// Joins the parts and prefixes the tag and a DER length. For a 1024-bit key: modulus 02 81
        /// 81, key sequence 30 81 89, bit string 03 81 8D, algorithm 15 bytes, and the whole is 30
        /// 81 9F, 162 bytes in all.
        /// </summary>
        static byte[] Der(byte tag, params byte[][] parts)
        {
            var body = new MemoryStream();
            foreach (var part in parts) body.Write(part, 0, part.Length);
            int len = (int)body.Length;
            var der = new MemoryStream();
            der.WriteByte(tag);
            // Lengths below 128 take one byte. Below 256 they are 0x81 and one byte, and otherwise
            // 0x82 and two bytes high first, which covers up to 65535.
            if (len < 0x80) der.WriteByte((byte)len);
            else if (len < 0x100) { der.WriteByte(0x81); der.WriteByte((byte)len); }
            else { der.WriteByte(0x82); der.WriteByte((byte)(len >> 8)); der.WriteByte((byte)len); }
            body.WriteTo(der);
            return der.ToArray();
        }

        // passes once ResultData (074) names AreaParamsModel and PaymentConfigModel among its known types: Mono's WCF client
        // does not use the proxies' operation-level ServiceKnownType, so the site cannot read the console's areas without it
        [Fact]
        public void AlipayPaymentNoticeSignedWithTheParksKeyMarksTheOrderPaid()
        {
            // the park's Alipay key pair: the site holds the public half in its per-park key file, the notice is signed with the private half
            var rsa = new System.Security.Cryptography.RSACryptoServiceProvider(1024);
            // the page names the file with backslashes (AppDomainAppPath + "Alipay\\7\\..."): one file name on Linux, the folders
            // Alipay/7 under MONO_IOMAP=all, as CI runs (Alipay links into the tree, so that folder goes afterwards)
            bool iomap = Environment.GetEnvironmentVariable("MONO_IOMAP") != null;
            // The folder is created only under MONO_IOMAP. Otherwise the backslashed name is
            // written as a single file at the root.
            string keyDir = Path.Combine(site.Root, "Alipay", "7");
            if (iomap) Directory.CreateDirectory(keyDir);
            // The file holds the bare Base64 of the DER key, without PEM header lines.
            File.WriteAllText(iomap ? Path.Combine(keyDir, "alipay_rsa_public_key.pem") : Path.Combine(site.Root, "Alipay\\7\\alipay_rsa_public_key.pem"),
                Convert.ToBase64String(SubjectPublicKeyInfo(rsa.ExportParameters(false))));
            try
            {
                // The console answers with unpaid order P7 of park 7, which is whose key file was
                // just written.
                site.Console.Order = new tordenia.CATone.WSModel.OrderModel { AreaID = 7, OrderNo = "P7", Amount = 5, Status = tordenia.CATone.WSModel.OrderStatus.未支付 };

                // An ordinal SortedDictionary yields out_trade_no, subject, trade_no, trade_status
                // in that order. Those joined as key=value with & and no encoding are the bytes
                // that get signed.
                var fields = new System.Collections.Generic.SortedDictionary<string, string>(StringComparer.Ordinal)
                {
                    ["out_trade_no"] = "P7", ["trade_no"] = "T7", ["trade_status"] = "TRADE_SUCCESS", ["subject"] = "7-停车缴费",
                };
                byte[] content = System.Text.Encoding.UTF8.GetBytes(string.Join("&", System.Linq.Enumerable.Select(fields, f => f.Key + "=" + f.Value)));
                // SHA256 with PKCS#1 v1.5 matches sign_type RSA2. sign and sign_type are added
                // after signing, so they are not part of the signed text.
                fields["sign"] = Convert.ToBase64String(rsa.SignData(content, "SHA256"));
                fields["sign_type"] = "RSA2";

                // The posted values are URL-encoded, unlike the signed text, so the site must
                // decode them before it verifies.
                string res = Post("Alipay/AlipayTradeCreateNotify.aspx",
                    string.Join("&", System.Linq.Enumerable.Select(fields, f => f.Key + "=" + WebUtility.UrlEncode(f.Value))), "application/x-www-form-urlencoded");

                Assert.StartsWith("success", res.Trim());
                tordenia.CATone.WSModel.OrderModel paid;
                // PaidOrders is filled when the site reports a payment to the console. An empty
                // queue fails the test with the page's reply shown.
                Assert.True(site.Console.PaidOrders.TryDequeue(out paid), res);
                Assert.Equal("P7", paid.OrderNo);
                Assert.Equal("T7", paid.TradeNo);
                Assert.Equal(tordenia.CATone.WSModel.PayType.AliPay, paid.PayType);
            }
            finally
            {
                // Only the MONO_IOMAP case made a real folder, and it goes afterwards. The
                // plain-file case writes into the copied root.
                if (iomap) Directory.Delete(keyDir, true);
            }
        }

        [Fact]
        public void CarOwnerBookingsPageShowsTheEmptyListWhenTheBookingServiceCannotAnswer()
        {
            // the booking service (the console's WCF service) is not running in the test
            string page = BrowserGet("Park/ParkBookSearch.aspx?from=100");

            // The failure is shown as an alert, and the car owner's empty list is still drawn
            // instead of the admin list.
            Assert.Contains("alert('无法获取预约列表')", page);
            Assert.Contains("id=\"divOrderList\"", page);
            Assert.DoesNotContain("id=\"divOrderList4Admin\"", page);
            Assert.Contains("暂无记录", page);
        }

        [Fact]
        public void ScanningAParksPayCodeGoesToItsPayLinkWithThePlate()
        {
            // t=7: the park's pay code; the park has its own scan-to-pay link
            string location = RedirectOf("Park/ParkPay.aspx?from=100&a=7&t=7&lp=" + WebUtility.UrlEncode("粤A12345"));

            // The park's ScanQRCodeUrl already has a query, so the site adds its own parameters
            // after &.
            Assert.StartsWith("http://127.0.0.1/pay?p=7&", location);
            Assert.Contains("carno=" + WebUtility.UrlEncode("粤A12345"), location, StringComparison.OrdinalIgnoreCase);
        }

        [Fact]
        public void ParkingFeePayResultForAnUnpaidOrderShowsTheFailure()
        {
            // the payment came back with a status other than paid (here: still waiting to be paid)
            string page = BrowserGet("Park/PayBack.aspx?orderno=P1&status=0&areaID=1");

            // Status 0 is not paid, so only the failure block is drawn.
            Assert.Contains("id=\"divParkFailed\"", page);
            Assert.DoesNotContain("id=\"divParkSuccess\"", page);
        }

        [Fact]
        public void AdminInOutRecordsSearchSendsAVisitorToTheAdminLogin()
        {
            string location = RedirectOf("Car/ParkInOutSearch.aspx");

            // Admin pages send visitors to the admin login and keep the original path in old.
            Assert.Contains("Admin/Login.aspx", location);
            Assert.Contains("old=" + WebUtility.UrlEncode("/Car/ParkInOutSearch.aspx"), location, StringComparison.OrdinalIgnoreCase);
            // The admin login page must also draw its own verification picture, and CodePicture
            // asserts that it does.
            string login = Get("Admin/Login.aspx", new CookieContainer());
            CodePicture(login);
        }

        [Fact]
        public void MerchantCouponIssueSendsAVisitorToTheMerchantLogin()
        {
            string location = RedirectOf("Businesses/CouponIssue.aspx");

            // Merchant pages send visitors to the merchants' own login.
            Assert.Contains("Businesses/Login.aspx", location);
        }

        [Fact]
        public void AlipayReturnWithoutParametersIsRefused()
        {
            string res = Get("Alipay/AlipayWapPayCallback2.aspx", new CookieContainer());

            // A GET with no query string gets the no-parameters message.
            Assert.Contains("无返回参数", res);
        }

        [Fact]
        public void SandPayNoticeThatCannotBeReadIsAnsweredWithAnError()
        {
            // the lower-case folder is the one the code gives the acquirers
            string res = Post("ums/SandPayNotify.aspx", "sign=x");

            // A body the page cannot parse into the notice object gets code 512 and the
            // parse-error message.
            Assert.Contains("512", res);
            Assert.Contains("杉德支付结果通知中把请求内容解析成对象时出现错误", res);
        }

        [Fact]
        public void UmsParkingPayNoticeWithoutItsFieldsIsAnsweredWithAnError()
        {
            // the address the park-client service gives the acquirer for its contactless parking payments
            string res = Post("ums/UmsParkingPayNotify.aspx", "");

            // An empty body gets code 999 and the parse-error message.
            Assert.Contains("999", res);
            Assert.Contains("把请求内容解析成对象时出现错误", res);
        }

        [Fact]
        public void EInvoiceResultNoticeForAnInvoiceTheSiteCannotFindIsRefused()
        {
            // the signing key is the invoice's park's, looked up by the notice's bill number; the console knows no invoice E1
            string res = Post("Ums/UmsEInvoiceNotify.aspx", "{\"merOrderId\":\"E1\",\"status\":\"ISSUED\",\"sign\":\"x\"}");

            // The console knows no invoice E1, so no park key can be found and the reply is
            // BAD_SIGN.
            Assert.Contains("\"resultCode\":\"BAD_SIGN\"", res);
            Assert.Contains("验证签名时出现错误", res);
        }

        [Fact]
        public void ANewLoginCodeReplacesTheSessionsOldPicture()
        {
            // One cookie jar means one session, and the session remembers which picture it last
            // drew.
            var cookies = new CookieContainer();
            string first = CodePicture(Get("Login.aspx", cookies));
            // a second code within one second of the first is refused, so wait past it
            System.Threading.Thread.Sleep(1200);
            string second = CodePicture(Get("Login.aspx", cookies));

            Assert.NotEqual(first, second);
            // The old picture file is removed from the site folder once the new code is drawn.
            Assert.False(File.Exists(Path.Combine(site.Root, first)));
            Assert.True(File.Exists(Path.Combine(site.Root, second)));
        }
    }
}
