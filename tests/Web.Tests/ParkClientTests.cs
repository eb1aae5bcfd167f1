/*
 * Drives the site's park-client side over real HTTP against the shared SiteFixture. Call wraps a
 * CatClientService operation in a SOAP 1.1 envelope that always carries the fixture's park-client
 * key pair ahead of the caller's arguments, and reads ErrCode and ErrMsg back from the operation's
 * Result element. Post sends a raw body, and LoggedInGet fakes a car owner's login cookies. Tests
 * first seed the fixture's console (Console.Order, Console.Answers, Console.Area) with what the
 * site will read, then send the request and check the reply, the files written under the site
 * root, or the requests the console recorded. Because the console is shared by the whole "Site"
 * collection, a test sets the answers it depends on just before it asks.
 */
using System;
using System.IO;
using System.Linq;
using System.Net;
using System.Threading;
using System.Xml.Linq;
using Newtonsoft.Json.Linq;
using tordenia.CATone.WSModel;
using Xunit;

namespace Web.Tests
{
    /// <summary>
    /// The park clients' side of the site: CatClientService (the ASMX service park clients call with their key pair),
    /// the API proxy page that hands a request on to a park's own server, and the steps of the car owner's visitor
    /// orders and e-invoice request the site does on the server.
    /// </summary>
    [Collection("Site")]
    public class ParkClientTests
    {
        /// <summary>
        /// One fixture per collection holds the running site and the console it talks to, so
        /// answers set here stay in place for later tests.
        /// </summary>
        readonly SiteFixture site;
        public ParkClientTests(SiteFixture fixture) { site = fixture; }

        /// <summary>a CatClientService call signed with the park clients' key pair; its ResResult's ErrCode and ErrMsg</summary>
        Tuple<int, string> Call(string operation, string arguments)
        {
            // The ASMX endpoint picks the method from the SOAPAction header, which must be the
            // operation name in the service namespace, wrapped in quotes.
            var req = (HttpWebRequest)WebRequest.Create(site.Site.BaseUrl + "CatClientService.asmx");
            req.Method = "POST";
            req.ContentType = "text/xml; charset=utf-8";
            req.Headers["SOAPAction"] = "\"http://app.tordenia.cn/" + operation + "\"";
            // Two minutes leaves room for a first request that makes ASP.NET compile the site.
            req.Timeout = 120000;
            // The arguments are pasted in unescaped after appSecret, so they must already be
            // well-formed XML. Their elements inherit the operation element's default namespace.
            byte[] data = System.Text.Encoding.UTF8.GetBytes("<?xml version=\"1.0\" encoding=\"utf-8\"?><soap:Envelope xmlns:soap=\"http://schemas.xmlsoap.org/soap/envelope/\"><soap:Body>"
                + "<" + operation + " xmlns=\"http://app.tordenia.cn/\"><appKey>" + SiteFixture.ParkClientAppID + "</appKey><appSecret>" + SiteFixture.ParkClientAppSecret + "</appSecret>"
                + arguments + "</" + operation + "></soap:Body></soap:Envelope>");
            // A SOAP fault comes back as HTTP 500. GetResponse then throws WebException, so the
            // parsing below only ever sees a normal reply.
            using (var st = req.GetRequestStream())
                st.Write(data, 0, data.Length);
            using (var resp = (HttpWebResponse)req.GetResponse())
            using (var reader = new StreamReader(resp.GetResponseStream()))
            {
                // The Result element is found by its local name, so the prefix and namespace the
                // service writes do not matter.
                XElement result = XDocument.Parse(reader.ReadToEnd()).Descendants().First(e => e.Name.LocalName == operation + "Result");
                XElement msg = result.Elements().FirstOrDefault(e => e.Name.LocalName == "ErrMsg");
                // ErrCode must be present and numeric, or First and int.Parse throw. ErrMsg may be
                // missing, and then Item2 is null.
                return Tuple.Create(int.Parse(result.Elements().First(e => e.Name.LocalName == "ErrCode").Value), msg?.Value);
            }
        }

        /// <summary>
        /// Sends the body with no content type and returns the reply text. A 4xx or 5xx status
        /// makes GetResponse throw.
        /// </summary>
        string Post(string path, string body)
        {
            var req = (HttpWebRequest)WebRequest.Create(site.Site.BaseUrl + path);
            req.Method = "POST";
            req.Timeout = 120000;
            byte[] data = System.Text.Encoding.UTF8.GetBytes(body);
            using (var s = req.GetRequestStream())
                s.Write(data, 0, data.Length);
            using (var resp = (HttpWebResponse)req.GetResponse())
            using (var reader = new StreamReader(resp.GetResponseStream()))
                return reader.ReadToEnd();
        }

        [Fact]
        public void ParkClientsAlipayMicroPayReachesThePaymentServiceAndIsNotPaid()
        {
            // the order the park client charges; the payment service (a stand-in) has not been paid for it
            site.Console.Order = new OrderModel { AreaID = 7, OrderNo = "M7001", Amount = 5, LicensePlate = "粤B70001", InDate = DateTime.Today, Status = OrderStatus.未支付 };

            // The order exists at the console and is unpaid, so the site gets as far as the
            // payment service before the charge fails.
            var res = Call("AlipayMicroPay", "<areaId>7</areaId><orderNo>M7001</orderNo><paymentCode>284</paymentCode><amount>5</amount><licensePlate>粤B70001</licensePlate>");

            // A non-zero ErrCode means the charge did not go through. The message then tells who
            // refused it.
            Assert.NotEqual(0, res.Item1);
            // the payment service's own refusal, not the site's
            Assert.Contains("Business Failed", res.Item2);
        }

        [Fact]
        public void ParkClientGetsItsParkPayQRCodeLink()
        {
            // The park id is the only argument. The key pair comes from Call.
            var res = Call("GetParkPayQrcode", "<areaId>7</areaId>");

            Assert.Equal(0, res.Item1);
            Assert.StartsWith("http://", res.Item2);
            // The QR type goes in as the enum's integer value. Area 7 appears both as a and as k.
            Assert.EndsWith("/BarCode/BarcodeScanResult.aspx?a=7&t=" + (int)tordenia.Util.QRCodeType.ParkPayQRCode + "&k=7", res.Item2);
        }

        [Fact]
        public void ParkClientsApprovedVisitorOrderGetsItsQRCodePicture()
        {
            // the park approved the visitor order (status 1) at its last step (0): the visitor's pass is drawn
            // the order as the service's description names it: Mono's service takes the element name from the model's XmlRoot
            var order = new VisitorOrderModel { AreaID = 7, AutoID = 9001, OrderStatus = 1, VisitorApprovalStep = 0, Qrcode = "V7-9001" };
            // The XML declaration is left out because the serialized order is embedded inside the
            // SOAP body, where a declaration would make the envelope malformed.
            var xml = new StringWriter();
            using (var writer = System.Xml.XmlWriter.Create(xml, new System.Xml.XmlWriterSettings { OmitXmlDeclaration = true }))
                new System.Xml.Serialization.XmlSerializer(typeof(VisitorOrderModel), new System.Xml.Serialization.XmlRootAttribute("VisitorOrder") { Namespace = "http://app.tordenia.cn/" }).Serialize(writer, order);

            // The serialized VisitorOrder element becomes the operation's only argument after the
            // key pair.
            var res = Call("SendVisitorMsg", xml.ToString());

            Assert.Equal(0, res.Item1);
            // The picture is named after the order's AutoID, 9001, and is written into the
            // fixture's copied site root.
            Assert.True(File.Exists(Path.Combine(site.Root, "images", "BarCode", "Visitor", "9001.jpg")));
        }

        [Fact]
        public void ApiProxyForwardsASignedRequestToTheParksServerAndHandsBackItsAnswer()
        {
            // the park's own server on a free loopback port
            var free = new System.Net.Sockets.TcpListener(IPAddress.Loopback, 0);
            // Binding to port 0 makes the OS choose a free port. The listener is stopped straight
            // away so HttpListener can take that port.
            free.Start();
            int port = ((IPEndPoint)free.LocalEndpoint).Port;
            free.Stop();
            var parkServer = new HttpListener();
            parkServer.Prefixes.Add("http://127.0.0.1:" + port + "/");
            parkServer.Start();
            // The listener thread writes these, and the loop below reads them. A non-null body is
            // the sign that the proxy's forwarded request has arrived.
            string path = null, body = null;
            var served = new Thread(() =>
            {
                try
                {
                    // GetContext blocks until one request comes in. Closing the listener in
                    // finally makes it throw one of the two caught exceptions, so the thread ends
                    // without failing the test.
                    HttpListenerContext ctx = parkServer.GetContext();
                    path = ctx.Request.Url.AbsolutePath;
                    using (var reader = new StreamReader(ctx.Request.InputStream))
                        body = reader.ReadToEnd();
                    // This fixed answer (code 200, spaces 12) is what the test later expects the
                    // proxy to pass back unchanged.
                    byte[] answer = System.Text.Encoding.UTF8.GetBytes("{\"status\":true,\"message\":\"ok\",\"code\":200,\"data\":{\"spaces\":12}}");
                    ctx.Response.ContentType = "application/json";
                    ctx.Response.OutputStream.Write(answer, 0, answer.Length);
                    ctx.Response.Close();
                }
                catch (HttpListenerException) { }
                catch (ObjectDisposedException) { }
            }) { IsBackground = true };
            served.Start();
            try
            {
                // the park's property manager, with the app key the proxy's callers give
                site.Console.Answers["UserService/GetUserList"] = new ResResult
                {
                    List = new ResultData[] { new UserModel { UserID = SiteFixture.AdminID, UserType = UserType.PropertyManager, Status = 1, Config = new UserConfigModel { AppKey = "pk501" } } },
                };
                // the park now names its server; its client tells the site to read the park again
                site.Console.Area.ServiceUrl = "http://127.0.0.1";
                // ServiceUrl and ServicePort point the park's server at the local listener.
                site.Console.Area.ServicePort = port;
                // GetArea returns the changed area, so the site's reload picks up the new address.
                site.Console.Answers["AreaService/GetArea"] = new ResResult { Data = site.Console.Area };
                // A code of 0 only means the cache update was accepted. The actual re-read happens
                // later.
                Assert.Equal(0, Call("UpdateAreaCache", "<areaId>7</areaId>").Item1);

                // The key pk501 matches the AppKey in the GetUserList answer above, and ID is that
                // user's id.
                string request = "{\"ID\":" + SiteFixture.AdminID + ",\"key\":\"pk501\",\"parkId\":7,\"data\":{\"plate\":\"粤B70001\"}}";
                string res = null;
                // the site reads the park again on a thread of its own
                for (int i = 0; i < 50 && body == null; i++)
                {
                    // The loop tries up to 50 times with 200 ms between tries, about ten seconds,
                    // stopping once the listener has a body. Earlier tries can land before the
                    // area reload. res keeps the reply to the last try.
                    res = Post("Api/Default.aspx?method=park.space.get", request);
                    if (body == null) Thread.Sleep(200);
                }

                // The proxy forwards to the park server at /api.aspx/ followed by the method from
                // the query string.
                Assert.Equal("/api.aspx/park.space.get", path);
                var forwarded = tordenia.os.Util.CaCenter.ReqJsonPacket.Create(JObject.Parse(body));
                // The forwarded packet must verify with the park's AppSecret s7 from the fixture's
                // area. BranchNo carries the park id.
                Assert.True(forwarded.Verify("s7"), body);
                Assert.Equal("7", forwarded.BranchNo);
                Assert.Equal("粤B70001", (string)forwarded.Data["plate"]);
                JObject answer = JObject.Parse(res);
                Assert.Equal(200, (int)answer["code"]);
                Assert.Equal(12, (int)answer["data"]["spaces"]);
            }
            finally
            {
                parkServer.Close();
            }
        }

        [Fact]
        public void ApiProxyLogsTheRequestWithoutItsAppKey()
        {
            // A MemoryAppender set up through BasicConfigurator keeps the log events from this
            // in-process call, without any HTTP.
            var log = new log4net.Appender.MemoryAppender();
            log4net.Config.BasicConfigurator.Configure(log);

            // The controller is called directly. The key field is the value that must not reach
            // the log.
            new tordenia.CATone.Web.Api.ProxyController().Post(JObject.Parse("{\"ID\":501,\"key\":\"pk-secret-52\",\"parkId\":7}"), "park.space.get");

            string[] lines = log.GetEvents().Select(e => e.RenderedMessage).ToArray();
            // The logged request keeps ID and parkId with key taken out.
            Assert.Contains(lines, l => l.Contains("Proxy--req:{\"ID\":501,\"parkId\":7}"));
            Assert.DoesNotContain(lines, l => l.Contains("pk-secret-52"));
        }

        [Fact]
        public void CarOwnersEInvoiceRequestOffersTheBuyerTitlesTheyUsedBefore()
        {
            // UserName is what the page fills in as the default buyer name.
            var owner = new UserModel { UserID = 602, UserName = "car owner 602", UserType = UserType.NormalUser, Status = 1, Mobile = "13800000602" };
            site.Console.Answers["InvoiceService/GetEInvoiceBuyerHistoryListByUserID"] = new ResResult
            {
                List = new ResultData[] { new EInvoiceBuyerHistoryModel { AutoID = 41, CUserID = 602, Gfmc = "买方公司甲" } },
            };

            string page = LoggedInGet("Invoice/OpenEInvoice.aspx?orderNos=P7&areaID=7", owner);

            // Each past buyer becomes an option whose value is its AutoID and whose text is its
            // Gfmc.
            Assert.Contains("<option value=\"41\">买方公司甲</option>", page);
            Assert.Contains("id=\"txtGfmc\" value=\"car owner 602\"", page);
            // Requests holds the SOAP body the site sent. The pattern accepts any prefix or
            // attributes on userId, as long as it carries 602.
            Assert.Matches("<(\\w+:)?userId( [^>]*)?>602</", site.Console.Requests["InvoiceService/GetEInvoiceBuyerHistoryListByUserID"]);
        }

        [Fact]
        public void CarOwnersPaymentListsShowAnInvoicedPaymentOfAParkTheSiteDoesNotKnow()
        {
            // park 9 is not among the console's areas, so the site has no settings for it
            var owner = new UserModel { UserID = 603, UserName = "car owner 603", UserType = UserType.NormalUser, Status = 1, Mobile = "13800000603" };
            // The same invoiced payment object serves the stored-card list, the monthly-card list
            // and, below, the parking list.
            var payment = new SimpleOrderModel { AreaID = 9, AreaName = "P9", OrderNo = "S9001", BarCode = "S9", Amount = 50, TradeTime = DateTime.Today.AddHours(9), CanOpenEInvoice = true, EInvoiceStatus = 1, EInvoiceID = 91 };
            site.Console.Answers["OrderService/GetSimpleSCardOrderList"] = new ResResult { Total = 1, List = new ResultData[] { payment } };
            site.Console.Answers["OrderService/GetSimpleMCardOrderList"] = new ResResult { Total = 1, List = new ResultData[] { payment } };

            string stored = LoggedInGet("Card/StoredCardPaySearch.aspx", owner);
            string monthly = LoggedInGet("Card/MonthlyCardPaySearch.aspx", owner);
            // PayType is set only after both card pages have been fetched, so just the parking
            // list sees it.
            payment.PayType = PayType.SVCPay;
            site.Console.Answers["OrderService/GetSimpleOrderList"] = new ResResult { Total = 1, List = new ResultData[] { payment } };
            string parking = LoggedInGet("Park/ParkPaySearch.aspx", owner);

            Assert.Contains("S9001", stored);
            Assert.Contains(">P9<", stored);
            Assert.Contains(">P9<", monthly);
            // The invoiced payment (EInvoiceStatus 1, EInvoiceID 91) gets a link to the invoice
            // view even though its park is unknown.
            Assert.Contains("EInvoiceFile.aspx", monthly);
            Assert.Contains("S9001", parking);
        }

        /// <summary>a page for a logged-in car owner: the cookies the site gives at login, with the console holding the user and token</summary>
        string LoggedInGet(string path, UserModel user)
        {
            // A fresh token per call keeps one test's login from matching another's.
            string token = "T" + Guid.NewGuid().ToString("N");
            // The console vouches for the token: it belongs to this user id and stays valid for
            // two more hours.
            site.Console.Answers["TokenService/GetToken"] = new ResResult
            {
                Data = new TokenModel { TokenOwner = user.UserID.ToString(), Token = token, ExpireDateTime = DateTime.Now.AddHours(2) },
            };
            site.Console.Answers["UserService/GetUser"] = new ResResult { Data = user };
            var jar = new CookieContainer();
            var uri = new Uri(site.Site.BaseUrl);
            // The owner cookie is the decimal user id, encrypted with AES ECB and PKCS7 under the
            // site's AppSecret.
            jar.Add(uri, new Cookie("owner", tordenia.os.Util.SecurityUtil.EncryptByAesEcbPKCS7(user.UserID.ToString(), SiteFixture.AppSecret, "")));
            jar.Add(uri, new Cookie("token", token));
            // The userid cookie holds the same id in hexadecimal, encrypted the same way. For
            // example, 602 becomes "25a".
            jar.Add(uri, new Cookie("userid", tordenia.os.Util.SecurityUtil.EncryptByAesEcbPKCS7(Convert.ToString(user.UserID, 16), SiteFixture.AppSecret, "")));
            var req = (HttpWebRequest)WebRequest.Create(site.Site.BaseUrl + path);
            req.UserAgent = "Mozilla/5.0";
            req.CookieContainer = jar;
            // With redirects off, a bounce to a login page shows up as 302 and fails the OK check
            // instead of returning the login markup.
            req.AllowAutoRedirect = false;
            req.Timeout = 120000;
            using (var resp = (HttpWebResponse)req.GetResponse())
            using (var reader = new StreamReader(resp.GetResponseStream()))
            {
                Assert.Equal(HttpStatusCode.OK, resp.StatusCode);
                return reader.ReadToEnd();
            }
        }
    }
}
