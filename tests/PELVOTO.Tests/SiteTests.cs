/*
 * Runs the PELVOTO site over HTTP against a seeded database and checks what its handlers, pages
 * and SOAP service answer. PelvotoSiteFixture builds the database and the site once, and xunit
 * hands that one instance to every SiteTests test through the PelvotoSite collection. The tests
 * therefore share rows and sessions, so each one seeds rows under names of its own and gets a
 * fresh operator from AddOperator. Get, Post and Soap send the requests and fail the test on any
 * status but 200. LoggedOn logs a new operator on and returns its cookies for the handlers that
 * need a session.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Net;
using System.Text;
using Tests.Shared;
using Xunit;

namespace PELVOTO.Tests
{
    /// <summary>
    /// The PELVOTO site (045's src/: markup, Web.config, Global.asax, bin/) served over HTTP on a free loopback port
    /// (stubs/WebHost, the xsp4 stand-in), against a SQL Server stand-in started as the README starts it (--schemas-under
    /// the checkout): its PELVOTO database holds the scripts that name it (roles 079, PELVOTO 050, the site's 045, the device tree 026).
    /// </summary>
    public sealed class PelvotoSiteFixture : IDisposable
    {
        public SqlServerStandIn Db { get; }
        public WebSite Site { get; }

        /// <summary>
        /// Every row the site reads when it starts, or caches once, is seeded here before
        /// LinkedCopy launches the site. Rows added later are only seen by code that queries them
        /// again.
        /// </summary>
        public PelvotoSiteFixture()
        {
            // The database is created with the schemas found under SqlServerStandIn.Root, so the
            // tables used below exist from the start.
            Db = new SqlServerStandIn("PELVOTO", "--schemas-under \"" + SqlServerStandIn.Root + "\"");
            // the Admin role (1) the operators are put in: the services' access check lets it reach every resource
            Db.Scalar("insert into Pub_Role_Info(FullName, IsEnable, CreateTime) values('Admin', 1, @p0)", DateTime.Now);
            // the history purge job reads its days when the site starts, and purges at once: 30 days kept; a record
            // 40 days old and one 10 days old are there before the first request
            Db.Scalar("update Sys_InfoSet set ItemValue='30' where SysType='Parking' and ItemName='DeleteBeforeDays'");
            // Each insert puts the same date in InDateTime and OutDateTime, so the record's age is
            // exactly 40 or 10 days.
            foreach (var days in new[] { 40, 10 })
                Db.Scalar("insert into Park_InOutDataDetail (ParentID, CardNo, CardID, CardMaterial, CarType, AreaID, InDateTime, OutDateTime, InLicensePlate, IsFree) " +
                    "values('', @p0, '', 0, 1, 1, @p1, @p1, '', 0)", "HIST" + days, DateTime.Now.AddDays(-days));

            // The site is served from the checkout's src folder of project 045.
            string site = Path.Combine(SqlServerStandIn.Root, "045_PELVOTOWebUI", "src");
            var entries = new List<string>();
            foreach (var entry in Directory.GetFileSystemEntries(site))
            {
                string name = Path.GetFileName(entry);
                // bin, obj and Web.config are left out of the linked entries; LinkedCopy is given
                // the connection string the site names and the database's own.
                if (name != "bin" && name != "obj" && name != "Web.config")
                    entries.Add(name);
            }
            // the device tree: a workstation (type 100) with a controller (200) under it; the types the deploy pages list
            foreach (var type in new[] { "100,工作站,", "200,控制器,100" })
                Db.Scalar("insert into Pub_DeviceType(LangID, DeviceTypeID, DeviceTypeName, PIDs) values(0, @p0, @p1, @p2)",
                    int.Parse(type.Split(',')[0]), type.Split(',')[1], type.Split(',')[2]);
            // a receipt printer type: the site reads the types once, so the printer services' test adds its printer of this type
            Db.Scalar("insert into Pub_DeviceType(LangID, DeviceTypeID, DeviceTypeName, PIDs, ReflectorType) values(0, 1400, '打印机', '100', 'PrinterDevice')");
            // PDeviceID 1 below, and DeviceID 2 for the controller, assume WS1 and C1 get
            // identities 1 and 2 from these two inserts in this order.
            Db.Scalar("insert into Pub_DeviceInfo(DeviceName, DeviceTypeID, PDeviceID, AliasName) values('WS1', 100, 0, 'Gate A')");
            Db.Scalar("insert into Pub_DeviceInfo(DeviceName, DeviceTypeID, PDeviceID, AliasName) values('C1', 200, 1, 'Barrier 1')");
            // The controller number CT000041 is the highest there is, which the controller edit
            // test uses for the next number.
            Db.Scalar("insert into Park_Controller(DeviceID, ControllerNo, FullName, ETCPort, IsMonitored, CtrlLat, CtrlLng) values(2, 'CT000041', 'Barrier 1', 0, 0, 0, 0)");
            try
            {
                // If starting the site throws, the database is disposed here, because xunit never
                // calls Dispose on a fixture whose constructor failed.
                Site = WebSite.LinkedCopy(site, entries.ToArray(),
                    "Data Source=127.0.0.1,14330;Initial Catalog=PELVOTO;User ID=sa;Password=x", Db.ConnectionString);
            }
            catch { Db.Dispose(); throw; }
        }

        /// <summary>Adds an operator in the Admin role; the password is stored as the site stores it.</summary>
        public string AddOperator(string password)
        {
            // The name is unique per call (op plus 8 hex digits), so tests sharing the fixture
            // never collide on an operator.
            string name = "op" + Guid.NewGuid().ToString("N").Substring(0, 8);
            // The name goes in both OperNo and OperName, LoginRoleID 1 is the Admin row inserted
            // above, and the password is stored in its DESEncrypt form.
            Db.Scalar("insert into Pub_Operator(UserNo, OperNo, OperName, Psw, Remark, CardID, LastLoginIP, LoginRoleID) values('', @p0, @p0, @p1, '', '', '', 1)",
                name, TordeNia.CardSystem.Role.WebUI.DESEncrypt.Encrypt(password));
            return name;
        }

        /// <summary>
        /// The site is stopped before its database is disposed.
        /// </summary>
        public void Dispose()
        {
            Site.Dispose();
            Db.Dispose();
        }
    }

    /// <summary>
    /// The collection makes xunit build one PelvotoSiteFixture for all tests marked with it, and
    /// run those tests one after another.
    /// </summary>
    [CollectionDefinition("PelvotoSite")]
    public class PelvotoSiteCollection : ICollectionFixture<PelvotoSiteFixture> { }

    [Collection("PelvotoSite")]
    public class SiteTests
    {
        readonly PelvotoSiteFixture site;
        public SiteTests(PelvotoSiteFixture fixture) { site = fixture; }

        /// <summary>
        /// Passes back the status instead of asserting it, so a test can check a refusal. Redirects
        /// are not followed, so a 302 arrives as a status.
        /// </summary>
        string Get(string path, CookieContainer cookies, out HttpStatusCode status)
        {
            var req = (HttpWebRequest)WebRequest.Create(site.Site.BaseUrl + path.TrimStart('/'));
            req.CookieContainer = cookies;
            req.AllowAutoRedirect = false;
            HttpWebResponse resp;
            // A WebException that carries a response (any non-2xx answer) is turned into that
            // response. One without a response, such as a refused connection, still throws.
            try { resp = (HttpWebResponse)req.GetResponse(); }
            catch (WebException e) when (e.Response != null) { resp = (HttpWebResponse)e.Response; }
            status = resp.StatusCode;
            using (resp) using (var r = new StreamReader(resp.GetResponseStream(), Encoding.UTF8)) return r.ReadToEnd();
        }

        /// <summary>
        /// For requests that must succeed: on any status but 200 the test fails with the path, the
        /// status code and the body.
        /// </summary>
        internal string Get(string path, CookieContainer cookies)
        {
            HttpStatusCode status;
            string body = Get(path, cookies, out status);
            Assert.True(status == HttpStatusCode.OK, path + ": " + (int)status + " " + body);
            return body;
        }

        /// <summary>A new operator logged on through the logon service; the handlers know the operator by its cookie.</summary>
        internal CookieContainer LoggedOn()
        {
            var cookies = new CookieContainer();
            // The handlers know the operator by its cookie, so the container must keep the cookies
            // of this answer. The password is sent already DES-encrypted, escaped for the query
            // string.
            Get("/LogonService.ashx?action=Logon&uid=" + site.AddOperator("s3cret") + "&psw=" + Uri.EscapeDataString(TordeNia.CardSystem.Role.WebUI.DESEncrypt.Encrypt("s3cret")) + "&callback=cb", cookies);
            return cookies;
        }

        [Fact]
        public void Logon_AnswersTheCallbackWithTheOutcome()
        {
            string name = site.AddOperator("s3cret");
            string psw = Uri.EscapeDataString(TordeNia.CardSystem.Role.WebUI.DESEncrypt.Encrypt("s3cret"));

            // The answer is JSONP: the callback name wraps a Key/Value pair, true with a null
            // Value on success.
            Assert.Equal("cb({\"Key\":true,\"Value\":null})", Get("/LogonService.ashx?action=Logon&uid=" + name + "&psw=" + psw + "&callback=cb", new CookieContainer()));
            // A wrong password gives Key false with a string Value, so only the start of the
            // answer is pinned.
            string refused = Get("/LogonService.ashx?action=Logon&uid=" + name + "&psw=wrong&callback=cb", new CookieContainer());
            Assert.StartsWith("cb({\"Key\":false,\"Value\":\"", refused);
        }
        [Fact]
        public void Logon_KeepsTheOperatorInTheSession()
        {
            var cookies = new CookieContainer();
            string psw = Uri.EscapeDataString(TordeNia.CardSystem.Role.WebUI.DESEncrypt.Encrypt("s3cret"));
            Assert.Equal("cb({\"Key\":true,\"Value\":null})", Get("/LogonService.ashx?action=Logon&uid=" + site.AddOperator("s3cret") + "&psw=" + psw + "&callback=cb", cookies));

            // the report entry page logs on only when the session holds no operator; with one it shows no refusal
            Assert.DoesNotContain("<font color='red'>", Get("/CSReport.aspx?psw=x", cookies));
        }

        [Fact]
        public void MerchantSave_StoresTheBalanceInTheTariffCurrency()
        {
            // the posted balance is in the currency the page shows (ItemValue 2: jiao) and kept in fen
            string json = "{\"BusinessID\":0,\"BusinessName\":\"Mall-S\",\"ItemValue\":\"2\",\"DiscountAmountBalance\":\"12.5\",\"ResetFlag\":\"false\"," +
                          "\"DiscountPeriodBegin\":\"2026-01-01T08:00:00\",\"DiscountPeriodEnd\":\"2026-01-01T20:00:00\"}";
            // 12.5 in jiao is 125 fen (12.5 × 10), which the next assertion reads back from the
            // table.
            string answer = Post("/Business/ParkToll/ParkBusinessSet/Service1.ashx?action=Save", "json=" + Uri.EscapeDataString(json), LoggedOn());

            Assert.Contains("\"success\":true", answer);
            Assert.Equal(125, Convert.ToInt32(site.Db.Scalar("select DiscountAmountBalance from Park_BusinessSet where BusinessName='Mall-S'")));
        }

        [Fact]
        public void BlackList_ListsTheBarredPlatesWithTheirTypeNames()
        {
            // The blacklist row's BlackType 1 refers to this remark; the assertion expects its
            // text under BlackTypeName.
            site.Db.Scalar("insert into Park_BlackRemark(BlackRemark) values('逃费')");
            site.Db.Scalar("insert into Park_InOutBlackList(PlateNo, BlackType, Remark, IsDelete, CDateTime) values('粤B-BLK01', 1, 'owes', 0, @p0)", DateTime.Now);

            string json = Get("/Business/ParkInOutBlackList/Service.ashx?action=Gets&pageIndex=0&pageSize=25", LoggedOn());

            Assert.Contains("\"PlateNo\":\"粤B-BLK01\"", json);
            Assert.Contains("\"BlackTypeName\":\"逃费\"", json);
            // total counts the rows that match, so this assumes no other test adds a blacklist
            // row.
            Assert.Contains("\"total\":1", json);
        }

        [Fact]
        public void RedList_ListsThePlatesLetThrough()
        {
            site.Db.Scalar("insert into Park_InOutRedList(PlateNo, Remark, CDateTime) values('粤B-RED01', 'staff', @p0)", DateTime.Now);

            Assert.Contains("\"PlateNo\":\"粤B-RED01\"", Get("/Business/ParkInOutRedList/Service.ashx?action=Gets", LoggedOn()));
        }

        [Fact]
        public void Handlers_RefuseACallerWhoIsNotLoggedOn()
        {
            HttpStatusCode status;
            Get("/Business/ParkInOutRedList/Service.ashx?action=Gets", new CookieContainer(), out status);
            // Without an operator in the session the handler answers with status 507, which Get
            // returns instead of failing.
            Assert.Equal(507, (int)status);
        }

        [Fact]
        public void Merchants_ShowTheirDiscountBalanceInTheTariffCurrency()
        {
            // balances are kept in fen; the tariff currency is jiao (2), so 1250 shows as 125.00
            site.Db.Scalar("delete from Sys_InfoSet where SysType='Parking' and ItemName='TariffCur'");
            // The old row is deleted first so that only one TariffCur row exists and the handler
            // cannot read a different value.
            site.Db.Scalar("insert into Sys_InfoSet(SysType, ItemName, ItemValue) values('Parking', 'TariffCur', '2')");
            site.Db.Scalar("insert into Park_BusinessSet(BusinessName, DiscountAmountBalance, DiscountTimeBalance, Status, ResetMoneyValue) values('Mall-A', 1250, 30, 1, 0)");

            string json = Get("/Business/ParkToll/ParkBusinessSet/Service1.ashx?action=Gets", LoggedOn());

            Assert.Contains("\"BusinessName\":\"Mall-A\"", json);
            Assert.Contains("\"DiscountAmountBalance\":125", json);
            Assert.Contains("\"Status\":\"锁定\"", json);
        }

        [Fact]
        public void DiscountSets_ListWithTheirMerchantAndUnit()
        {
            site.Db.Scalar("insert into Park_BusinessSet(BusinessName, Status) values('Mall-B', 0)");
            // The insert selects from the merchant row so the discount gets that merchant's
            // BusinessID without reading it back first.
            site.Db.Scalar("insert into Park_DiscountSet(BusinessID, DiscountID, DiscountName, PresentType, MaxValue, DiscountRate) " +
                           "select BusinessID, 5, 'two hours', 2, 120, 0 from Park_BusinessSet where BusinessName='Mall-B'");

            string json = Get("/Business/ParkToll/ParkDiscountSet/Service1.ashx?action=Gets", LoggedOn());

            Assert.Contains("\"DiscountName\":\"two hours\"", json);
            Assert.Contains("\"BusinessName\":\"Mall-B\"", json);
            Assert.Contains("\"TariffCurrUnit\":\"分钟\"", json);
        }

        [Fact]
        public void Coupons_OfferTheMerchantsToIssueFor()
        {
            site.Db.Scalar("insert into Park_BusinessSet(BusinessName, Status) values('Mall-C', 0)");

            string json = Get("/Business/ParkCoupon/Service.ashx?action=GetsBusinessName", LoggedOn());

            // The merchant list for coupons gives the name as both key and value.
            Assert.Contains("\"Key\":\"Mall-C\",\"Value\":\"Mall-C\"", json);
        }

        [Fact]
        public void HistoryPurgeJob_StartedWithTheSite_DeletesTheRecordsOlderThanTheDaysKept()
        {
            // A logon with made-up credentials only serves to make the site handle a request. The
            // seeded rows were already there before this first request.
            Get("/LogonService.ashx?action=Logon&uid=x&psw=x&callback=cb", new CookieContainer());
            // Polls every 100 ms, up to 100 times (about 10 seconds), until the 40-day record is
            // gone, because the job purges in the background.
            for (int i = 0; i < 100 && Convert.ToInt32(site.Db.Scalar("select count(*) from Park_InOutDataDetail where CardNo='HIST40'")) > 0; i++)
                System.Threading.Thread.Sleep(100);

            Assert.Equal(0, Convert.ToInt32(site.Db.Scalar("select count(*) from Park_InOutDataDetail where CardNo='HIST40'")));
            // With 30 days kept, the 10-day record must survive the purge.
            Assert.Equal(1, Convert.ToInt32(site.Db.Scalar("select count(*) from Park_InOutDataDetail where CardNo='HIST10'")));
        }

        [Fact]
        public void DeviceTree_ListsTheTopNodes_AndLoadsAWorkstationsChildrenOnDemand()
        {
            // Without an id the tree lists only the nodes under parent 0. The workstation has
            // isLeaf false because the controller sits under it.
            string top = Get("/Deploy/Ajax/DeviceTree.ashx", new CookieContainer());
            Assert.Contains("\"text\":\"[工作站]Gate A\",\"id\":1,\"pid\":0,\"isLeaf\":false,\"type\":100", top);
            Assert.DoesNotContain("Barrier 1", top);

            // id=1 asks for the children of WS1, whose identity is 1; the controller C1 (identity
            // 2) has nothing under it, so it is a leaf.
            string children = Get("/Deploy/Ajax/DeviceTree.ashx?id=1", new CookieContainer());
            Assert.Contains("\"text\":\"[控制器]Barrier 1\",\"id\":2,\"pid\":1,\"isLeaf\":true,\"type\":200", children);
        }

        [Fact]
        public void ControllerEdit_OpensAControllerOfTheTree_AndNumbersANewOneAfterTheHighest()
        {
            string existing = Get("/Deploy/Forms/ControllerService.ashx?action=Get&id=2", LoggedOn());
            Assert.Contains("\"ControllerNo\":\"CT000041\"", existing);

            // id 0 asks for a new controller: the highest number there is, CT000041, gives 000042
            // at the end of the new one. Direction 9 is the value a new controller is expected to
            // carry.
            string fresh = Get("/Deploy/Forms/ControllerService.ashx?action=Get&id=0", LoggedOn());
            Assert.Contains("000042\"", fresh);
            Assert.Contains("\"Direction\":9", fresh);
        }

        [Fact]
        public void DailyReport_AnswersTheDongleRefusal()
        {
            var cookies = LoggedOn();
            string page = Get("/Report/Day/Service.aspx?method=GetData", cookies);
            // The whole page is just this alert script, which sends the browser back to the logon
            // page.
            Assert.Equal("<script language='javascript'>alert('加密狗出错!');top.location.href='/WebManage/Logon.aspx'</script>", page);
        }

        [Fact]
        public void FeeService_LogsInTheCashier_AndQuotesAStayOnlyForALoggedInCaller()
        {
            // the fee table of the fee-service test (5 for each started hour) and a car in since 08:00
            ParkingDbTests.SeedTariff(sql => site.Db.Scalar(sql));
            // The car is in the park and has an open in/out record, both under the same ParentID,
            // so the quote can find its stay by plate.
            site.Db.Scalar("insert into Park_InPark (CardNo, ParentID, InDateTime, AreaID) values ('WEB001', 'G-WEB001', '2026-03-02 08:00:00', 1)");
            site.Db.Scalar("insert into Park_InOutDataDetail (ParentID, CardNo, CardID, CardMaterial, CarType, AreaID, InDateTime, InLicensePlate, IsFree) " +
                           "values ('G-WEB001', 'WEB001', 'WEB001', 4, 1, 1, '2026-03-02 08:00:00', 'WEB001', 0)");
            // From 08:00 to 10:20:30 is 2 h 20 min 30 s, which starts 3 hours; at 5 for each
            // started hour that is 15.0, as asserted below.
            string arg = "<arg><Credential>WEB001</Credential><CredentialType>" + (int)PELVOTO.Charge.CredentialType.LicensePlate + "</CredentialType><CarType>-1</CarType>" +
                         "<CalcEndTime>2026-03-02T10:20:30</CalcEndTime><VIPCredentialType>-1</VIPCredentialType></arg>";

            // A wrong password gives Status 500 and the right one 200; in both cases the HTTP
            // status is 200.
            Assert.Contains("<Status>500</Status>", Post("/Services/Charge.asmx/Login", "id=7&password=guess"));
            string ok = Post("/Services/Charge.asmx/Login", "id=7&password=pw7");
            Assert.Contains("<Status>200</Status>", ok);
            // The Identifier from the login answer is what the SOAP header must carry for
            // Calculate.
            string identifier = System.Text.RegularExpressions.Regex.Match(ok, "<Identifier>([^<]+)</Identifier>").Groups[1].Value;

            // Without the header (identifier null) Calculate answers with a refusal description
            // and still HTTP 200.
            Assert.Contains("<StatusDescription>非法请求</StatusDescription>", Soap("Calculate", null, arg));
            string quote = Soap("Calculate", identifier, arg);
            Assert.Contains("<Status>200</Status>", quote);
            Assert.Contains("<TotalAmount>15.0</TotalAmount>", quote);
        }

        [Fact]
        public void CardOrderAudit_ShowsTheOperatorsOrdersWithTheirCheckProgress()
        {
            var cookies = LoggedOn();
            // The site sets the tordeniainfo cookie to the operator name, which is used here to
            // look up the OperID that owns the order.
            string name = cookies.GetCookies(new Uri(site.Site.BaseUrl))["tordeniainfo"].Value;
            object operId = site.Db.Scalar("select OperID from Pub_Operator where OperName=@p0", name);
            site.Db.Scalar("insert into Pub_AudioOrder(AudioNo, CardId, PlateNo, COperID) values('AO-1', 'C-1', '粤B-AUD01', @p0)", operId);
            site.Db.Scalar("insert into Pub_AudioCheck(AudioNo, HasChecked) values('AO-1', 1)");
            // Of the two checks of AO-1 only one is done, so Progress is 1 of 2 = 0.5.
            site.Db.Scalar("insert into Pub_AudioCheck(AudioNo, HasChecked) values('AO-1', 0)");

            string json = Get("/Business/ParkAudit/PubAudioOrder/Service1.ashx?action=Gets&dummy=", cookies);

            Assert.Contains("\"AudioNo\":\"AO-1\"", json);
            Assert.Contains("\"Progress\":0.5", json);
        }

        [Fact]
        public void MonthCharge_PreviewsTheNewExpiryToTheMonthsEnd()
        {
            // the card services know the operator by the session; the site's report entry page logs on into it
            var cookies = new CookieContainer();
            // With the right plain password the report page writes nothing but an empty html
            // shell. Once that shell is removed and the rest trimmed, any remaining text would be
            // a refusal.
            Assert.Equal("", Get("/CSReport.aspx?username=" + site.AddOperator("s3cret") + "&psw=s3cret", cookies).Trim().Replace("<html><body><div id=\"msg\"></div></body></html>", ""));
            // a card that runs to the end of a month is extended to the end of the month after
            string json = Get("/Business/ParkStoredCharge/Service.ashx?action=ComputeDate&date=2026-01-31&months=1&days=0", cookies);
            Assert.Contains("\"EndDate\":\"2026-02-28\"", json);
            Assert.Contains("\"MonthCharge\":\"1\"", json);
        }

        [Fact]
        public void Areas_CountTheFreePlacesFromTheCarsInside()
        {
            // 10 places, 2 kept back; inside: a temporary card (type 10) and a month card (type 30), month cars not
            // reserved, so both take a place: 10 - 2 - 1 - 1 = 6
            site.Db.Scalar("insert into Park_AreaParams(AreaID, AreaNo, Total, Reserve) values(5, 'A5', 10, 2)");
            site.Db.Scalar("insert into Park_CardInfo(CardNo, ParkCardTypeID, Reserved) values('T-05', 10, 0)");
            site.Db.Scalar("insert into Park_CardInfo(CardNo, ParkCardTypeID, Reserved) values('M-05', 30, 0)");
            site.Db.Scalar("insert into Park_InPark(CardNo, AreaID, InDateTime) values('T-05', 5, @p0)", DateTime.Now);
            site.Db.Scalar("insert into Park_InPark(CardNo, AreaID, InDateTime) values('M-05', 5, @p0)", DateTime.Now);

            string json = Get("/Business/ParkArea/Service1.ashx?action=GetAreaTotal1", LoggedOn());

            Assert.Contains("\"AreaNo\":\"A5\"", json);
            Assert.Contains("\"EmptyCount\":6", json);
            Assert.Contains("\"HourCount\":1", json);
            Assert.Contains("\"MonthCount\":1", json);
        }

        /// <summary>
        /// Posts a SOAP 1.1 envelope to Charge.asmx. The method name is the body element and the
        /// SOAPAction, both in the tempuri namespace.
        /// </summary>
        string Soap(string method, string identifier, string body)
        {
            // A null identifier leaves out the soap:Header completely, which is how the refusal
            // test calls the service as an unknown caller.
            string header = identifier == null ? "" :
                "<soap:Header><IdentitySoapHeader xmlns=\"http://tempuri.org/\"><Identifier>" + identifier + "</Identifier></IdentitySoapHeader></soap:Header>";
            string envelope = "<?xml version=\"1.0\" encoding=\"utf-8\"?><soap:Envelope xmlns:soap=\"http://schemas.xmlsoap.org/soap/envelope/\">" + header +
                "<soap:Body><" + method + " xmlns=\"http://tempuri.org/\">" + body + "</" + method + "></soap:Body></soap:Envelope>";
            var req = (HttpWebRequest)WebRequest.Create(site.Site.BaseUrl + "Services/Charge.asmx");
            req.Method = "POST";
            req.ContentType = "text/xml; charset=utf-8";
            req.Headers.Add("SOAPAction", "\"http://tempuri.org/" + method + "\"");
            byte[] data = Encoding.UTF8.GetBytes(envelope);
            using (var st = req.GetRequestStream()) st.Write(data, 0, data.Length);
            HttpWebResponse resp;
            // As in Get, an error response is read rather than thrown, so the assertion below can
            // report its body.
            try { resp = (HttpWebResponse)req.GetResponse(); }
            catch (WebException e) when (e.Response != null) { resp = (HttpWebResponse)e.Response; }
            using (resp) using (var r = new StreamReader(resp.GetResponseStream(), Encoding.UTF8))
            {
                string text = r.ReadToEnd();
                Assert.True(resp.StatusCode == HttpStatusCode.OK, method + ": " + (int)resp.StatusCode + " " + text);
                return text;
            }
        }

        /// <summary>
        /// Sends the form as url-encoded UTF-8. With the default null cookies no cookie container
        /// is attached, which is enough for the service login.
        /// </summary>
        internal string Post(string path, string form, CookieContainer cookies = null)
        {
            var req = (HttpWebRequest)WebRequest.Create(site.Site.BaseUrl + path.TrimStart('/'));
            req.CookieContainer = cookies;
            req.Method = "POST";
            req.ContentType = "application/x-www-form-urlencoded";
            byte[] data = Encoding.UTF8.GetBytes(form);
            using (var st = req.GetRequestStream()) st.Write(data, 0, data.Length);
            HttpWebResponse resp;
            try { resp = (HttpWebResponse)req.GetResponse(); }
            catch (WebException e) when (e.Response != null) { resp = (HttpWebResponse)e.Response; }
            using (resp) using (var r = new StreamReader(resp.GetResponseStream(), Encoding.UTF8))
            {
                string body = r.ReadToEnd();
                Assert.True(resp.StatusCode == HttpStatusCode.OK, path + ": " + (int)resp.StatusCode + " " + body);
                return body;
            }
        }
    }
}
