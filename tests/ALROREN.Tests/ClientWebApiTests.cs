/*
 * Exercises the client program's self-hosted Web API end to end. Every request starts the API
 * through Model's private StartWebApi, posts over HTTP to localhost:8090, and closes the server
 * again. Most routes sit under api.aspx/ and take a ReqJsonPacket that Signed builds and signs
 * with "branch-key"; the handlers read the park tables the tests seed in the database
 * ParkDbFixture provides. When a handler calls out, the test has already opened an HttpListener
 * for it: the cloud on 18644, a site data centre on 18645, the shake service on 18647. The partner
 * gateways (fenvelor, Norretec, logan, baidu and the rest) take their own body formats and answer
 * in their own error fields.
 */
using System;
using System.Linq;
using System.Net;
using System.Reflection;
using System.Text;
using ALROREN.Center.Comm.Packets;
using Newtonsoft.Json.Linq;
using Tests.Shared;
using Xunit;

namespace ALROREN.Tests
{
    /// <summary>
    /// The client program's Web API as its Model starts it (StartWebApi: its routes on the branch port of the "c" section,
    /// here localhost:8090, through the self-host replacement), asked as the centre and the partners ask it, over
    /// the park tables on the stand-in.
    /// </summary>
    [Collection("ReportPlatform")]
    public class ClientWebApiTests
    {
        /// <summary>
        /// The park database shared by the ReportPlatform collection. Rows a test inserts stay for
        /// later tests, so each test uses its own plates, ids and card numbers or empties the
        /// tables it counts.
        /// </summary>
        readonly SqlServerStandIn db;

        public ClientWebApiTests(ParkDbFixture fixture)
        {
            db = fixture.Db;
        }

        static JToken Post(string path, JObject body)
        {
            // JSON routes go through here. The reply is parsed as a JToken because some routes,
            // such as the fenvelor lists, answer a bare array.
            return Post(path, body.ToString(), "application/json");
        }

        static JToken Post(string path, string body, string contentType)
        {
            return JToken.Parse(Send(path, body, contentType));
        }

        static string Send(string path, string body, string contentType)
        {
            // Each request builds a new Model and starts its Web API through the private
            // StartWebApi. The server taken from _apiService is closed in the finally block so the
            // next request can bind localhost:8090 again.
            var model = new ALROREN.Client.UI.ViewModels.Model();
            typeof(ALROREN.Client.UI.ViewModels.Model).GetMethod("StartWebApi", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(model, null);
            var server = (System.Web.Http.SelfHost.HttpSelfHostServer)typeof(ALROREN.Client.UI.ViewModels.Model)
                .GetField("_apiService", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(model);
            try
            {
                using (var client = new WebClient { Encoding = Encoding.UTF8 })
                {
                    client.Headers[HttpRequestHeader.ContentType] = contentType;
                    // WebClient throws on an HTTP error status. So every refusal these tests
                    // assert (404, 500, 510, 520, 530, 532) comes back with a success HTTP status
                    // and the code in its JSON body.
                    return client.UploadString("http://localhost:8090/" + path, body);
                }
            }
            finally
            {
                server.CloseAsync().Wait();
            }
        }

        static JObject Signed(string key, JObject data = null, JObject queryFormat = null)
        {
            // Without data the packet carries {"areaId": -1}, which the routes that need no
            // arguments receive. QueryFormat carries the paging (rowindex, pagesize) for list
            // routes. Signs is called once every field is set, and the signed packet is returned
            // as JSON ready to post.
            var packet = new ReqJsonPacket { From = "centre", BranchNo = "B001", Nonce = "7", Timestamp = DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss"), Data = data ?? new JObject { ["areaId"] = -1 }, QueryFormat = queryFormat };
            packet.Signs(key);
            return packet.ToJObject();
        }

        [Fact]
        public void GetStates_AnswersTheParksBerthsAndFreeBerths_ToASignedRequest()
        {
            db.Scalar("DELETE FROM Park_AreaParams");
            // Two areas: total 100 + 50 = 150 and available 40 + 5 = 45, which the handler answers
            // as total and remain.
            db.Scalar("INSERT INTO Park_AreaParams (AreaID, AreaNo, Total, Available) VALUES (1, 'A', 100, 40), (2, 'B', 50, 5)");

            var res = (JObject)Post("api.aspx/getstates", Signed("branch-key"));

            Assert.True((bool)res["status"], (string)res["message"]);
            Assert.Equal(150, (int)res["data"]["total"]);
            Assert.Equal(45, (int)res["data"]["remain"]);
        }

        [Fact]
        public void GetStates_RefusesARequestSignedWithAnotherKey()
        {
            // The packet is built exactly as in the passing test and only the key differs, so the
            // refusal comes from the signature check alone.
            var res = (JObject)Post("api.aspx/getstates", Signed("other-key"));

            Assert.False((bool)res["status"]);
            Assert.Equal(500, (int)res["code"]);
            Assert.Equal("请求包签名错误", (string)res["message"]);
        }

        [Fact]
        public void FenvelorParkDataSync_ListsEachSiteWithItsUsedAndFreeBerths()
        {
            db.Scalar("DELETE FROM Park_AreaParams");
            db.Scalar("INSERT INTO Park_AreaParams (AreaID, AreaNo, Total, Available) VALUES (1, 'A', 200, 50)");
            // Both sites point their DBConnection at this same database (@p0 is used twice). Site
            // 3 has an upload path; site 4's is empty, so it is left out of the list. Used berths
            // are total minus available: 200 - 50 = 150.
            db.Scalar("INSERT INTO Pub_Code (ID, Name, DBConnection, FileServerUploadPath) VALUES (3, 'North park', @p0, 'upload'), (4, 'Closed park', @p0, '')", db.ConnectionString);

            // the partner gets the data alone: the list of sites with an upload path
            var sites = (JArray)Post("fenvelor/api/park/sync", new JObject());

            // The partner route answers the bare list of sites, with no status or data wrapper.
            var site = (JObject)Assert.Single(sites);
            Assert.Equal("North park", (string)site["name"]);
            Assert.Equal(150, (int)site["used"]);
            Assert.Equal(50, (int)site["free"]);
        }

        [Fact]
        public void FenvelorParkBookingAdd_PostsTheBookingToTheSitesDataCentre_SignedWithItsKey()
        {
            // Site 5's data centre is the listener opened below on 18645, and 'site-key' is the
            // key the forwarded packet must be signed with.
            db.Scalar("INSERT INTO Pub_Code (ID, Name, DataCenterServiceAddress, DataCenterServiceKey) VALUES (5, 'Station park', 'http://127.0.0.1:18645', 'site-key')");
            var centre = new HttpListener();
            centre.Prefixes.Add("http://127.0.0.1:18645/");
            centre.Start();
            try
            {
                // The continuation waits for one request, reads its body and answers a success
                // envelope. It returns the request path and the parsed body, so the test can check
                // what was forwarded once Post has returned.
                var asked = centre.GetContextAsync().ContinueWith(t =>
                {
                    string body;
                    using (var r = new System.IO.StreamReader(t.Result.Request.InputStream)) body = r.ReadToEnd();
                    byte[] reply = Encoding.UTF8.GetBytes(new JObject { ["status"] = true, ["code"] = 0, ["message"] = "ok", ["data"] = new JObject() }.ToString());
                    t.Result.Response.ContentType = "application/json";
                    t.Result.Response.OutputStream.Write(reply, 0, reply.Length);
                    t.Result.Response.Close();
                    return Tuple.Create(t.Result.Request.Url.AbsolutePath, JObject.Parse(body));
                });

                // The partner's parkId picks site 5 from Pub_Code. The booking goes to its data
                // centre as a ReqJsonPacket with BranchNo "5", signed with the site's key, and
                // vehicleNumber is renamed licensePlate. The partner is answered success as the
                // string "true".
                var res = (JObject)Post("fenvelor/api/park/rules/new", new JObject { ["parkId"] = 5, ["vehicleNumber"] = "J50505", ["startTime"] = "2026-12-14 08:00:00" });

                Assert.Equal("true", (string)res["success"]);
                Assert.Equal("/api.aspx/park.booking.create", asked.Result.Item1);
                var packet = ReqJsonPacket.Create(asked.Result.Item2);
                Assert.Equal("5", packet.BranchNo);
                Assert.True(packet.Verify("site-key"));
                Assert.Equal("J50505", (string)packet.Data["licensePlate"]);
                Assert.Equal("2026-12-14 08:00:00", (string)packet.Data["startTime"]);
            }
            finally { centre.Stop(); }
        }

        [Fact]
        public void FenvelorInOutData_ListsEachSitesEntriesAndExitsWithTheirPictures_AndWhetherTheCarIsLongStay()
        {
            // the site keeps its own database: cards of the access schema, the park's records and the type list
            using (var site = new SqlServerStandIn("Site", "004_ALRORENAMDAL/db/ALROREN_AM.sql", "005_tordeniaosPark/db/Park.sql", "045_PELVOTOWebUI/db/WebUI.sql"))
            {
                // The site database is a second SqlServerStandIn, built from the three schema
                // scripts and disposed at the end of the using block. Only its connection string
                // is stored here, in Pub_Code as site 9.
                DateTime inAt = new DateTime(2030, 1, 1, 8, 0, 0), outAt = new DateTime(2030, 1, 1, 9, 30, 0);
                site.Scalar(@"INSERT INTO Park_InDataDetail (CardInID, InDateTime, InLicensePlate, Photo_In) VALUES (901, @p0, 'K90101', 'D:\up\in\901.jpg')", inAt);
                // Two exits at 09:30 whose entries were a year earlier. Exit 902 has a picture;
                // exit 903 has none and is left out of the answer.
                site.Scalar(@"INSERT INTO Park_InOutDataDetail2 (AutoID, CardInOutID, InDateTime, OutDateTime, OutLicensePlate, Photo_Out) VALUES (902, 92, @p0, @p1, 'K90202', 'D:\up\out\902.jpg'), (903, 93, @p0, @p1, 'K90303', NULL)", inAt.AddYears(-1), outAt);
                // Card M902 is in use (status 3), has park card type 26 and is bound to plate
                // K90202, so that exit is reported as 长期停放. K90101 has no card and is reported as
                // 临时停放.
                site.Scalar("INSERT INTO Pub_CardInfo (CardNo, CardID, CardMaterial, CardStatus) VALUES ('M902', 'M902', 1, 3)");
                site.Scalar("INSERT INTO Park_CardInfo (CardNo, ParkCardTypeID) VALUES ('M902', 26)");
                site.Scalar("INSERT INTO Park_CarInfo (CardNo, LicensePlateNo) VALUES ('M902', 'K90202')");
                db.Scalar(@"INSERT INTO Pub_Code (ID, Name, DBConnection, FileServerUploadPath, FileServerIISAddress) VALUES (9, 'Airport park', @p0, 'D:\up', 'http://files.local')", site.ConnectionString);

                // Only records after lastUpdateTime are listed, and the answer covers every site
                // in Pub_Code, so the test keeps just those of site 9.
                var records = ((JArray)Post("fenvelor/api/park/vehicle", new JObject { ["lastUpdateTime"] = "2029-12-31 00:00:00" }))
                    .Where(t => (int)t["parkId"] == 9).ToArray();

                // the exit without a picture is left out
                Assert.Equal(2, records.Length);
                // Entries report type 0 with their entry time and exits type 1 with their exit
                // time; the entry comes first in the list.
                Assert.Equal("K90101", (string)records[0]["vehicleNumber"]);
                Assert.Equal(0, (int)records[0]["type"]);
                Assert.Equal("2030-01-01 08:00:00", (string)records[0]["time"]);
                Assert.Equal("http://files.local/in/901.jpg", (string)records[0]["picture"]);
                Assert.Equal("临时停放", (string)records[0]["parkingType"]);
                Assert.Equal("K90202", (string)records[1]["vehicleNumber"]);
                Assert.Equal(1, (int)records[1]["type"]);
                Assert.Equal("2030-01-01 09:30:00", (string)records[1]["time"]);
                Assert.Equal("长期停放", (string)records[1]["parkingType"]);
            }
        }

        /// <summary>Seeds a car in area 1 (tariff 1: 15 free minutes, 5 the first hour, 3 each hour begun after) that came in at the given time.</summary>
        void SeedCarIn(long cardInId, string plate, DateTime inAt)
        {
            // Both tables are emptied, so area 1 and tariff 1 are the only ones. The stay is
            // written to both Park_InData and Park_InDataDetail under the same CardInID, with
            // AutoID equal to CardInID.
            db.Scalar("DELETE FROM Park_AreaParams");
            db.Scalar("DELETE FROM Park_ChargePeriod");
            db.Scalar("INSERT INTO Park_AreaParams (AreaID, AreaNo, TariffID, Total, Available) VALUES (1, 'A', 1, 100, 40)");
            // Columns in order: FreeMinutes 15, a first section of 60 minutes for 5, then 3 for
            // each further 60 minutes, with a MaxCharge of 50.
            db.Scalar("INSERT INTO Park_ChargePeriod (TariffID, FreeMinutes, FstSectTime, FstSectCharge, SectTime, SectCharge, MaxCharge) VALUES (1, 15, 60, 5, 60, 3, 50)");
            db.Scalar("INSERT INTO Park_InData (AutoID, CardInID, LicensePlate, InDateTime, AreaID) VALUES (@p0, @p0, @p1, @p2, 1)", cardInId, plate, inAt);
            db.Scalar("INSERT INTO Park_InDataDetail (CardInID, InDateTime, InLicensePlate, AreaID) VALUES (@p0, @p1, @p2, 1)", cardInId, inAt, plate);
        }

        /// <summary>The kiosk's calc as 116's CaCenterUtil.CalcParkChargeInfo posts it (plate, no end time).</summary>
        static JObject Calc(string plate)
        {
            // Credential type 1 makes the credential a plate. calcendtime 1970-01-01 00:00:00 is
            // the no-end-time value, so the stay is charged up to the moment of the call.
            return (JObject)Post("api.aspx/calc", Signed("branch-key", new JObject
            {
                ["credentialtype"] = 1, ["credential"] = plate, ["calcendtime"] = "1970-01-01 00:00:00", ["wsNo"] = "K1", ["payType"] = "2",
            }));
        }

        [Fact]
        public void CalcThenCommit_ChargesTheStayByItsAreasTariff_AndThePaymentClearsWhatIsOwed()
        {
            // The car came in 150 minutes ago. Past the 15 free minutes, the first 60 minutes cost
            // 5 and the remaining 90 begin two more hours at 3 each: 5 + 3 + 3 = 11.
            SeedCarIn(7101, "C71010", DateTime.Now.AddMinutes(-150));

            var calc = Calc("C71010");

            Assert.True((bool)calc["status"], (string)calc["message"]);
            var fee = (JObject)calc["data"];
            // Nothing is paid yet, so amount equals parkcost. The calc also opens an order whose
            // number starts with "CA", and returns the calcendtime, entertime, numno and calcId
            // the commit sends back.
            Assert.Equal("11.00", (string)fee["parkcost"]);
            Assert.Equal("11.00", (string)fee["amount"]);
            Assert.Equal(7101, (long)fee["cardInId"]);
            string orderNo = (string)fee["orderNo"];
            Assert.StartsWith("CA", orderNo);

            // the kiosk's cash commit (116 CaCenterUtil.CommitParkChargeInfo) of what the calc answered
            var commit = (JObject)Post("api.aspx/commit", Signed("branch-key", new JObject
            {
                ["credentialtype"] = 1, ["credential"] = "C71010", ["calcendtime"] = fee["calcendtime"], ["numno"] = fee["numno"], ["carno"] = "C71010",
                ["entertime"] = fee["entertime"], ["parkcost"] = "11.00", ["amount"] = "11.00", ["payType"] = 2, ["orderNo"] = orderNo,
                ["thirdPayId"] = "", ["onlyPartialFee"] = "0", ["thirdPayTime"] = DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss"), ["calcId"] = fee["calcId"],
            }));

            // The commit echoes the calc's own calcendtime, numno, entertime and calcId with the
            // amount. On success the answer's flag is 1, the order history row gets status 1, and
            // the 11 lands on the stay's detail record.
            Assert.True((bool)commit["status"], (string)commit["message"]);
            Assert.Equal(1, (int)commit["data"]["flag"]);
            Assert.Equal(1L, Convert.ToInt64(db.Scalar("SELECT Status FROM Pay_OrderHistory WHERE OrderNo = @p0", orderNo)));
            Assert.Equal(11m, Convert.ToDecimal(db.Scalar("SELECT Amount FROM Park_InDataDetail WHERE CardInID = 7101")));
            // paid: the stay owes nothing more, and the paid order can't be paid again
            Assert.Equal("0.00", (string)Calc("C71010")["data"]["amount"]);
            // The repeat carries only plate, cost and order number, and it is refused with 520,
            // the same code park.out.notice gives a car that still owes.
            var again = (JObject)Post("api.aspx/commit", Signed("branch-key", new JObject { ["credentialtype"] = 1, ["credential"] = "C71010", ["parkcost"] = "11.00", ["orderNo"] = orderNo }));
            Assert.False((bool)again["status"]);
            Assert.Equal(520, (int)again["code"]);
        }

        [Fact]
        public void ParkOrderHandlers_AnswerTheWaitingOrder_AndCancelIt()
        {
            // The car came in 50 minutes ago: past the 15 free minutes but inside the first
            // 60-minute section, so the fee is 5.00. The order waits with status 0 until it is
            // paid or cancelled.
            SeedCarIn(7202, "C72020", DateTime.Now.AddMinutes(-50));
            string orderNo = (string)Calc("C72020")["data"]["orderNo"];

            var order = (JObject)Post("api.aspx/park.order.get", Signed("branch-key", new JObject { ["orderNo"] = orderNo }));
            Assert.True((bool)order["status"], (string)order["message"]);
            Assert.Equal(0, (int)order["data"]["status"]);
            Assert.Equal("5.00", (string)order["data"]["parkcost"]);

            // as 076's park client cancels it: the plate (type 1) and the order
            var cancel = (JObject)Post("api.aspx/park.charge.cancel", Signed("branch-key", new JObject { ["credentialtype"] = 1, ["credential"] = "C72020", ["orderNo"] = orderNo }));
            Assert.True((bool)cancel["status"], (string)cancel["message"]);
            // After the cancel the order reads OrderStatus.Cancel, and no Park_InChargeTemp row is
            // left for the plate, whose rows are kept under CardId.
            Assert.Equal((int)tordenia.os.Common.OrderStatus.Cancel, (int)Post("api.aspx/park.order.get", Signed("branch-key", new JObject { ["orderNo"] = orderNo }))["data"]["status"]);
            Assert.Equal(0L, Convert.ToInt64(db.Scalar("SELECT COUNT(*) FROM Park_InChargeTemp WHERE CardId = 'C72020'")));

            // An order number that was never issued is answered 530, not 404.
            var missing = (JObject)Post("api.aspx/park.order.get", Signed("branch-key", new JObject { ["orderNo"] = "CA999" }));
            Assert.False((bool)missing["status"]);
            Assert.Equal(530, (int)missing["code"]);
        }

        [Fact]
        public void ParkEInvoiceOpenNotice_RecordsTheCloudsInvoice_AndLinksItsOrdersOnce()
        {
            // Two paid orders (status 1) of 8 and 4, which together make the invoice amount of 12;
            // both have AreaID 0.
            db.Scalar("INSERT INTO Pay_Order (OrderNo, AreaID, Amount, Status) VALUES ('CA000000000079001', 0, 8, 1), ('CA000000000079002', 0, 4, 1)");
            // as 076's NotifyParkOpenResult sends it (011 CaCenterUtil.NotifyEinvoiceOpenResult): every value a string, no plate
            var notice = new JObject
            {
                ["gfmc"] = "Buyer Ltd", ["gfnsrsbh"] = "91330100", ["gfdzdh"] = "1 Buyer Road", ["gfyhmczh"] = "Bank 6222", ["email"] = "b@x.local",
                ["mobile"] = "13800000000", ["remark"] = "", ["createTime"] = "2026-12-01 10:00:00.000", ["orderNo"] = "CA000000000079001,CA000000000079002",
                ["licensePlate"] = "", ["amount"] = "12", ["einvoiceCode"] = "E79", ["einvoiceNumber"] = "N79", ["url"] = "http://cat.local/inv/79",
                ["platformType"] = "1", ["account"] = "acc", ["xfnsrsbh"] = "91110000", ["xfmc"] = "Seller", ["einvoiceType"] = "1", ["taxType"] = "0", ["taxDiskType"] = "0",
            };

            // The notice lists both orders in one comma-separated orderNo. The invoice is stored
            // with status 4 and the cloud's code and number, and each listed order gets its
            // EInvoiceID.
            var res = (JObject)Post("api.aspx/park.einvoice.open.notice", Signed("branch-key", notice));
            Assert.True((bool)res["status"], (string)res["message"]);
            long id = Convert.ToInt64(db.Scalar("SELECT EInvoiceID FROM Pay_EInvoice WHERE EInvoiceCode = 'E79' AND EInvoiceNumber = 'N79' AND Status = 4 AND Amount = 12"));
            Assert.Equal(2L, Convert.ToInt64(db.Scalar("SELECT COUNT(*) FROM Pay_Order WHERE EInvoiceID = @p0", id)));

            // the cloud's notice again: its orders carry an invoice already
            var again = (JObject)Post("api.aspx/park.einvoice.open.notice", Signed("branch-key", notice));
            // The repeat is refused with code 1 rather than with one of the 4xx or 5xx codes the
            // other refusals in this class use.
            Assert.False((bool)again["status"]);
            Assert.Equal(1, (int)again["code"]);
        }

        [Fact]
        public void ParkExitHandlers_NoteTheChangeOwed_RecordAStayNotCleared_AndAnswerTheBoundDiscount()
        {
            SeedCarIn(7303, "C73030", DateTime.Now.AddMinutes(-50));
            string orderNo = (string)Calc("C73030")["data"]["orderNo"];
            // A discount bound to the plate and valid until tomorrow; park.bindcard.get answers
            // its name in message, not in data.
            db.Scalar("INSERT INTO Park_DiscountBindInfo (PlateNo, DiscountName, ValidTime) VALUES ('C73030', 'Mall 2 hours', @p0)", DateTime.Now.AddDays(1));

            // as 116's CaCenterUtil.2 posts them from the kiosk's cash page
            var confirm = (JObject)Post("api.aspx/park.exit.confirm", Signed("branch-key", new JObject { ["orderNo"] = orderNo, ["amount"] = "5.00", ["notDispensed"] = 2.0, ["payType"] = "2", ["nonce"] = "n1" }));
            // notDispensed 2.0 is the change the kiosk owes. It is noted in the order's Remark,
            // which the test checks only for containing "2".
            Assert.True((bool)confirm["status"], (string)confirm["message"]);
            Assert.Contains("2", (string)db.Scalar("SELECT Remark FROM Pay_Order WHERE OrderNo = @p0", orderNo));

            var bound = (JObject)Post("api.aspx/park.bindcard.get", Signed("branch-key", new JObject { ["licensePlate"] = "C73030", ["calcendtime"] = DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss") }));
            Assert.True((bool)bound["status"]);
            Assert.Equal("Mall 2 hours", (string)bound["message"]);

            var notCleared = (JObject)Post("api.aspx/park.notclearing.add", Signed("branch-key", new JObject
            {
                ["outdate"] = "2026-12-14 10:00:00", ["licensePlate"] = "C73030", ["amount"] = 5.0, ["flag"] = 1, ["errorCode"] = 404, ["deviceType"] = 102, ["entertime"] = "2026-12-14 09:10:00",
            }));
            // This route reports success by code 200. The stay not cleared, posted with flag 1 and
            // deviceType 102, becomes one Park_AbnormalData row for the plate with InOutFlag 2 and
            // AbnormalType 1.
            Assert.Equal(200, (int)notCleared["code"]);
            Assert.Equal(1L, Convert.ToInt64(db.Scalar("SELECT COUNT(*) FROM Park_AbnormalData WHERE LicensePlate = 'C73030' AND InOutFlag = 2 AND AbnormalType = 1")));
        }

        [Fact]
        public void PayHandlers_AlipayWapPayEndsUnpaidAtTheGatewayStandIn_AndTheQrcodesAreTheCloudsLinks()
        {
            SeedCarIn(7404, "C74040", DateTime.Now.AddMinutes(-50));
            string orderNo = (string)Calc("C74040")["data"]["orderNo"];

            // as 076's OrderBusiness.AlipayWapPay asks it: the gateway stand-in hands out no request token, so no pay page
            var wap = (JObject)Post("api.aspx/alipay.wappay", Signed("branch-key", new JObject { ["orderNo"] = orderNo, ["payRequestSource"] = 1, ["callbackUrl"] = null, ["notifyUrl"] = null }));
            // The failure leaves the order as the calc made it: park.order.get still answers
            // status 0.
            Assert.False((bool)wap["status"]);
            Assert.StartsWith("支付宝下单失败", (string)wap["message"]);
            Assert.Equal(0, (int)Post("api.aspx/park.order.get", Signed("branch-key", new JObject { ["orderNo"] = orderNo }))["data"]["status"]);

            // One cloud listener serves both calls below. Each AnswerCloud task is started before
            // its post, so the listener is already being read when the handler calls out.
            var cloud = new HttpListener();
            cloud.Prefixes.Add("http://127.0.0.1:18644/");
            cloud.Start();
            try
            {
                // as the kiosk's WeChat page (116 UnifiedReceivablesQrcode) asks it: the order goes to the cloud, its link comes back
                var asked = System.Threading.Tasks.Task.Run(() => ParkReportJobTests.AnswerCloud(cloud, "GetUnifiedReceivablesQrcode", 0, "http://cat.local/pay?o=" + orderNo));
                var unified = (JObject)Post("api.aspx/cat.unifiedReceivablesQrcode.get", Signed("branch-key", new JObject { ["orderNo"] = orderNo, ["wsNo"] = "K1", ["sourceFlag"] = "-3" }));
                Assert.True((bool)unified["status"], (string)unified["message"]);
                Assert.Equal("http://cat.local/pay?o=" + orderNo, (string)unified["data"]["qrcode"]);
                // The call the cloud received must carry the order number, and the cloud's answer,
                // the link, becomes data.qrcode.
                Assert.Contains(orderNo, asked.Result.ToString());

                // the kiosk's start page: the pay code of the park the cloud knows as CatAreaID
                var parkAsked = System.Threading.Tasks.Task.Run(() => ParkReportJobTests.AnswerCloud(cloud, "GetParkPayQrcode", 0, "http://cat.local/park?a=7"));
                // The packet's data is the default {"areaId": -1}, yet the call to the cloud
                // carries areaId "7".
                var park = (JObject)Post("api.aspx/cat.parkPayQrcode.get", Signed("branch-key"));
                Assert.Equal("http://cat.local/park?a=7", (string)park["data"]["qrcode"]);
                Assert.Equal("7", parkAsked.Result.Elements().Single(e => e.Name.LocalName == "areaId").Value);
            }
            finally { cloud.Stop(); }
        }

        [Fact]
        public void PubCardHandlers_IssueAPlateCardOfTheTypeSent_ListIt_AndCancelItByThePlate()
        {
            // as 011's CaCenterUtil.IssueCard posts a monthly card (26) for a plate
            var issue = Signed("branch-key", new JObject
            {
                ["NumNo"] = "C75050", ["FuncType"] = "26", ["Park"] = new JObject { ["StartDate"] = "2026-12-01 00:00:00", ["ExpiryDate"] = "2027-12-01 00:00:00" },
            });
            // FuncType 26 issues a park card of that type for the plate in NumNo. The plate
            // becomes the CardID, a CardNo is generated and returned, and CardMaterial is 4.
            // Sending the same packet again is refused with 510.
            var add = (JObject)Post("api.aspx/pub.card.add", issue);
            Assert.True((bool)add["status"], (string)add["message"]);
            string cardNo = (string)add["data"]["CardNo"];
            Assert.Equal(4L, Convert.ToInt64(db.Scalar("SELECT CardMaterial FROM Pub_CardInfo WHERE CardNo = @p0 AND CardID = 'C75050'", cardNo)));
            Assert.Equal(26L, Convert.ToInt64(db.Scalar("SELECT ParkCardTypeID FROM Park_CardInfo WHERE CardNo = @p0", cardNo)));
            Assert.Equal(510, (int)Post("api.aspx/pub.card.add", issue)["code"]);
            // as 076's CardBusiness.GetCardList lists it (005's CardModel.From): the issued card, in use (3)
            var listed = (JArray)Post("api.aspx/pub.cards.get", Signed("branch-key", new JObject { ["NumNo"] = "C75050", ["Status"] = "3" }, new JObject { ["rowindex"] = 0, ["pagesize"] = 10 }))["data"];
            // The list is paged by QueryFormat and filtered by NumNo and Status "3";
            // CardModel.From parses the single entry.
            var card = tordenia.os.Park.Card.CardModel.From(listed.Single());
            Assert.Equal(cardNo, card.CardNo);
            Assert.Equal(26, card.ParkCardTypeID);

            var cancel = (JObject)Post("api.aspx/pub.card.cancel", Signed("branch-key", new JObject { ["CredentialType"] = "1", ["Credential"] = "C75050" }));
            Assert.True((bool)cancel["status"], (string)cancel["message"]);
            // Cancelling by plate (CredentialType "1") sets the card's CardStatus to 6.
            Assert.Equal(6L, Convert.ToInt64(db.Scalar("SELECT CardStatus FROM Pub_CardInfo WHERE CardNo = @p0", cardNo)));
            // cancelled, the plate names no card any more
            Assert.Equal(404, (int)Post("api.aspx/pub.card.cancel", Signed("branch-key", new JObject { ["CredentialType"] = "1", ["Credential"] = "C75050" }))["code"]);
        }

        [Fact]
        public void ParkOrderListAndChargeExist_ListTheCarsOrdersByPage_AndTellWhenTheStayWasPaidOnline()
        {
            SeedCarIn(7606, "C76060", DateTime.Now.AddMinutes(-50));
            var fee = (JObject)Calc("C76060")["data"];
            string orderNo = (string)fee["orderNo"];
            // The range brackets now by an hour each way, so the order the calc just opened falls
            // inside it.
            var range = new JObject { ["OrderNo"] = null, ["CredentialType"] = 1, ["Credential"] = "C76060",
                ["ChargeTimeStart"] = DateTime.Now.AddHours(-1).ToString("yyyy-MM-dd HH:mm:ss"), ["ChargeTimeEnd"] = DateTime.Now.AddHours(1).ToString("yyyy-MM-dd HH:mm:ss") };

            // as 011's GetParkOrderListByQueryFormat pages it
            var list = (JObject)Post("api.aspx/park.order.list", Signed("branch-key", range, new JObject { ["rowindex"] = 0, ["pagesize"] = 10 }));
            Assert.True((bool)list["status"], (string)list["message"]);
            Assert.Equal(orderNo, (string)((JArray)list["data"]).Single()["orderNo"]);
            // A second page (rowindex 1, pagesize 10) is empty, because only one order of this
            // plate lies in the range.
            Assert.Empty((JArray)Post("api.aspx/park.order.list", Signed("branch-key", range, new JObject { ["rowindex"] = 1, ["pagesize"] = 10 }))["data"]);

            // the kiosk's poll (116 ChargeExist) for a payment by Alipay, WeChat or the unified code since its own calc
            var poll = new JObject { ["licensePlate"] = "C76060", ["afterTime"] = fee["calcendtime"], ["payType"] = "5,7,10" };
            // afterTime is the calc's own calcendtime, and payType lists 5, 7 and 10. Before the
            // commit nothing matches. The commit below pays by type 5 after that time, so the poll
            // then finds it with its order number.
            Assert.False((bool)Post("api.aspx/park.charge.exist", Signed("branch-key", poll))["data"]["exist"]);
            var commit = (JObject)Post("api.aspx/commit", Signed("branch-key", new JObject
            {
                ["credentialtype"] = 1, ["credential"] = "C76060", ["calcendtime"] = fee["calcendtime"], ["carno"] = "C76060", ["entertime"] = fee["entertime"],
                ["parkcost"] = fee["parkcost"], ["amount"] = fee["amount"], ["payType"] = 5, ["orderNo"] = orderNo, ["calcId"] = fee["calcId"],
            }));
            Assert.True((bool)commit["status"], (string)commit["message"]);
            var exist = (JObject)Post("api.aspx/park.charge.exist", Signed("branch-key", poll))["data"];
            Assert.True((bool)exist["exist"]);
            Assert.Equal(orderNo, (string)exist["orderNo"]);
        }

        [Fact]
        public void ParkBookingAndLaneHandlers_BookAPlateOnce_CancelTheBooking_AndListTheLanesByDirection()
        {
            // as 116's AddBookingOrder posts it
            var booking = new JObject { ["licensePlate"] = "C77070", ["startTime"] = "2026-12-20 08:00:00", ["endTime"] = "2026-12-20 18:00:00" };
            // A created booking is stored under its plate with Status 1; booking the same plate
            // again is refused with 510.
            var create = (JObject)Post("api.aspx/park.booking.create", Signed("branch-key", booking));
            Assert.True((bool)create["status"], (string)create["message"]);
            string orderNo = (string)create["data"]["orderno"];
            Assert.Equal("C77070", (string)db.Scalar("SELECT Credential FROM Park_BookingOrder WHERE OrderNo = @p0 AND Status = 1", orderNo));
            Assert.Equal(510, (int)Post("api.aspx/park.booking.create", Signed("branch-key", booking))["code"]);

            // Cancel sets the booking's Status to 2; a second cancel of the same order finds
            // nothing to cancel and gets 404.
            Assert.True((bool)Post("api.aspx/park.booking.cancel", Signed("branch-key", new JObject { ["orderNo"] = orderNo }))["status"]);
            Assert.Equal(2L, Convert.ToInt64(db.Scalar("SELECT Status FROM Park_BookingOrder WHERE OrderNo = @p0", orderNo)));
            Assert.Equal(404, (int)Post("api.aspx/park.booking.cancel", Signed("branch-key", new JObject { ["orderNo"] = orderNo }))["code"]);

            // a booking the cloud's administrator must approve (011's AddBookingOrderValid, approval status 7) waits for the
            // park's consent; 011's AgreeBookingOrder / RejectBookingOrder book or refuse it once
            booking["approvalResult"] = "7";
            // createvalid stores the booking with Status 0, and agree sets it to 1. A reject after
            // that gets 404, as the booking is no longer waiting.
            string agreed = (string)Post("api.aspx/park.booking.createvalid", Signed("branch-key", booking))["data"]["orderno"];
            Assert.Equal(0L, Convert.ToInt64(db.Scalar("SELECT Status FROM Park_BookingOrder WHERE OrderNo = @p0", agreed)));
            Assert.True((bool)Post("api.aspx/park.booking.agree", Signed("branch-key", new JObject { ["orderNo"] = agreed }))["status"]);
            Assert.Equal(1L, Convert.ToInt64(db.Scalar("SELECT Status FROM Park_BookingOrder WHERE OrderNo = @p0", agreed)));
            Assert.Equal(404, (int)Post("api.aspx/park.booking.reject", Signed("branch-key", new JObject { ["orderNo"] = agreed }))["code"]);

            // Park_Controller is emptied so only these two lanes count. InOutFlag 1 is the entry
            // and 2 the exit, and park.out.controllers answers only the exit.
            db.Scalar("DELETE FROM Park_Controller");
            db.Scalar("INSERT INTO Pub_DeviceInfo (DeviceID, DeviceName, DeviceTypeID) VALUES (61, 'Lane in', 2), (62, 'Lane out', 2)");
            db.Scalar("INSERT INTO Park_Controller (ControllerNo, DeviceID, FullName, InOutFlag) VALUES ('C61', 61, 'North entry', 1), ('C62', 62, 'North exit', 2)");
            // as 076's ControllerBusiness reads them: controllerNo, fullName, deviceID
            Assert.Equal(2, ((JArray)Post("api.aspx/park.controllers", Signed("branch-key"))["data"]).Count);
            var exits = (JArray)Post("api.aspx/park.out.controllers", Signed("branch-key"))["data"];
            Assert.Equal("C62", (string)exits.Single()["controllerNo"]);
            Assert.Equal("North exit", (string)exits.Single()["fullName"]);
            Assert.Equal(62, (int)exits.Single()["deviceID"]);
        }

        [Fact]
        public void ParkInHandlers_AnswerTheCarsStay_AndWhereItStands_AsTheCloudReadsThem()
        {
            // The car came in 30 minutes ago into area A. The area's PAreaNO is set to "P" and the
            // car's place to "B2-017".
            SeedCarIn(7801, "C78080", DateTime.Now.AddMinutes(-30));
            db.Scalar("UPDATE Park_AreaParams SET PAreaNO = 'P' WHERE AreaID = 1");
            db.Scalar("UPDATE Park_InData SET CarPlace = 'B2-017' WHERE CardInID = 7801");

            // as 011's CaCenterUtil.GetParkInInfo posts it (076 CarBusiness reads numno, carno, entertime, parkposi ...)
            var info = (JArray)Post("api.aspx/park.in.info", Signed("branch-key", new JObject { ["credentialtype"] = "1", ["credential"] = "C78080", ["starttime"] = "", ["endtime"] = "" }))["data"];
            // parkposi is the area number "A", not the car's place; park.in.area answers the place
            // as site.
            Assert.Equal("C78080", (string)info.Single()["carno"]);
            Assert.Equal("A", (string)info.Single()["parkposi"]);

            // as 011's CaCenterUtil.GetParkArea posts it (076 reads areaNo, site, pAreaNo; no data: not in)
            var area = (JObject)Post("api.aspx/park.in.area", Signed("branch-key", new JObject { ["licensePlate"] = "C78080" }))["data"];
            Assert.Equal("A", (string)area["areaNo"]);
            Assert.Equal("B2-017", (string)area["site"]);
            Assert.Equal("P", (string)area["pAreaNo"]);
            // A plate that is not in the park gets no data: the field is either missing or null.
            Assert.False(((JObject)Post("api.aspx/park.in.area", Signed("branch-key", new JObject { ["licensePlate"] = "C78081" }))).TryGetValue("data", out var none) && none.Type != JTokenType.Null);
        }

        [Fact]
        public void ParkLockCarHandlers_LockThePlateOnce_AndUnlockIt()
        {
            // as 076's CarBusiness locks, confirms and unlocks through 011's CaCenterUtil
            var plate = new JObject { ["licensePlate"] = "C78080" };
            // Lock and its confirm leave one row for the plate with Status 1 and no UnlockDate.
            // The unlock confirm leaves one with Status 0 and UnlockDate set.
            Assert.True((bool)Post("api.aspx/park.lockcar", Signed("branch-key", plate))["status"]);
            Assert.True((bool)Post("api.aspx/park.lockcar.confirm", Signed("branch-key", plate))["status"]);
            Assert.Equal(1L, Convert.ToInt64(db.Scalar("SELECT COUNT(*) FROM Park_LockCar WHERE LicensePlate = 'C78080' AND Status = 1 AND UnlockDate IS NULL")));

            Assert.True((bool)Post("api.aspx/park.unlockcar.confirm", Signed("branch-key", plate))["status"]);
            Assert.Equal(1L, Convert.ToInt64(db.Scalar("SELECT COUNT(*) FROM Park_LockCar WHERE LicensePlate = 'C78080' AND Status = 0 AND UnlockDate IS NOT NULL")));
        }

        [Fact]
        public void ParkMonthlyCardHandlers_ListTheTariffs_AnswerTheCardsFee_OrderTheRenewal_AndRenewIt()
        {
            db.Scalar("DELETE FROM Park_MonthTariff");
            // Tariff 3 costs 150 a month. Card M79090, with the plate C79090 as CardID and NumNo,
            // has type 26, is on tariff 3 and expires at the end of 2026.
            db.Scalar("INSERT INTO Park_MonthTariff (TariffID, TariffName, Charge) VALUES (3, 'Resident', 150)");
            db.Scalar("INSERT INTO Pub_CardInfo (CardNo, CardID, NumNo, CardMaterial, CardStatus) VALUES ('M79090', 'C79090', 'C79090', 4, 3)");
            db.Scalar("INSERT INTO Park_CardInfo (CardNo, ParkCardTypeID, MonthTariff, ExpiryDate) VALUES ('M79090', 26, 3, '2026-12-31 23:59:59')");

            // as 076's CardBusiness.GetMonthTariff and OrderBusiness.GetMonthCardChargeInfo read them
            var tariff = (JObject)((JArray)Post("api.aspx/park.monthtariffs.get", Signed("branch-key"))["data"]).Single();
            Assert.Equal("Resident", (string)tariff["TariffName"]);
            var plate = new JObject { ["credentialtype"] = 1, ["credential"] = "C79090", ["isGetInParkInfo"] = 0 };
            // The card is found by its plate (credential type 1), and monthlyrent is the tariff's
            // 150 shown with two decimals.
            var info = (JObject)Post("api.aspx/park.mcard.info", Signed("branch-key", plate))["data"];
            Assert.Equal("150.00", (string)info["monthlyrent"]);
            Assert.Equal("2026-12-31 23:59:59", (string)info["expirydate"]);
            Assert.Equal("C79090", (string)info["carno"]);

            // the renewal's order as 011's CreateMonthlyCardOrder posts it, waiting for its payment
            var created = (JObject)Post("api.aspx/park.mcard.order.create", Signed("branch-key", new JObject
            {
                ["credentialType"] = 1, ["credential"] = "C79090", ["aeceivable"] = "300.00", ["amount"] = "300.00", ["preExpireDate"] = "2026-12-31 23:59:59",
                ["currExpireDate"] = "2027-02-28 23:59:59", ["payType"] = 5, ["isGroupCharge"] = false, ["groupID"] = "0", ["wsNo"] = "W1", ["remark"] = null, ["payMonth"] = 2,
            }))["data"];
            // The order is created waiting (Status 0), as ChargeType 1, for 300, that is two
            // months at 150. It names the card M79090 that stands behind the plate.
            Assert.Equal("M79090", (string)created["cardNo"]);
            string orderNo = (string)created["orderNo"];
            Assert.Equal(0L, Convert.ToInt64(db.Scalar("SELECT Status FROM Pay_Order WHERE OrderNo = @p0 AND ChargeType = 1 AND Amount = 300", orderNo)));

            // the paid order committed as 011's CommitMonthCardCharge posts it: two months on
            var charge = (JObject)Post("api.aspx/park.mcard.charge", Signed("branch-key", new JObject
            {
                ["credentialtype"] = 1, ["credential"] = "C79090", ["number"] = 2, ["paytype"] = 5, ["isGroupCharge"] = "False", ["groupID"] = "0", ["orderNo"] = orderNo,
            }));
            // Committing the paid order for 2 months moves the expiry from 2026-12-31 23:59:59 to
            // 2027-02-28 23:59:59. The charge is recorded with BillSN equal to the order number
            // and Paicl 300.
            Assert.True((bool)charge["status"], (string)charge["message"]);
            Assert.Equal("2027-02-28 23:59:59", (string)Post("api.aspx/park.mcard.info", Signed("branch-key", plate))["data"]["expirydate"]);
            Assert.Equal(300m, Convert.ToDecimal(db.Scalar("SELECT Paicl FROM Park_MonthlyCharge WHERE CardNo = 'M79090' AND BillSN = @p0 AND PayMonth = 2", orderNo)));
            // A plate with no card behind it is answered 404.
            Assert.Equal(404, (int)Post("api.aspx/park.mcard.info", Signed("branch-key", new JObject { ["credentialtype"] = 1, ["credential"] = "X00000" }))["code"]);
        }

        [Fact]
        public void ParkOutNotice_AnswersTheFeeOwed_AndOpensTheLaneForACarOwingNothing()
        {
            // C87010 came in 150 minutes ago and owes 11.00, as in the calc test. C87020 came in
            // 10 minutes ago, inside the 15 free minutes, and is written only to Park_InData.
            SeedCarIn(8701, "C87010", DateTime.Now.AddMinutes(-150));
            db.Scalar("INSERT INTO Park_InData (AutoID, CardInID, LicensePlate, InDateTime, AreaID) VALUES (8702, 8702, 'C87020', @p0, 1)", DateTime.Now.AddMinutes(-10));
            db.Scalar("DELETE FROM Park_Controller");
            db.Scalar("INSERT INTO Pub_DeviceInfo (DeviceID, DeviceName, DeviceTypeID) VALUES (87, 'Lane 87', 2)");
            // The only lane is exit controller C87 on device 87, and the notice names the lane by
            // deviceID.
            db.Scalar("INSERT INTO Park_Controller (ControllerNo, DeviceID, FullName, InOutFlag, Address) VALUES ('C87', 87, 'West exit', 2, 7)");
            // as 011's NoticeOutPark posts it for a plate scanned at exit lane 87
            Func<string, JObject> notice = plate => (JObject)Post("api.aspx/park.out.notice", Signed("branch-key", new JObject
            {
                ["deviceID"] = 87, ["credentialType"] = 1, ["credential"] = plate, ["openId"] = "0", ["scanTool"] = "0", ["checkWaitingCar"] = "True",
            }));

            var owing = notice("C87010");
            // A car that still owes is answered 520, with the fee and a calcId in data.
            Assert.Equal(520, (int)owing["code"]);
            Assert.Equal("11.00", (string)owing["data"]["amount"]);
            Assert.True((long)owing["data"]["calcId"] >= 0);

            // within the free minutes: the lane's barrier is sent the open command (no card server answers here)
            Assert.Equal("远程开闸失败", (string)notice("C87020")["message"]);
            // C87030 was never seeded, so there is no stay to charge and the answer is 404.
            Assert.Equal(404, (int)notice("C87030")["code"]);
        }

        [Fact]
        public void ParkMonthlyCardOnlinePayCreate_RecordsTheApplication_ForTheParksUploadJob()
        {
            // as 011's MonthlyCardOnlinePay posts it (076 CardBusiness reads only the status)
            var res = (JObject)Post("api.aspx/park.monthlycardonlinepay.create", Signed("branch-key", new JObject
            {
                ["name"] = "Li Lei", ["tariffID"] = 3, ["mobile"] = "13800000001", ["licensePlate"] = "C79191", ["tariffName"] = "Resident",
            }));

            // The application is read back through ParkFactory's ICarService rather than by SQL,
            // picking this plate from the pending list; the factory is disposed afterwards.
            Assert.True((bool)res["status"], (string)res["message"]);
            using (var factory = new ALROREN.Park.ParkFactory())
            {
                var pending = factory.GetService<ALROREN.Park.Car.ICarService>().GetMonthlyCardOnlinePays().Single(m => m.LicensePlate == "C79191");
                Assert.Equal(3, pending.TariffID);
                Assert.Equal("13800000001", pending.Mobile);
            }
        }

        [Fact]
        public void ParkDayBriefReport_AnswersEachDaysTakings_AsTheCloudReadsThem()
        {
            db.Scalar("DELETE FROM Park_InOutDataDetail");
            // The table is emptied so only these exits count. On 2026-11-02, 10 with PayType 2
            // goes to cash and 6 with PayType 7 to MobileWXAmount, for a Total of 16. On
            // 2026-11-03 there is one exit, so OutCount is 1.
            db.Scalar("INSERT INTO Park_InOutDataDetail (CardNo, InDateTime, OutDateTime, Amount, PayType) VALUES ('T1', '2026-11-02 08:00:00', '2026-11-02 09:00:00', 10, 2), ('T2', '2026-11-02 10:00:00', '2026-11-02 12:00:00', 6, 7), ('T3', '2026-11-03 10:00:00', '2026-11-03 11:00:00', 4, 2)");

            // as 011's GetParkDayBriefReport posts it
            var days = (JArray)Post("api.aspx/park.daybrief.report", Signed("branch-key", new JObject { ["begindate"] = "2026-11-02", ["enddate"] = "2026-11-03" }))["data"];

            Assert.Equal(new[] { "2026-11-02", "2026-11-03" }, days.Select(d => (string)d["stat_date"]));
            Assert.Equal(10m, (decimal)days[0]["cash"]);
            Assert.Equal(6m, (decimal)days[0]["MobileWXAmount"]);
            Assert.Equal(16m, (decimal)days[0]["Total"]);
            Assert.Equal(1, (int)days[1]["OutCount"]);
        }

        [Fact]
        public void GateCardsGet_AnswersTheGateCardOfTheNumberSent()
        {
            // Both cards are in use in Pub_CardInfo, but the gate part of G84002 has CardStatus 4.
            // So a status-3 query by NumNo finds only G84001, and N84002 gives an empty list.
            db.Scalar("INSERT INTO Pub_CardInfo (CardNo, CardID, NumNo, CardMaterial, CardStatus) VALUES ('G84001', 'ID84001', 'N84001', 1, 3), ('G84002', 'ID84002', 'N84002', 1, 3)");
            db.Scalar("INSERT INTO Gate_CardInfo (CardNo, CardTypeID, CardStatus, StartDate, ExpiryDate) VALUES ('G84001', 2, 3, '2026-01-01 00:00:00', '2027-01-01 00:00:00'), ('G84002', 2, 4, '2026-01-01 00:00:00', '2027-01-01 00:00:00')");

            // as 076's CardBusiness asks for a through (SECCARD) card: the number as NumNo, in use (3)
            var res = (JObject)Post("api.aspx/gate.cards.get", Signed("branch-key", new JObject { ["CardNo"] = "", ["CardID"] = "", ["NumNo"] = "N84001", ["UserNo"] = "", ["UserName"] = "", ["FuncType"] = "", ["CardMaterial"] = "", ["Status"] = "3", ["IncludeQrcode"] = "false" }));

            Assert.True((bool)res["status"], (string)res["message"]);
            var card = tordenia.os.Park.Card.CardModel.From(((JArray)res["data"]).Single());
            Assert.Equal("ID84001", card.CardID);
            Assert.Equal(new DateTime(2027, 1, 1), card.ExpiryDate);
            Assert.Empty((JArray)Post("api.aspx/gate.cards.get", Signed("branch-key", new JObject { ["NumNo"] = "N84002", ["Status"] = "3" }))["data"]);
        }

        [Fact]
        public void PlsCarPosByLicensePlate_AnswersTheFloorAndBerthThePlateStandsOn_AndNoDataForACarNotParked()
        {
            // the guidance map: a floor (category) holding a map, its area and one berth the plate stands on
            db.Scalar("INSERT INTO PLS_Category (AutoID, FullName, OrderNum) VALUES (801, 'B2', 2)");
            db.Scalar("INSERT INTO PLS_List (AutoID, CID) VALUES (802, 801)");
            db.Scalar("INSERT INTO PLS_MapInfo (MapNo, MapName, PID) VALUES ('M80', 'B2 map', 802)");
            db.Scalar("INSERT INTO PLS_AreaInfo (AreaNo, AreaName, MapNo) VALUES ('A80', 'North', 'M80')");
            db.Scalar("INSERT INTO PLS_ParkLotInfo (ParkLotNo, ParkLotName, MapNo, AreaNo) VALUES ('P80', 'B2-080', 'M80', 'A80')");
            db.Scalar("INSERT INTO PLS_ParkLotStatus (ParkLotNo, Status, LicensePlateNo, InDate) VALUES ('P80', 1, 'L80808', @p0)", DateTime.Now.AddHours(-1));

            // as 076's BerthBusiness.GetCarPositionInfo reads it
            var res = (JObject)Post("api.aspx/pls.car.pos.getByLP", Signed("branch-key", new JObject { ["licensePlate"] = "L80808" }));

            Assert.True((bool)res["status"], (string)res["message"]);
            Assert.Equal("B2", (string)res["data"]["FloorName"]);
            Assert.Equal("B2-080", (string)res["data"]["ParkLotName"]);
            Assert.Equal("L80808", (string)res["data"]["LicensePlate"]);
            var none = (JObject)Post("api.aspx/pls.car.pos.getByLP", Signed("branch-key", new JObject { ["licensePlate"] = "L00000" }));
            // A plate that stands on no berth gets data null.
            Assert.Equal(JTokenType.Null, none["data"].Type);
        }

        [Fact]
        public void AcssDoorSetList_ListsTheParksDoorsOfTheControllerSent()
        {
            // C81 has doors 1 and 2 and C82 has one door. Only C81's doors are listed, with RoomID
            // answered as roomid.
            db.Scalar("INSERT INTO Acss_DoorSet (ControllerNo, DoorNo, DoorName, RoomID) VALUES ('C81', 1, 'Lobby', 5), ('C81', 2, 'Stairs', 0), ('C82', 1, 'Garage', 0)");

            // as 076's RoomBusiness.GetDoorListFromArea reads it (101's DoorModel.From)
            var res = (JObject)Post("api.aspx/acss.doorSet.list", Signed("branch-key", new JObject { ["controllerno"] = "C81" }));

            Assert.True((bool)res["status"], (string)res["message"]);
            Assert.Equal(new[] { "Lobby", "Stairs" }, ((JArray)res["data"]).Select(d => (string)d["doorname"]).OrderBy(n => n));
            Assert.Equal(5, (int)((JArray)res["data"]).Single(d => (int)d["doorno"] == 1)["roomid"]);
        }

        [Fact]
        public void AcssCardsGet_AnswersTheAccessCardOfTheNumberSent_AndNoneForACardWithoutItsAccessPart()
        {
            db.Scalar("INSERT INTO Pub_CardInfo (CardNo, CardID, NumNo, CardMaterial, CardStatus) VALUES ('A83001', 'ID83001', 'N83001', 1, 3), ('A83002', 'ID83002', 'N83002', 1, 3)");
            // Only A83001 has an access part in Acss_CardInfo, and its answered ParkCardType comes
            // from AcssCardTypeStr "Staff". A83002 has none, so its NumNo gives an empty list.
            db.Scalar("INSERT INTO Acss_CardInfo (CardNo, CardTypeID, AcssCardTypeStr, AllGrant, GrantStr, AcssGrantName, StartDate, ExpiryDate) VALUES ('A83001', 2, 'Staff', 1, '1,2', 'All doors', '2026-01-01 00:00:00', '2027-01-01 00:00:00')");

            // as 076's CardBusiness asks for an access (J2) card: the number as NumNo, in use (3)
            var res = (JObject)Post("api.aspx/acss.cards.get", Signed("branch-key", new JObject { ["CardNo"] = "", ["CardID"] = "", ["NumNo"] = "N83001", ["Status"] = "3", ["IncludeQrcode"] = "false" }));

            Assert.True((bool)res["status"], (string)res["message"]);
            var card = tordenia.os.Park.Card.CardModel.From(((JArray)res["data"]).Single());
            Assert.Equal("ID83001", card.CardID);
            Assert.Equal("Staff", card.ParkCardType);
            Assert.Equal(new DateTime(2027, 1, 1), card.ExpiryDate);
            Assert.Empty((JArray)Post("api.aspx/acss.cards.get", Signed("branch-key", new JObject { ["NumNo"] = "N83002", ["Status"] = "3" }))["data"]);
        }

        [Fact]
        public void AcssDoorOpenDirectly_SendsTheOpenCommandToTheDoorsController_AndFailsWhenNoControllerAnswers()
        {
            db.Scalar("INSERT INTO Acss_Controller (ControllerNo, FullName, Address) VALUES ('C84', 'Lobby controller', 3)");
            db.Scalar("INSERT INTO Acss_DoorSet (ControllerNo, DoorNo, DoorName) VALUES ('C84', 1, 'Lobby')");

            // as 076's RoomBusiness.OpenDoor asks it; the card-server link (ServerIP/ServerPort) has no server behind it here
            var open = (JObject)Post("api.aspx/acss.door.open.directly", Signed("branch-key", new JObject { ["controllerno"] = "C84", ["doorno"] = "1", ["passerNo"] = "U1" }));
            // The door is set, so the open command is sent; with no card server to take it, the
            // answer is 500 "远程开门失败". Door 2 of C84 is not set, so it gets 404.
            Assert.False((bool)open["status"]);
            Assert.Equal(500, (int)open["code"]);
            Assert.Equal("远程开门失败", (string)open["message"]);

            Assert.Equal(404, (int)Post("api.aspx/acss.door.open.directly", Signed("branch-key", new JObject { ["controllerno"] = "C84", ["doorno"] = "2" }))["code"]);
        }

        [Fact]
        public void ParkGateOpen_SendsTheOpenCommandToTheLanesController_AndFailsWhenNoControllerAnswers()
        {
            db.Scalar("DELETE FROM Park_Controller");
            db.Scalar("INSERT INTO Pub_DeviceInfo (DeviceID, DeviceName, DeviceTypeID) VALUES (85, 'Lane 85', 2)");
            // Lane 85 is exit controller C85 at address 5. deviceID 85 reaches the open command,
            // which fails with 500 because no card server answers; deviceID 86 names no lane and
            // gets 404.
            db.Scalar("INSERT INTO Park_Controller (ControllerNo, DeviceID, FullName, InOutFlag, Address) VALUES ('C85', 85, 'South exit', 2, 5)");

            // as 076's ControllerBusiness.OpenGate asks it; no card server answers here
            var open = (JObject)Post("api.aspx/park.gate.open", Signed("branch-key", new JObject { ["deviceID"] = "85" }));
            Assert.Equal(500, (int)open["code"]);
            Assert.Equal("远程开闸失败", (string)open["message"]);

            Assert.Equal(404, (int)Post("api.aspx/park.gate.open", Signed("branch-key", new JObject { ["deviceID"] = "86" }))["code"]);
        }

        [Fact]
        public void AcssDoorBluetoothList_ListsTheBluetoothDoorsTheCardSystemsShakeServiceGives()
        {
            var site = new HttpListener();
            site.Prefixes.Add("http://127.0.0.1:18647/");
            site.Start();
            try
            {
                var asked = site.GetContextAsync().ContinueWith(t =>
                {
                    // The door list is JSON text, XML-escaped inside GetDoorBluetoothResult as a
                    // SOAP string result. The handler has to unescape and parse it to answer BDID
                    // "BD-1".
                    string doors = System.Security.SecurityElement.Escape("[{\"BDID\":\"BD-1\",\"DoorName\":\"Lobby\"}]");
                    byte[] reply = Encoding.UTF8.GetBytes("<s:Envelope xmlns:s=\"http://schemas.xmlsoap.org/soap/envelope/\"><s:Body><GetDoorBluetoothResponse xmlns=\"http://tempuri.org/\">" +
                        "<GetDoorBluetoothResult>" + doors + "</GetDoorBluetoothResult></GetDoorBluetoothResponse></s:Body></s:Envelope>");
                    t.Result.Response.ContentType = "text/xml; charset=utf-8";
                    t.Result.Response.OutputStream.Write(reply, 0, reply.Length);
                    t.Result.Response.Close();
                    return t.Result.Request.Url.AbsolutePath;
                });

                var res = (JObject)Post("api.aspx/acss.doorBluetooth.list", Signed("branch-key"));

                Assert.True((bool)res["status"], (string)res["message"]);
                Assert.Equal("/Examine/Shake.asmx", asked.Result);
                Assert.Equal("BD-1", (string)((JArray)res["data"]).Single()["BDID"]);
            }
            finally { site.Stop(); }
        }

        [Fact]
        public void ParkBusinessHandlers_LogTheMerchantIn_ChangeItsPassword_AndListIt()
        {
            // A merchant with password pw1, an amount balance of 1250 and a time balance of 30.
            // Its BusinessID is generated, so it is read back for the requests.
            db.Scalar("INSERT INTO Park_BusinessSet (BusinessName, Psw, DiscountAmountBalance, DiscountTimeBalance) VALUES ('Mall 85', 'pw1', 1250, 30)");
            string id = Convert.ToString(db.Scalar("SELECT BusinessID FROM Park_BusinessSet WHERE BusinessName = 'Mall 85'"));

            // as 076's BusinessBusiness logs in, changes the password and reads the merchant (005's BusinessSetModel.From)
            Assert.Equal(500, (int)Post("api.aspx/park.business.login", Signed("branch-key", new JObject { ["businessID"] = id, ["password"] = "pw0" }))["code"]);
            // A wrong password is answered 500. The right one answers the merchant, which
            // BusinessSetModel.From reads.
            var login = (JObject)Post("api.aspx/park.business.login", Signed("branch-key", new JObject { ["businessID"] = id, ["password"] = "pw1" }));
            Assert.True((bool)login["status"], (string)login["message"]);
            Assert.Equal(1250, tordenia.os.Park.BusinessSet.BusinessSetModel.From(login["data"]).DiscountAmountBalance);

            // A wrong old password is refused with 500; with the right one, Psw becomes pw2.
            Assert.Equal(500, (int)Post("api.aspx/park.business.password.change", Signed("branch-key", new JObject { ["businessID"] = id, ["oldPassword"] = "pw0", ["newPassword"] = "pw2" }))["code"]);
            Assert.True((bool)Post("api.aspx/park.business.password.change", Signed("branch-key", new JObject { ["businessID"] = id, ["oldPassword"] = "pw1", ["newPassword"] = "pw2" }))["status"]);
            Assert.Equal("pw2", (string)db.Scalar("SELECT Psw FROM Park_BusinessSet WHERE BusinessID = @p0", id));

            // The list is filtered by businessID, and an id with no merchant is answered 404.
            var merchant = tordenia.os.Park.BusinessSet.BusinessSetModel.From(((JArray)Post("api.aspx/park.business.list.get", Signed("branch-key", new JObject { ["businessID"] = id }))["data"])[0]);
            Assert.Equal("Mall 85", merchant.BusinessName);
            Assert.Equal(DateTime.Today, merchant.UpdateDate.Date);
            Assert.Equal(404, (int)Post("api.aspx/park.business.list.get", Signed("branch-key", new JObject { ["businessID"] = "99999" }))["code"]);
        }

        [Fact]
        public void ParkBusinessDiscount_GivesTheCarInTheParkTheMerchantsDiscount_FromItsBalance_AndListsIt()
        {
            SeedCarIn(8601, "D86010", DateTime.Now.AddMinutes(-30));
            // The merchant has NeedPurchaseDiscount 1 and 1000 on its amount balance. Discount 1
            // has PresentType 1 and DiscountRate 200, so giving it leaves 1000 - 200 = 800.
            db.Scalar("INSERT INTO Park_BusinessSet (BusinessName, NeedPurchaseDiscount, DiscountAmountBalance) VALUES ('Mall 86', 1, 1000)");
            int id = Convert.ToInt32(db.Scalar("SELECT BusinessID FROM Park_BusinessSet WHERE BusinessName = 'Mall 86'"));
            db.Scalar("INSERT INTO Park_DiscountSet (BusinessID, DiscountID, DiscountName, PresentType, DiscountRate) VALUES (@p0, 1, '2 yuan off', 1, 200)", id);

            // as 076's BusinessBusiness.Discount gives it by plate (type 1) and DiscountView lists it
            var discount = Signed("branch-key", new JObject { ["businessID"] = id.ToString(), ["tollDevID"] = "3", ["credentialType"] = "1", ["credential"] = "D86010", ["discountIDs"] = "1", ["recordType"] = 0, ["operId"] = 0 });
            var res = (JObject)Post("api.aspx/park.business.discount", discount);
            Assert.True((bool)res["status"], (string)res["message"]);
            Assert.Equal(800, tordenia.os.Park.BusinessSet.BusinessSetModel.From(res["data"]).DiscountAmountBalance);

            // The discount given is listed as a toll record that names the discount and the car's
            // CardInID 8601.
            var listed = (JObject)Post("api.aspx/park.business.discounts.get", Signed("branch-key",
                new JObject { ["businessID"] = id.ToString(), ["tollDevID"] = "3", ["tollID"] = "0", ["licensePlate"] = "D86010", ["start"] = "", ["end"] = "" }, new JObject { ["rowindex"] = 0, ["pagesize"] = 10 }));
            var toll = tordenia.os.Park.TollData.TollDataModel.From(((JArray)listed["data"]).Single());
            Assert.Equal("2 yuan off", toll.DiscountName);
            Assert.Equal(8601, toll.CardInId);
            // A plate with no stay in the park is answered 404, and no discount is given.
            Assert.Equal(404, (int)Post("api.aspx/park.business.discount", Signed("branch-key", new JObject { ["businessID"] = id.ToString(), ["tollDevID"] = "3", ["credentialType"] = "1", ["credential"] = "D00000", ["discountIDs"] = "1" }))["code"]);
        }

        [Fact]
        public void PubUserHandlers_AnswerTheUserOfTheMobileSent_WithItsDepartment_AndListTheDepartments()
        {
            db.Scalar("INSERT INTO Pub_HR_Dept (DeptName) VALUES ('Front desk 87')");
            int deptId = Convert.ToInt32(db.Scalar("SELECT DeptID FROM Pub_HR_Dept WHERE DeptName = 'Front desk 87'"));
            db.Scalar("INSERT INTO Pub_HR_User (UserNo, FstName, Mobile, DeptID) VALUES ('U8701', 'Host 87', '13900008701', @p0)", deptId);

            // as 076's VisitorOrderBusiness asks for the visited person by mobile (type 4) and reads the department
            var user = (JObject)Post("api.aspx/pub.user.info.get", Signed("branch-key", new JObject { ["CredentialType"] = "4", ["Credential"] = "13900008701" }));
            // CredentialType 4 finds the user by mobile, and the department name comes with the
            // user's data, which DeptModel.From reads.
            Assert.True((bool)user["status"], (string)user["message"]);
            Assert.Equal("U8701", (string)user["data"]["UserNo"]);
            Assert.Equal("Front desk 87", tordenia.os.Pub.Dept.DeptModel.From(user["data"]).DeptName);
            var none = (JObject)Post("api.aspx/pub.user.info.get", Signed("branch-key", new JObject { ["CredentialType"] = "4", ["Credential"] = "13900000000" }));
            // An unknown mobile is not an error: the answer is status true with data null.
            Assert.True((bool)none["status"]);
            Assert.Equal(JTokenType.Null, none["data"].Type);

            // as 076's DeptBusiness lists them (006's DeptModel.From)
            var depts = ((JArray)Post("api.aspx/pub.dept.list", Signed("branch-key"))["data"]).Select(tordenia.os.Pub.Dept.DeptModel.From);
            Assert.Contains(depts, d => d.DeptID == deptId && d.DeptName == "Front desk 87");
        }

        [Fact]
        public void PubGuestAndFaceHandlers_BarADisabledVisitor_RefuseAFaceWithoutTheTestDevice_DeleteAFace_AndListTheFaceDevices()
        {
            db.Scalar("INSERT INTO Pub_ExamineUser (UserName, Mobile, IdentityType, IdentityNo, IsEnable) VALUES ('Barred 88', '13900008801', 1, 'ID8801', 0)");

            // as 076's GuestBusiness checks a visitor: a disabled visitor's identity or mobile is refused as barred (532)
            var barred = (JObject)Post("api.aspx/pub.guest.validate", Signed("branch-key", new JObject { ["identityType"] = "1", ["identityNo"] = "ID8801", ["mobile"] = "13900008899" }));
            // The visitor is disabled (IsEnable 0). Matching its identity number is enough to bar
            // it with 532 although the mobile differs, while an unknown identity and mobile pass.
            Assert.False((bool)barred["status"]);
            Assert.Equal(532, (int)barred["code"]);
            Assert.True((bool)Post("api.aspx/pub.guest.validate", Signed("branch-key", new JObject { ["identityType"] = "1", ["identityNo"] = "ID8802", ["mobile"] = "13900008802" }))["status"]);

            // no face device is set to test photos (Pub_VideoCtrl IsEnroll): no photo will do
            var face = (JObject)Post("api.aspx/pub.face.validate", Signed("branch-key", new JObject { ["facePhoto"] = "aGVsbG8=" }));
            Assert.False((bool)face["status"]);
            Assert.Equal("人脸图片不可用", (string)face["message"]);

            // as 017's ClientCommunicatorDalrobex takes a departed person's face out (no face device holds it here)
            db.Scalar("INSERT INTO Pub_FaceEnroll (UUID, UserNo, STATUS) VALUES ('F-8803', 'U8803', 1)");
            // Deleting by uuid removes the Pub_FaceEnroll row, and the same uuid again is answered
            // 404.
            Assert.True((bool)Post("api.aspx/pub.face.delete", Signed("branch-key", new JObject { ["uuid"] = "F-8803", ["type"] = 1 }))["status"]);
            Assert.Equal(0L, Convert.ToInt64(db.Scalar("SELECT COUNT(*) FROM Pub_FaceEnroll WHERE UUID = 'F-8803'")));
            Assert.Equal(404, (int)Post("api.aspx/pub.face.delete", Signed("branch-key", new JObject { ["uuid"] = "F-8803", ["type"] = 1 }))["code"]);

            // as 076's FaceDeviceInfoBusiness copies the park's face devices
            db.Scalar("INSERT INTO Pub_VideoCtrl (ControllerNo, FullName, Vendor, Address, PortNo, ModuleType, SerialNo, IOFlag) VALUES ('V8804', 'Lobby face', 'HQ', '127.0.0.1', 8804, '171', 'SN8804', 1)");
            // Devices come from Pub_VideoCtrl: ControllerNo is answered as deviceNo, FullName as
            // deviceName, and ModuleType arrives as text that parses to 171.
            var devices = Post("api.aspx/pub.face.device.list", Signed("branch-key"));
            Assert.True((bool)devices["status"], (string)devices["message"]);
            var device = ((JArray)devices["data"]).Single(d => (string)d["deviceNo"] == "V8804");
            Assert.Equal("Lobby face", (string)device["deviceName"]);
            Assert.Equal(171, int.Parse((string)device["moduleType"]));
        }

        [Fact]
        public void ParkReadHandlers_AnswerTheParksParameters_AndTheMerchantsDiscounts()
        {
            // The two Parking items are deleted before they are inserted, so each has exactly one
            // known value. The test parses their text, so either a string or a number in the
            // answer passes.
            db.Scalar("DELETE FROM Sys_InfoSet WHERE SysType = 'Parking' AND ItemName IN ('FreeMinutes', 'MCardExtensionMaxMonths')");
            db.Scalar("INSERT INTO Sys_InfoSet (SysType, ItemName, ItemValue) VALUES ('Parking', 'FreeMinutes', '20'), ('Parking', 'MCardExtensionMaxMonths', '6')");
            // Business 89 has no Park_BusinessSet row; its discount is still listed, with
            // PresentType 2.
            db.Scalar("INSERT INTO Park_DiscountSet (BusinessID, DiscountID, DiscountName, PresentType, DiscountRate) VALUES (89, 1, '1 hour free', 2, 60)");

            // as 076's AreaBusiness reads the parameters
            var param = (JObject)Post("api.aspx/park.params.get", Signed("branch-key"));
            Assert.True((bool)param["status"], (string)param["message"]);
            Assert.Equal(20, int.Parse(param["data"]["FreeMinutes"].ToString()));
            Assert.Equal(6, int.Parse(param["data"]["MCardExtensionMaxMonths"].ToString()));

            // as 076's BusinessBusiness lists the merchant's discounts (005's DiscountSetModel.From)
            var set = tordenia.os.Park.DiscountSet.DiscountSetModel.From(((JArray)Post("api.aspx/park.discountset.get", Signed("branch-key", new JObject { ["BusinessID"] = "89" }))["data"]).Single());
            Assert.Equal("1 hour free", set.DiscountName);
            Assert.Equal(2, set.PresentType);
        }

        [Fact]
        public void NorretecService_AnswersAUrlNoHandlerIsConfiguredFor_InItsOwnErrorFields()
        {
            // The Norretec packet is signed with the branch key, and the signature is then copied
            // into the data, which is all that is posted. The reply uses a string errorCode and
            // errorMsg.
            var packet = new NorretecReqJsonPacket { Data = new JObject { ["plateNo"] = "N20202" } };
            packet.Signs("branch-key");
            ((JObject)packet.Data)["signature"] = packet.signature;

            var res = (JObject)Post("Norretec/park.query", (JObject)packet.Data);

            Assert.Equal("500", (string)res["errorCode"]);
            Assert.Equal("config中找不到对应的资源:park.query", (string)res["errorMsg"]);
        }

        [Fact]
        public void ZaltavoService_ReadsTheJsonThePartnerPostsAsAFormKey_AndAnswersAUrlNoHandlerIsConfiguredFor_InItsOwnErrorFields()
        {
            // The JSON is posted as a form body with no key, so the whole text arrives as the name
            // of one form field. The answer uses status 0 and msg.
            var res = (JObject)Post("logan/park.status", "{\"plateNo\":\"Z30303\"}", "application/x-www-form-urlencoded");

            Assert.Equal(0, (int)res["status"]);
            Assert.Equal("config中找不到对应的资源:park.status", (string)res["msg"]);
        }

        [Fact]
        public void AlipayWapPayNotify_RefusesANoticeWithABadSignature_AndItsOrderStaysUnpaid()
        {
            SeedCarIn(9373, "C93730", DateTime.Now.AddMinutes(-50));
            string orderNo = (string)Calc("C93730")["data"]["orderNo"];

            // the WAP gateway's notice of the order paid, as the notify url alipay.wappay names gets it, but not signed by the gateway
            string notice = "<notify><out_trade_no>" + orderNo + "</out_trade_no><trade_no>2026121400937</trade_no><trade_status>TRADE_SUCCESS</trade_status><gmt_payment>2026-12-14 10:00:00</gmt_payment></notify>";
            // The notice goes to the notify route as a form, with notify_data URL-encoded and sign
            // "bad". The answer is the plain text "fail", hence Send rather than Post, and the
            // order keeps status 0 with no history row.
            string res = Send("alipay.wappay.aspx/notify", "service=alipay.wap.trade.create.direct&v=1.0&sec_id=MD5&notify_data=" + Uri.EscapeDataString(notice) + "&sign=bad", "application/x-www-form-urlencoded");

            Assert.Equal("fail", res);
            Assert.Equal(0L, Convert.ToInt64(db.Scalar("SELECT Status FROM Pay_Order WHERE OrderNo = @p0", orderNo)));
            Assert.Equal(0L, Convert.ToInt64(db.Scalar("SELECT COUNT(*) FROM Pay_OrderHistory WHERE OrderNo = @p0", orderNo)));
        }

        [Fact]
        public void LormeToService_AnswersAUrlNoHandlerIsConfiguredFor_WithNoShakeAndNoResult()
        {
            // AppPort answers with shakeFlag and resultCode, both 0, and no message is checked.
            var res = (JObject)Post("AppPort/park.charge", new JObject { ["plateNo"] = "L50505" });

            Assert.Equal(0, (int)res["shakeFlag"]);
            Assert.Equal(0, (int)res["resultCode"]);
        }

        [Fact]
        public void BaiduService_ReadsThePartnersMultipartForm_AndRefusesAnotherPartner()
        {
            // A multipart body with boundary b7 and two fields. partner_id "partner-9" is not the
            // configured partner, so the answer is resCode 1 with "partner_id无效".
            string body = "--b7\r\nContent-Disposition: form-data; name=\"partner_id\"\r\n\r\npartner-9\r\n--b7\r\nContent-Disposition: form-data; name=\"data\"\r\n\r\nB60606\r\n--b7--\r\n";

            var res = (JObject)Post("baidu/park.query", body, "multipart/form-data; boundary=b7");

            Assert.Equal(1, (int)res["resCode"]);
            Assert.Equal("partner_id无效", (string)res["resMsg"]);
        }

        [Theory]
        [InlineData("maoku/park.query", "park.query", "resCode", 1, "resMsg")]
        [InlineData("jalvora/pr/park.in", "jalvora/pr/park.in", "code", 0, "message")]
        [InlineData("yg/api/parkin", "yg/api/parkin", "code", 1, "message")]
        [InlineData("api/park.berth", "park.berth", "code", 1, "message")]
        [InlineData("hanwang/vehicle", "vehicle", "result", -1, "message")]
        public void PartnerGateways_AnswerAUrlNoHandlerIsConfiguredFor_InTheirOwnErrorFields(string path, string url, string codeField, int code, string messageField)
        {
            // The url column shows how each gateway names the resource: maoku/, api/ and hanwang/
            // are stripped from the path, while jalvora and yg keep it whole. Each answers in its
            // own code and message fields, with jalvora using 0 and hanwang -1.
            var res = (JObject)Post(path, new JObject { ["plateNo"] = "P40404" });

            Assert.Equal(code, (int)res[codeField]);
            Assert.Equal("config中找不到对应的资源:" + url, (string)res[messageField]);
        }
    }
}
