/*
 * Tests the park jobs end to end. ParkDbFixture builds one SQL Server database from a set of
 * schema scripts and points the connection settings at it. The "ReportPlatform" collection shares
 * that fixture and runs its tests one at a time. Each test seeds rows through db.Scalar, picks the
 * job JobManager built from the "job" section, and starts it through Run or RunAgainstCloud. A
 * listener on the platform's or the cloud's port plays the remote side and checks what the job
 * sent. Until then polls the tables for the flag the job sets once the remote side accepts.
 */
using System;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Net;
using System.Threading;
using ALROREN.Center.ReportData;
using Newtonsoft.Json.Linq;
using Tests.Shared;
using TordeNia.Common.Job;
using Xunit;

namespace ALROREN.Tests
{
    /// <summary>
    /// The park tables (Park_InData as the Role DAL schema has it, the in/out records, controllers and bookings of
    /// tordenia.os.Park, the card register and the device register of the park database (046, 006), areas, car types and monthly charges of the PELVOTO DAL, workstations of the device tree, berths of the guidance system, type names of the management site, manual openings
    /// outside centre payments and face compare records of ALROREN.Pub) on a free port, which DBConnection and
    /// db.connection.string.sqlserver are set to name.
    /// </summary>
    public sealed class ParkDbFixture : IDisposable
    {
        /// <summary>
        /// A single "Park" database built from these scripts serves every test of the collection,
        /// so rows a test inserts stay there for the tests after it; that is why several tests
        /// first mark the older rows as sent.
        /// </summary>
        public SqlServerStandIn Db { get; } = new SqlServerStandIn("Park",
            "079_TordeNiaCardSystemRoleDAL/db/Roles.sql",
            "005_tordeniaosPark/db/Park.sql",
            "076_tordeniaosCATone/db/Invoice.sql",
            "046_tordeniaosGate/db/Gate.sql",
            "006_tordeniaosPub/db/Pub.sql",
            "050_PELVOTODAL/db/PELVOTO.sql",
            "026_PELVOTODeviceDeploy/db/DeviceTree.sql",
            "016_TordeNiaParkLotSystemDAL/db/ParkLotSystem.sql",
            "085_ALRORENPub/db/Pub.sql",
            "101_tordeniaosAcss/db/Acss.sql",
            "045_PELVOTOWebUI/db/WebUI.sql",
            "015_MELTERIADAL/db/MELTERIA.sql");

        /// <summary>
        /// Sets the three setting keys to the same connection string, so each data layer, whichever
        /// key it reads, reaches this one database.
        /// </summary>
        public ParkDbFixture()
        {
            AppSettings.Set("DBConnection", Db.ConnectionString);
            AppSettings.Set("db.connection.string.sqlserver", Db.ConnectionString);
            AppSettings.Set("pls.db.connection.string.sqlserver", Db.ConnectionString);
            // Mono's WCF finds an endpoint's contract by scanning each loaded assembly's types, once; the client program's
            // assembly (loaded by the Web API tests) holds WPF types that don't load here, which fails the one scan that
            // meets it: a lookup of the cloud park service up front takes that failure
            try { ALROREN.Center.WSProxy.WSProxyFactory.GetCAToneParkWebService(); }
            catch (System.Reflection.ReflectionTypeLoadException) { }
        }

        /// <summary>
        /// xUnit disposes a collection fixture once, after every test of the collection has run, so
        /// the database lives as long as the collection does.
        /// </summary>
        public void Dispose() => Db.Dispose();
    }

    // one at a time with the report heartbeat test and the client's Web API: they share the report platform's port,
    // ReportDataConfig.IsAlive, the branch port and the park tables
    [CollectionDefinition("ReportPlatform")]
    public class ReportPlatformCollection : ICollectionFixture<ParkDbFixture> { }

    /// <summary>
    /// The park jobs as the client program runs them: JobManager builds them from the "job" section, they read the park
    /// tables through ParkFactory and post to the report platform (a listener on 127.0.0.1:18642) or call the cloud park
    /// service (SOAP answered on 127.0.0.1:18644), and mark what was taken.
    /// </summary>
    [Collection("ReportPlatform")]
    public class ParkReportJobTests
    {
        /// <summary>
        /// The fixture's database. xUnit creates a new instance of this class for each test but
        /// passes in the same fixture each time.
        /// </summary>
        readonly SqlServerStandIn db;

        /// <summary>
        /// Sets the shared static flag back to true before each test, so every test starts with the
        /// report platform counted as up, whatever an earlier test of the collection left in it.
        /// </summary>
        public ParkReportJobTests(ParkDbFixture fixture)
        {
            db = fixture.Db;
            ReportDataConfig.IsAlive = true;
        }

        /// <summary>Takes one call to the cloud park service (on 127.0.0.1:18644) and answers it with the given ResResult.</summary>
        internal static System.Xml.Linq.XElement AnswerCloud(HttpListener cloud, string operation, int errCode, string errMsg)
        {
            // Waits at most ten seconds for the job's call, so a job that never calls fails the
            // test instead of hanging it.
            var ctx = cloud.GetContextAsync();
            Assert.True(ctx.Wait(10000), "no call reached the cloud park service");
            string request;
            using (var r = new StreamReader(ctx.Result.Request.InputStream)) request = r.ReadToEnd();
            // A SOAP 1.1 client sends the action URI in quotes; this checks which operation the
            // job called.
            Assert.Equal("\"http://tempuri.org/ParkService/" + operation + "\"", ctx.Result.Request.Headers["SOAPAction"]);
            // The service's app key has to appear somewhere in the request body.
            Assert.Contains("app-key", request);
            byte[] reply = System.Text.Encoding.UTF8.GetBytes(
                "<s:Envelope xmlns:s=\"http://schemas.xmlsoap.org/soap/envelope/\"><s:Body><" + operation + "Response xmlns=\"http://tempuri.org/\">" +
                "<" + operation + "Result xmlns:a=\"http://schemas.datacontract.org/2004/07/tordenia.os.Util\"><a:ErrCode>" + errCode + "</a:ErrCode><a:ErrMsg>" + errMsg + "</a:ErrMsg></" + operation + "Result>" +
                "</" + operation + "Response></s:Body></s:Envelope>");
            ctx.Result.Response.ContentType = "text/xml; charset=utf-8";
            ctx.Result.Response.OutputStream.Write(reply, 0, reply.Length);
            ctx.Result.Response.Close();
            // Returns the request element named after the operation; its children are the call's
            // arguments in order. Single throws if the body holds no such element, or more than
            // one.
            return System.Xml.Linq.XElement.Parse(request).Descendants().Single(e => e.Name.LocalName == operation);
        }

        /// <summary>
        /// Starts the cloud listener before the job, so the job's first call finds the port open.
        /// The finally block stops the job and frees the port even when an assertion inside
        /// cloudSide fails.
        /// </summary>
        static void RunAgainstCloud(IJob job, Action<HttpListener> cloudSide)
        {
            var cloud = new HttpListener();
            cloud.Prefixes.Add("http://127.0.0.1:18644/");
            cloud.Start();
            try
            {
                job.Run();
                cloudSide(cloud);
            }
            finally
            {
                job.Stop();
                cloud.Stop();
            }
        }

        /// <summary>
        /// Single fails the test when the "job" section declares no job of type T, or more than
        /// one.
        /// </summary>
        static IJob Job<T>() => JobManager.Instance.GetJobs().Single(j => j is T);

        /// <summary>
        /// Polls done every 100 ms. It returns at once when done is already true, and fails after
        /// about ten seconds.
        /// </summary>
        void Until(Func<bool> done)
        {
            var sw = Stopwatch.StartNew();
            while (!done())
            {
                Assert.True(sw.ElapsedMilliseconds < 10000, "the job did not mark the record");
                Thread.Sleep(100);
            }
        }

        /// <summary>
        /// Works like RunAgainstCloud, but on the report platform's port 18642, and passes back
        /// whatever the platform side returns.
        /// </summary>
        static T Run<T>(IJob job, Func<HttpListener, T> platform)
        {
            var listener = new HttpListener();
            listener.Prefixes.Add("http://127.0.0.1:18642/");
            listener.Start();
            try
            {
                job.Run();
                return platform(listener);
            }
            finally
            {
                job.Stop();
                listener.Stop();
                // Stop aborts the job's thread, at times before it has read the platform's answer: that connection then
                // stays taken, and two such (the limit per host) would hold the next job's post until its timeout
                ServicePointManager.FindServicePoint(new Uri("http://127.0.0.1:18642/")).CloseConnectionGroup("");
            }
        }

        /// <summary>
        /// Checks that a refused post leaves the entry unsent and that an accepted one marks it.
        /// </summary>
        [Fact]
        public void ParkInDataJob_SendsTheUnsentEntries_AndMarksThemOnlyOnceThePlatformTakesThem()
        {
            // the job sends the ten oldest unsent entries: the cars the other tests of the collection left are taken as sent
            db.Scalar("UPDATE Park_InData SET HasSend = 1");
            db.Scalar("INSERT INTO Park_Controller (ControllerNo, ControllerName) VALUES ('IN1', 'East entry')");
            // An entry from five minutes ago, flagged unsent; its detail row below names
            // controller IN1, so the post can carry the controller's name.
            db.Scalar("INSERT INTO Park_InData (AutoID, CardInID, CardNo, InDateTime, LicensePlate, PlateColor, HasSend) VALUES (1, 501, 'C501', @p0, 'A12345', 'blue', 0)", DateTime.Now.AddMinutes(-5));
            db.Scalar("INSERT INTO Park_InDataDetail (CardInID, CardNo, InDateTime, InControllerNo, InLicensePlate) VALUES (501, 'C501', @p0, 'IN1', 'A12345')", DateTime.Now.AddMinutes(-5));

            Run(Job<ALROREN.Center.Jobs.ParkReport.ReportParkInDataJob>(), listener =>
            {
                // The first post is answered with status false, a refusal.
                var refused = CenterJobTests.Answer(listener, false, "busy");
                Assert.Equal("/rp/report/parkInData", refused.Item1);
                var entry = (JObject)((JArray)refused.Item2["data"]).Single(t => (string)t["cardInId"] == "501");
                Assert.Equal("501", (string)entry["cardInId"]);
                Assert.Equal("A12345", (string)entry["plateNo"]);
                Assert.Equal("East entry", (string)entry["inControllerName"]);
                // After the refusal the flag must still be 0; ISNULL reads a null flag as 0 too.
                Assert.Equal(0, Convert.ToInt32(db.Scalar("SELECT ISNULL(HasSend, 0) FROM Park_InData WHERE CardInID = 501")));

                // The job posts the same entry again, and this time it is accepted.
                var again = CenterJobTests.Answer(listener, true, "ok");
                Assert.Contains(again.Item2["data"], t => (string)t["cardInId"] == "501");
                // The flag is written on the job's thread after it reads the reply, so the test
                // polls instead of reading it once.
                Until(() => Convert.ToInt32(db.Scalar("SELECT HasSend FROM Park_InData WHERE CardInID = 501")) == 1);
                return 0;
            });
        }

        [Fact]
        public void ParkOutDataJob_SendsTheExitWithBothControllers_AndMarksItSent()
        {
            // Cuts outAt to whole seconds: 12:00:05.437 becomes 12:00:05. The time stored in the
            // database then formats to the same "yyyy-MM-dd HH:mm:ss" text the post is compared
            // with, and no rounding of fractions by the database can shift the second.
            DateTime inAt = DateTime.Today.AddHours(1), outAt = DateTime.Now.AddMinutes(-1);
            outAt = outAt.AddTicks(-(outAt.Ticks % TimeSpan.TicksPerSecond));
            db.Scalar("INSERT INTO Park_Controller (ControllerNo, ControllerName) VALUES ('IN2', 'North entry'), ('OUT2', 'North exit')");
            db.Scalar("INSERT INTO Park_InOutData (LeaveDateTime, CardNo, LicensePlate, InDateTime, PlateColor, HasSend) VALUES (@p0, 'C601', 'B67890', @p1, 'yellow', 0)", outAt, inAt);
            // Reads the identity the database gave the exit row. The detail row links to it, and
            // the post's cardInId must equal it.
            long id = Convert.ToInt64(db.Scalar("SELECT CardInOutID FROM Park_InOutData WHERE LicensePlate = 'B67890'"));
            db.Scalar("INSERT INTO Park_InOutDataDetail2 (AutoID, CardNo, InDateTime, OutDateTime, InControllerNo, OutControllerNo, CardInOutID) VALUES (601, 'C601', @p0, @p1, 'IN2', 'OUT2', @p2)", inAt, outAt, id);

            Run(Job<ALROREN.Center.Jobs.ParkReport.ReportParkOutDataJob>(), listener =>
            {
                var post = CenterJobTests.Answer(listener, true, "ok");
                Assert.Equal("/rp/report/parkOutdata", post.Item1);
                // Single: this exit has to be the only unsent exit the job posts.
                var exit = (JObject)((JArray)post.Item2["data"]).Single();
                Assert.Equal(id.ToString(), (string)exit["cardInId"]);
                Assert.Equal("North entry", (string)exit["inControllerName"]);
                Assert.Equal("North exit", (string)exit["outControllerName"]);
                Assert.Equal(outAt.ToString("yyyy-MM-dd HH:mm:ss"), (string)exit["outDate"]);
                Until(() => Convert.ToInt32(db.Scalar("SELECT HasSend FROM Park_InOutData WHERE CardInOutID = @p0", id)) == 1);
                return 0;
            });
        }

        [Fact]
        public void ParkInOutImageJob_SendsTheEntryPicture_AndMarksAMissingPictureWithoutSending()
        {
            // A real temp file with three bytes becomes the entry picture of card 701; 702 names a
            // path beside it that does not exist.
            string photo = Path.GetTempFileName();
            File.WriteAllBytes(photo, new byte[] { 1, 2, 3 });
            DateTime at = DateTime.Now.AddMinutes(-3);
            db.Scalar("UPDATE Park_InDataDetail SET Uploaded = 1");   // as above: only this test's pictures are unsent
            db.Scalar("INSERT INTO Park_InData (AutoID, CardInID, InDateTime, LicensePlate) VALUES (7, 701, @p0, 'C70101'), (8, 702, @p0, 'C70202')", at);
            db.Scalar("INSERT INTO Park_InDataDetail (CardInID, InDateTime, Photo_In, Uploaded) VALUES (701, @p0, @p1, 0), (702, @p0, @p2, 0)", at, photo, photo + ".missing");
            try
            {
                Run(Job<ALROREN.Center.Jobs.ParkReport.ReportParkInOutImageJob>(), listener =>
                {
                    var post = CenterJobTests.Answer(listener, true, "ok");
                    Assert.Equal("/rp/report/parkInOutImage", post.Item1);
                    // Only 701 is posted, because 702's picture cannot be read.
                    var image = (JObject)((JArray)post.Item2["data"]).Single();
                    // 701's picture is the only one on disk (502/501 of the other test have none)
                    Assert.Equal("701", (string)image["cardInId"]);
                    // eventType "1" marks the picture as an entry picture.
                    Assert.Equal("1", (string)image["eventType"]);
                    Assert.Equal(Convert.ToBase64String(new byte[] { 1, 2, 3 }), (string)image["plateImage"]);
                    // Both rows must end up uploaded: 701 after its post is accepted, and 702 with
                    // no post at all.
                    Until(() => Convert.ToInt32(db.Scalar("SELECT COUNT(*) FROM Park_InDataDetail WHERE CardInID IN (701, 702) AND Uploaded = 1")) == 2);
                    return 0;
                });
            }
            finally { File.Delete(photo); }
        }

        [Fact]
        public void MonthlyCarChargeJob_SendsThePaymentInYuan_AndMarksItUploaded()
        {
            // Amounts are stored in hundredths of a yuan. Receivable 30000 is posted as "300.00",
            // Preferential 500 as "5.00" and Paicl 29500 as "295.00".
            db.Scalar(@"INSERT INTO Park_MonthlyCharge (CardNo, ChargeType, PayDateTime, PayMonth, PayDay, PreExpiry, CurExpiry, Preferential, Receivable, Paicl, GiftMonth, LicensePlateNo, OperName, UploadStatus)
                        VALUES ('M001', 1, @p0, 3, 0, @p1, @p2, 500, 30000, 29500, 1, 'C11111', 'admin', 0)", DateTime.Now.AddMinutes(-2), DateTime.Today, DateTime.Today.AddMonths(4));

            Run(Job<ALROREN.Center.Jobs.ParkReport.ReportParkMonthlyCarChargeJob>(), listener =>
            {
                var post = CenterJobTests.Answer(listener, true, "ok");
                Assert.Equal("/rp/report/parkMonthlyCarCharge", post.Item1);
                var charge = (JObject)((JArray)post.Item2["data"]).Single();
                Assert.Equal("M001", (string)charge["cardNo"]);
                Assert.Equal("300.00", (string)charge["amount"]);
                Assert.Equal("5.00", (string)charge["discountAmount"]);
                Assert.Equal("295.00", (string)charge["realAmount"]);
                Until(() => Convert.ToInt32(db.Scalar("SELECT UploadStatus FROM Park_MonthlyCharge WHERE CardNo = 'M001'")) == 1);
                return 0;
            });
        }

        [Fact]
        public void TempCarChargeRuleJob_SendsTheCarTypes()
        {
            // Two car types. The post must list them in this order.
            db.Scalar("INSERT INTO Park_CarType (CarTariffID, CarTypeName, CarTypeID) VALUES (1, 'small car', 11), (2, 'large car', 12)");

            Run(Job<ALROREN.Center.Jobs.ParkReport.ReportParkTempCarChargeRuleJob>(), listener =>
            {
                var post = CenterJobTests.Answer(listener, true, "ok");
                Assert.Equal("/rp/report/parkTempCarChargeRule", post.Item1);
                Assert.Equal(new[] { "small car", "large car" }, ((JArray)post.Item2["data"]).Select(t => (string)t["carTypeName"]).ToArray());
                return 0;
            });
        }

        [Fact]
        public void PushParklotInfoJob_SendsEachAreasFreeBerths_AndTheirSums()
        {
            // Clears the areas so the sums below come from these two rows alone.
            db.Scalar("DELETE FROM Park_AreaParams");
            db.Scalar("INSERT INTO Park_AreaParams (AreaID, AreaNo, Total, Available) VALUES (1, 'A', 100, 40), (2, 'B', 50, 5)");

            Run(Job<ALROREN.Center.Jobs.ParkReport.PushParklotInfoJob>(), listener =>
            {
                var post = CenterJobTests.Answer(listener, true, "ok");
                Assert.Equal("/rp/report/pushParklotInfo", post.Item1);
                // Total is 100 + 50 = 150, and Remain is 40 + 5 = 45.
                Assert.Equal(150, (int)post.Item2["data"]["Total"]);
                Assert.Equal(45, (int)post.Item2["data"]["Remain"]);
                // Area holds one entry per area; index 1 is the second row, area B.
                Assert.Equal("B", (string)post.Item2["data"]["Area"][1]["AreaName"]);
                return 0;
            });
        }

        /// <summary>Takes one request of the Java proxy (on 127.0.0.1:18646), answers it with the given sealed text and returns what it was asked to seal.</summary>
        static JObject AnswerJavaProxy(System.Net.Sockets.TcpListener proxy, string sealedText)
        {
            // Accepts one connection from the job, waiting at most ten seconds.
            var accept = proxy.AcceptTcpClientAsync();
            Assert.True(accept.Wait(10000), "the Java proxy was asked nothing");
            using (var client = accept.Result)
            {
                // A read timeout makes a stalled request fail the test instead of blocking it
                // forever.
                client.ReceiveTimeout = 10000;
                var stream = client.GetStream();
                var buffer = new byte[16384];
                int read = 0;
                string request = null;
                JObject call = null;
                // The request carries no length the test reads, so it keeps reading until the text
                // after the first colon parses as complete JSON.
                while (call == null)
                {
                    // Appends into the unused rest of the buffer; a request longer than 16 KB
                    // cannot fit.
                    int n = stream.Read(buffer, read, buffer.Length - read);
                    Assert.True(n > 0, "the Java proxy's request ended early");
                    read += n;
                    request = System.Text.Encoding.UTF8.GetString(buffer, 0, read);
                    // A parse error only means that more bytes are still to come.
                    try { call = JObject.Parse(request.Substring(request.IndexOf(':') + 1)); } catch (Newtonsoft.Json.JsonReaderException) { }
                }
                Assert.StartsWith("cn.tordenia.javaproxy.baidu.BaiduProxy|encrypt:", request);
                // Answers with one line of compact JSON: status true and the sealed text under
                // data.sign.
                byte[] reply = System.Text.Encoding.UTF8.GetBytes(new JObject { ["status"] = true, ["data"] = new JObject { ["sign"] = sealedText } }.ToString(Newtonsoft.Json.Formatting.None));
                stream.Write(reply, 0, reply.Length);
                // Returns the call's data object: the key and the text to seal.
                return (JObject)call["data"];
            }
        }

        /// <summary>Takes one push of the map platform (multipart form on ReportParkServerUri's port), answers it and returns its fields.</summary>
        static System.Collections.Generic.Dictionary<string, string> AnswerMap(HttpListener listener, string answer)
        {
            // Waits at most ten seconds for the multipart post.
            var ctx = listener.GetContextAsync();
            Assert.True(ctx.Wait(10000), "no push reached the map platform");
            Assert.Equal("/baidu/syncparkstatic", ctx.Result.Request.Url.AbsolutePath);
            string body;
            using (var r = new StreamReader(ctx.Result.Request.InputStream, System.Text.Encoding.UTF8)) body = r.ReadToEnd();
            byte[] reply = System.Text.Encoding.UTF8.GetBytes(answer);
            ctx.Result.Response.OutputStream.Write(reply, 0, reply.Length);
            ctx.Result.Response.Close();
            // Picks each form part's name and the single line that follows the blank line. A part
            // "name=\"data\"\r\n\r\nsealed-1\r\n" yields data = sealed-1. A value that spans
            // several lines keeps only its first line, and a part with more headers after its name
            // line is not matched.
            return System.Text.RegularExpressions.Regex.Matches(body, "name=\"([^\"]+)\"\r\n\r\n(.*?)\r\n").Cast<System.Text.RegularExpressions.Match>()
                .ToDictionary(m => m.Groups[1].Value, m => m.Groups[2].Value);
        }

        [Fact]
        public void ParkingLotInfoPushJob_PushesTheSealedParkDetailsWithTheTotalBerths_AndTriesAgainAfterARefusal()
        {
            // Two areas with 100 + 50 berths, so the pushed carplot_total should be 150.
            db.Scalar("DELETE FROM Park_AreaParams");
            db.Scalar("INSERT INTO Park_AreaParams (AreaID, AreaNo, Total, Available) VALUES (1, 'A', 100, 40), (2, 'B', 50, 5)");
            // The proxy's port is opened before the job runs, so the job's first sealing request
            // finds it.
            var proxy = new System.Net.Sockets.TcpListener(IPAddress.Loopback, 18646);
            proxy.Start();
            try
            {
                IJob job = Job<ALROREN.Center.Jobs.ParkingLotInfoPushJob>();
                Run(job, listener =>
                {
                    // the lot's details go to the Java proxy to be sealed with the partner key; only the sealed text is posted
                    var sealing = AnswerJavaProxy(proxy, "sealed-1");
                    Assert.Equal("partner-key", (string)sealing["key"]);
                    // The text to seal is itself JSON: a list that holds exactly one lot.
                    var lot = (JObject)((JArray)JObject.Parse((string)sealing["data"])["list"]).Single();
                    Assert.Equal("B001", (string)lot["park_id"]);
                    Assert.Equal("test branch", (string)lot["park_name"]);
                    Assert.Equal(116.403874m, (decimal)lot["lng"]);
                    Assert.Equal(39.914885m, (decimal)lot["lat"]);
                    Assert.Equal(2, (int)lot["coords_sys"]);
                    Assert.Equal(150, (int)lot["carplot_total"]);
                    Assert.Equal("07:00~22:00", (string)lot["open_time"]);
                    // errono 1 is a refusal; its erromsg has to reach the job's status.
                    var refused = AnswerMap(listener, "{\"errono\":1,\"erromsg\":\"bad partner\"}");
                    Assert.Equal("partner-7", refused["partner_id"]);
                    Assert.Equal("sealed-1", refused["data"]);

                    // a refusal is kept in the status and the push is made again
                    AnswerJavaProxy(proxy, "sealed-2");
                    // Checked only after that second sealing request has come in, by which time
                    // the job has handled the refusal.
                    Assert.Contains("bad partner", job.GetStatus());
                    // errono 0 accepts the push, and the second sealed text is the one posted.
                    Assert.Equal("sealed-2", AnswerMap(listener, "{\"errono\":0,\"erromsg\":\"\"}")["data"]);
                    return 0;
                });
            }
            finally { proxy.Stop(); }
        }

        [Fact]
        public void BookingOrderCheckJob_TimesOutTheWaitingBookingsPastTheirEnd()
        {
            // B-late is waiting (1) and ended an hour ago, B-open waits until an hour from now,
            // and B-used (3) is past its end. Only B-late should change.
            db.Scalar("INSERT INTO Park_BookingOrder (OrderNo, Status, EndTime) VALUES ('B-late', 1, @p0), ('B-open', 1, @p1), ('B-used', 3, @p0)", DateTime.Now.AddHours(-1), DateTime.Now.AddHours(1));

            Run(Job<ALROREN.Center.Jobs.ParkBookingOrderCheckJob>(), listener =>
            {
                // Status 4 is what the job writes to the waiting booking past its end; the
                // platform listener gets no call in this test.
                Until(() => Convert.ToInt32(db.Scalar("SELECT Status FROM Park_BookingOrder WHERE OrderNo = 'B-late'")) == 4);
                // A waiting booking whose end has not come stays at 1.
                Assert.Equal(1, Convert.ToInt32(db.Scalar("SELECT Status FROM Park_BookingOrder WHERE OrderNo = 'B-open'")));
                // A booking that is no longer waiting keeps its status even past its end.
                Assert.Equal(3, Convert.ToInt32(db.Scalar("SELECT Status FROM Park_BookingOrder WHERE OrderNo = 'B-used'")));
                return 0;
            });
        }

        [Fact]
        public void ManualOpenGateJob_SendsTheOpeningWithItsControllerAndWorkstation_AndMarksItUploaded()
        {
            db.Scalar("INSERT INTO Park_Controller (ControllerNo, ControllerName) VALUES ('OUT9', 'West exit')");
            db.Scalar("INSERT INTO Park_WorkStation (WorkStationNo, FullName, DeviceID, WorkStationType) VALUES ('WS9', 'West booth', 9, 1)");
            // An opening at exit controller OUT9 from workstation WS9, with InOutFlag 2.
            db.Scalar("INSERT INTO Park_ManualOpen (OccurDateTime, ControllerNo, WorkStationNo, OperType, OperID, OperName, InOutFlag, LicensePlate, UploadStatus) VALUES (@p0, 'OUT9', 'WS9', 'button', 3, 'guard', 2, 'D99999', 0)", DateTime.Now.AddMinutes(-1));

            Run(Job<ALROREN.Center.Jobs.ParkReport.ReportParkManualOpenGateJob>(), listener =>
            {
                var post = CenterJobTests.Answer(listener, true, "ok");
                Assert.Equal("/rp/report/parkManualOpenGate", post.Item1);
                var opening = (JObject)((JArray)post.Item2["data"]).Single();
                // Both names come from the controller and workstation rows inserted above.
                Assert.Equal("West exit", (string)opening["controllerName"]);
                Assert.Equal("West booth", (string)opening["workstationName"]);
                Assert.Equal("2", (string)opening["ioFlag"]);
                Until(() => Convert.ToInt32(db.Scalar("SELECT UploadStatus FROM Park_ManualOpen WHERE LicensePlate = 'D99999'")) == 1);
                return 0;
            });
        }

        [Fact]
        public void AbnormalOpenGateJob_SendsTheOpeningWithItsTypeName_AndMarksItUploaded()
        {
            db.Scalar("INSERT INTO Park_Controller (ControllerNo, ControllerName) VALUES ('IN7', 'South entry')");
            // The name for AbnormalType 3; the job has to join it to the opening's type.
            db.Scalar("INSERT INTO Sys_TypeList (SysType, ItemID, ItemName, LangID) VALUES ('AbnormalType', 3, 'free opening', 1)");
            db.Scalar("INSERT INTO Park_AbnormalData (WorkStationNo, OccurDateTime, AbnormalType, OperID, OperName, ControllerNo, InOutFlag, LicensePlate, UploadStatus) VALUES ('WS7', @p0, 3, 4, 'guard', 'IN7', 1, 'H70707', 0)", DateTime.Now.AddMinutes(-1));

            Run(Job<ALROREN.Center.Jobs.ParkReport.ReportParkAbnormalOpenGateJob>(), listener =>
            {
                var post = CenterJobTests.Answer(listener, true, "ok");
                Assert.Equal("/rp/report/parkAbnormalOpenGate", post.Item1);
                var opening = (JObject)((JArray)post.Item2["data"]).Single();
                Assert.Equal("free opening", (string)opening["abnormalName"]);
                Assert.Equal("3", (string)opening["abnormalType"]);
                Assert.Equal("South entry", (string)opening["controllerName"]);
                // No workstation row exists for WS7, so the post carries the workstation number
                // itself.
                Assert.Equal("WS7", (string)opening["workstationName"]);
                Assert.Equal("H70707", (string)opening["plateNo"]);
                Assert.Equal("1", (string)opening["ioFlag"]);
                Until(() => Convert.ToInt32(db.Scalar("SELECT UploadStatus FROM Park_AbnormalData WHERE LicensePlate = 'H70707'")) == 1);
                return 0;
            });
        }

        [Fact]
        public void TempCarChargeJob_SendsExitAndOutsideCentrePayments_AndMarksEach()
        {
            DateTime inAt = DateTime.Today.AddHours(1), paidAt = DateTime.Now.AddMinutes(-1);
            // An exit payment: Aeceivable 6, Discount 1 and Amount 5, posted as "5.00" with "1.00"
            // off.
            db.Scalar(@"INSERT INTO Park_InOutDataDetail2 (AutoID, CardInOutID, InDateTime, OutDateTime, OutLicensePlate, StDateTime, EndDateTime, ChargeDateTime, BillSN, Aeceivable, Discount, Amount, ParkTime, PayType, SendFlag)
                        VALUES (801, 80, @p0, @p1, 'E80000', @p0, @p1, @p1, 'BILL801', 6, 1, 5, 30, 1, 0)", inAt, paidAt);
            // The entry that the payment below belongs to; it supplies the plate E81000.
            db.Scalar("INSERT INTO Park_InData (AutoID, CardInID, InDateTime, LicensePlate) VALUES (81, 81, @p0, 'E81000')", inAt);
            db.Scalar(@"INSERT INTO Park_InOutChargeCenter (CardInId, ChargeDateTime, ChargeInDateTime, ChargeOutDateTime, PayDateTime, BillSN, Aeceivable, Amount, ParkTime, PayType, UpLoaded)
                        VALUES (81, @p1, @p0, @p1, @p1, 'ICC81', 8, 8, 40, 2, 0)", inAt, paidAt);

            Run(Job<ALROREN.Center.Jobs.ParkReport.ReportParkTempCarChargeJob>(), listener =>
            {
                // Exit payments come in the first post and centre payments in the second.
                var exit = CenterJobTests.Answer(listener, true, "ok");
                Assert.Equal("/rp/report/parkTempCarCharge", exit.Item1);
                var charge = (JObject)((JArray)exit.Item2["data"]).Single();
                // The sequence number is the table prefix followed by the row's AutoID, 801.
                Assert.Equal("InOutDataDetail_801", (string)charge["chargeSeqNo"]);
                Assert.Equal("5.00", (string)charge["amount"]);
                Assert.Equal("1.00", (string)charge["discountAmount"]);
                var centre = CenterJobTests.Answer(listener, true, "ok");
                var paid = (JObject)((JArray)centre.Item2["data"]).Single();
                Assert.StartsWith("InOutChargeCenter_", (string)paid["chargeSeqNo"]);
                Assert.Equal("E81000", (string)paid["plateNo"]);
                // Each source table has its own flag, and both must be set.
                Until(() => Convert.ToInt32(db.Scalar("SELECT SendFlag FROM Park_InOutDataDetail2 WHERE AutoID = 801")) == 1
                    && Convert.ToInt32(db.Scalar("SELECT UpLoaded FROM Park_InOutChargeCenter WHERE BillSN = 'ICC81'")) == 1);
                return 0;
            });
        }

        [Fact]
        public void TempCarChargeJob_SendsTheCentrePaymentsWithTheirEntryTimes()
        {
            DateTime inAt = DateTime.Today.AddHours(2), paidAt = DateTime.Now.AddMinutes(-1);
            db.Scalar(@"INSERT INTO Park_InChargeCenter (CardInID, ChargeDateTime, ChargeInDateTime, ChargeOutDateTime, PayDateTime, BillSN, Aeceivable, Amount, ParkTime, PayType, UpLoaded)
                        VALUES (82, @p1, @p0, @p1, @p1, 'IC82', 3, 3, 20, 2, 0)", inAt, paidAt);
            db.Scalar(@"INSERT INTO Park_InOutChargeCenter (CardInId, ChargeDateTime, ChargeInDateTime, ChargeOutDateTime, PayDateTime, BillSN, Aeceivable, Amount, ParkTime, PayType, UpLoaded)
                        VALUES (83, @p1, @p0, @p1, @p1, 'ICC83', 4, 4, 20, 2, 0)", inAt, paidAt);

            Run(Job<ALROREN.Center.Jobs.ParkReport.ReportParkTempCarChargeJob>(), listener =>
            {
                // Gathers charges by order number over as many posts as it takes, because the test
                // does not fix which post carries which payment.
                var sent = new System.Collections.Generic.Dictionary<string, JObject>();
                while (!sent.ContainsKey("IC82") || !sent.ContainsKey("ICC83"))
                    foreach (JObject charge in (JArray)CenterJobTests.Answer(listener, true, "ok").Item2["data"])
                        sent[(string)charge["orderNo"]] = charge;
                Until(() => Convert.ToInt32(db.Scalar("SELECT UpLoaded FROM Park_InChargeCenter WHERE BillSN = 'IC82'")) == 1
                    && Convert.ToInt32(db.Scalar("SELECT UpLoaded FROM Park_InOutChargeCenter WHERE BillSN = 'ICC83'")) == 1);
                // entertime is the payment's ChargeInDateTime, formatted to the second.
                Assert.Equal(inAt.ToString("yyyy-MM-dd HH:mm:ss"), (string)sent["IC82"]["entertime"]);
                Assert.Equal(inAt.ToString("yyyy-MM-dd HH:mm:ss"), (string)sent["ICC83"]["entertime"]);
                return 0;
            });
        }

        [Fact]
        public void CatParkLocationUploadJob_SendsEachTakenBerthToTheCloud_AndMarksItSentOnceAccepted()
        {
            DateTime inAt = new DateTime(2026, 12, 13, 8, 30, 0);
            // L-101 is taken (status 1) by plate F10101; L-102 is free and has no plate.
            db.Scalar("INSERT INTO PLS_ParkLotStatus (ParkLotNo, ParkLotName, Status, LicensePlateNo, InDate, SendStatus) VALUES ('L-101', 'B1-101', 1, 'F10101', @p0, 0), ('L-102', 'B1-102', 0, NULL, NULL, 0)", inAt);
            RunAgainstCloud(Job<ALROREN.Center.Jobs.CatParkLocationUploadJob>(), cloud =>
            {
                var call = AnswerCloud(cloud, "UploadInParkLocation", 0, "ok");
                // The call's first four arguments, in order, are "7", the plate, the berth number
                // and the berth name.
                Assert.Equal(new[] { "7", "F10101", "L-101", "B1-101" }, call.Elements().Take(4).Select(e => e.Value).ToArray());
                Until(() => Convert.ToInt32(db.Scalar("SELECT SendStatus FROM PLS_ParkLotStatus WHERE ParkLotNo = 'L-101'")) == 1);
                // The free berth is neither sent nor marked.
                Assert.Equal(0, Convert.ToInt32(db.Scalar("SELECT SendStatus FROM PLS_ParkLotStatus WHERE ParkLotNo = 'L-102'")));
            });
        }

        [Fact]
        public void CatHeartbeatJob_SendsTheParksSettings_AndKeepsTheRemoteAddressTheCloudSees()
        {
            // The setting's item is FreeLeaveMinute, while the element in the package is named
            // FreeLeaveMinutes.
            db.Scalar("UPDATE Sys_InfoSet SET ItemValue = '20' WHERE SysType = 'Parking' AND ItemName = 'FreeLeaveMinute'");
            db.Scalar("INSERT INTO Sys_InfoSet (SysType, ItemName, ItemValue) VALUES ('Access', 'BlueSecret', 'blue-1')");
            // The job reads and rewrites the client program's config file next to the job
            // assembly; the test writes one with remoteIp 127.0.0.1.
            string config = Path.Combine(Path.GetDirectoryName(typeof(ALROREN.Center.Jobs.CatHeartbeatJob).Assembly.Location), "ALROREN.Client.UI.exe.config");
            File.WriteAllText(config, "<configuration><c><branch no=\"B001\" remoteIp=\"127.0.0.1\" /></c></configuration>");
            try
            {
                RunAgainstCloud(Job<ALROREN.Center.Jobs.CatHeartbeatJob>(), cloud =>
                {
                    // The cloud returns the address it sees in ErrMsg.
                    var call = AnswerCloud(cloud, "HeartBeat2", 0, "127.0.0.9");
                    var package = call.Elements().Single();
                    Assert.Equal("20", package.Elements().Single(e => e.Name.LocalName == "FreeLeaveMinutes").Value);
                    Assert.Equal("blue-1", package.Elements().Single(e => e.Name.LocalName == "BlueSecret").Value);
                    Assert.Equal("7", package.Elements().Single(e => e.Name.LocalName == "ParkID").Value);
                    // The job saves that address into the config file, so the test waits for the
                    // new text to appear there.
                    Until(() => File.ReadAllText(config).Contains("127.0.0.9"));
                });
            }
            finally { File.Delete(config); }
        }

        [Fact]
        public void CatMonthlyCardOnlinePayJob_SendsTheUnsentOnlinePayments_AndMarksThemOnceTheCloudTakesThem()
        {
            // One unsent online payment for area 7.
            db.Scalar("INSERT INTO Park_MonthlyCardOnlinePay (AreaID, Name, TariffID, TariffName, Mobile, Status, LicensePlate, CDateTime, UploadStatus) VALUES (7, 'Li', 2, 'monthly', '13800000000', 1, 'G20202', @p0, 0)", DateTime.Today);

            RunAgainstCloud(Job<ALROREN.Center.Jobs.CatMonthlyCardOnlinePayRecordUploadJob>(), cloud =>
            {
                var call = AnswerCloud(cloud, "UploadMonthlyCardOnlinePay", 0, "ok");
                // The call's first argument is "7"; the second wraps the list of cards, here
                // exactly one.
                Assert.Equal("7", call.Elements().First().Value);
                var card = call.Elements().ElementAt(1).Elements().Single();
                Assert.Equal("G20202", card.Elements().Single(e => e.Name.LocalName == "LicensePlate").Value);
                Until(() => Convert.ToInt32(db.Scalar("SELECT UploadStatus FROM Park_MonthlyCardOnlinePay WHERE LicensePlate = 'G20202'")) == 1);
            });
        }

        [Fact]
        public void HznpscHeartbeatJob_PostsTheSignedHeartbeatToThePlatform_ForItsCustomer()
        {
            // the job runs only for the customer it was made for
            ALROREN.Center.Comm.ReadDbSet.CustomerCode = "huizhan";
            try
            {
                // The platform side only checks the path and the sign header, then closes the
                // response with no body.
                Run(Job<ALROREN.Center.Jobs.HznpscHeartbeatJob>(), listener =>
                {
                    var ctx = listener.GetContextAsync();
                    Assert.True(ctx.Wait(10000), "no heartbeat reached the platform");
                    Assert.Equal("/rp/Market/Chean/parkHeartbeat", ctx.Result.Request.Url.AbsolutePath);
                    Assert.Equal("park-sign", ctx.Result.Request.Headers["sign"]);
                    // The job's reading of an empty reply is not checked here.
                    ctx.Result.Response.Close();
                    return 0;
                });
            }
            finally { ALROREN.Center.Comm.ReadDbSet.CustomerCode = null; }
        }

        [Fact]
        public void FaceComparisonRecordJob_SendsTheUnsentRecords_AndMarksThemOnlyOnceThePlatformTakesThem()
        {
            // One unsent face compare record, with a similarity of 92.5.
            db.Scalar("INSERT INTO Acss_VIORecord (ControllerNo, RecordID, UUID, UserName, CardID, Similarity, Threshold, FaceContrast, CompareDateTime, UploadStatus) VALUES ('F01', 11, 'u-11', 'Wang', 'K11', 92.5, 80, 1, @p0, 0)", DateTime.Now.AddMinutes(-5));

            Run(Job<ALROREN.Center.Jobs.ReportFaceComparisonRecordMessageJob>(), listener =>
            {
                var refused = CenterJobTests.Answer(listener, false, "busy");
                // This job posts to the bare "/rp" path.
                Assert.Equal("/rp", refused.Item1);
                var record = (JObject)((JArray)refused.Item2["data"]).Single();
                Assert.Equal("u-11", (string)record["UUID"]);
                // The similarity is sent with two decimals: 92.5 becomes "92.50".
                Assert.Equal("92.50", (string)record["SimilarityFormat"]);
                // A refused post must leave the record unsent.
                Assert.Equal(0, Convert.ToInt32(db.Scalar("SELECT UploadStatus FROM Acss_VIORecord WHERE UUID = 'u-11'")));

                var again = CenterJobTests.Answer(listener, true, "ok");
                Assert.Contains(again.Item2["data"], t => (string)t["UUID"] == "u-11");
                Until(() => Convert.ToInt32(db.Scalar("SELECT UploadStatus FROM Acss_VIORecord WHERE UUID = 'u-11'")) == 1);
                return 0;
            });
        }

        [Fact]
        public void CatMCardChargeUploadJob_PushesTheUnsentPaymentToThePartner_AndMarksItOnceAccepted()
        {
            // A one-month payment of 12000 hundredths, posted as realMoney "120.00".
            db.Scalar(@"INSERT INTO Park_MonthlyCharge (CardNo, ChargeType, PayDateTime, PayMonth, PayDay, PreExpiry, CurExpiry, Preferential, Receivable, Paicl, GiftMonth, LicensePlateNo, OperName, UploadStatus)
                        VALUES ('J001', 1, @p0, 1, 0, @p1, @p2, 0, 12000, 12000, 0, 'J77777', 'admin', 0)", DateTime.Now.AddMinutes(-2), DateTime.Today, DateTime.Today.AddMonths(1));
            // the job pushes only for the customer it was made for
            ALROREN.Center.Comm.ReadDbSet.CustomerCode = "jalvora";
            try
            {
                Run(Job<ALROREN.Center.Jobs.CatMCardChargeUploadJob>(), listener =>
                {
                    // other parts' unsent payments get no answer code and stay unsent
                    JObject pushed = null;
                    // Answers "{}" to every push except this card's, so those pushes stay unsent,
                    // and loops until this card's push arrives.
                    while (pushed == null)
                    {
                        var ctx = listener.GetContextAsync();
                        Assert.True(ctx.Wait(10000), "no payment reached the partner");
                        Assert.Equal("/jalvora/mcard", ctx.Result.Request.Url.AbsolutePath);
                        JObject body;
                        using (var r = new StreamReader(ctx.Result.Request.InputStream)) body = JObject.Parse(r.ReadToEnd());
                        // carNum carries the card number, J001, not the plate.
                        bool mine = (string)body["carNum"] == "J001";
                        byte[] reply = System.Text.Encoding.UTF8.GetBytes(mine ? "{\"code\":\"200\"}" : "{}");
                        ctx.Result.Response.OutputStream.Write(reply, 0, reply.Length);
                        ctx.Result.Response.Close();
                        if (mine) pushed = body;
                    }
                    Assert.Equal("B001", (string)pushed["carParkId"]);
                    // carList holds the plate of the card.
                    Assert.Equal("J77777", (string)((JArray)pushed["carList"]).Single());
                    Assert.Equal("120.00", (string)pushed["realMoney"]);
                    Until(() => Convert.ToInt32(db.Scalar("SELECT UploadStatus FROM Park_MonthlyCharge WHERE CardNo = 'J001'")) == 1);
                    return 0;
                });
            }
            finally { ALROREN.Center.Comm.ReadDbSet.CustomerCode = null; }
        }

        [Fact]
        public void ExpireFaceCleanJob_ClearsThePicturesOfRecordsPastTheExpiryDays_AndLogsEach()
        {
            // One record from 40 days ago and one from 29 days ago, both with pictures.
            db.Scalar("INSERT INTO Acss_VIORecord (ControllerNo, UUID, CapturedImg, CompareImg, CompareDateTime, UploadStatus) VALUES ('F02', 'u-old', 'cap', 'cmp', @p0, 1), ('F02', 'u-kept', 'cap', 'cmp', @p1, 1)",
                DateTime.Today.AddDays(-40), DateTime.Today.AddDays(-29));
            // The old record's AutoID; the log description names it as "=id,".
            long oldId = Convert.ToInt64(db.Scalar("SELECT AutoID FROM Acss_VIORecord WHERE UUID = 'u-old'"));
            // the job works once a day at its set time: set it two seconds ahead, as the program's settings would name it
            IJob job = new ALROREN.Center.Jobs.ExpireFaceCleanJob("{\"time\":\"" + DateTime.Now.AddSeconds(2).ToString("HH:mm:ss") + "\"}");
            // The job waits for its set time, so both checks below poll for up to ten seconds.
            job.Run();
            try
            {
                // The old record's two picture columns are set to NULL.
                Until(() => Convert.ToInt32(db.Scalar("SELECT COUNT(*) FROM Acss_VIORecord WHERE UUID = 'u-old' AND CapturedImg IS NULL AND CompareImg IS NULL")) == 1);
                // 30 days counting today reach back to 29 days ago
                Assert.Equal("cap", (string)db.Scalar("SELECT CapturedImg FROM Acss_VIORecord WHERE UUID = 'u-kept'"));
                // Exactly one log entry with this LogID1 names the cleared record.
                Until(() => Convert.ToInt32(db.Scalar("SELECT COUNT(*) FROM Sys_OperLog WHERE LogID1 = '10030122' AND Description LIKE @p0", "%=" + oldId + ",%")) == 1);
            }
            finally { job.Stop(); }
        }
    }
}
