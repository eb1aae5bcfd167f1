using System.Linq;
using System.Reflection;
using System.Threading;
using Newtonsoft.Json.Linq;
using tordenia.os.Communicator.Communicate;
using tordenia.os.Custom.DORVIREL;
using tordenia.os.Util;
using CommunicatorUtil = tordenia.WSConsole.CommunicatorUtil;
using Tests.Shared;
using Xunit;

namespace Custom.Tests
{
    /// <summary>
    /// ClientCommunicatorDORVIREL, created by CommunicatorUtil for config.server.flag DORVIREL, against a DORVIREL platform
    /// stand-in: its login and its upload loops (each runs until Status is ESTABLISHED, the communicator's stop signal).
    /// </summary>
    public class DorvirelCommunicatorTests
    {
        internal static ClientCommunicator Create(string flag)
        {
            AppSettings.Set("config.server.flag", flag);
            try { return CommunicatorUtil.CreateCommunicator("127.0.0.1", PlatformStandIn.FreePort(), ConsoleJoinTests.HeadlessLog()); }
            finally { AppSettings.Set("config.server.flag", ""); }
        }

        // runs one of the communicator's loops on its own thread until the platform has had a request, then gives the stop status
        internal static void RunLoop(ClientCommunicator c, string loopName, PlatformStandIn platform, CommunicatorStatus stop)
        {
            var status = typeof(ClientCommunicator).GetProperty("Status");
            status.SetValue(c, CommunicatorStatus.Open);
            var loop = new Thread(() => c.GetType().GetMethod(loopName, BindingFlags.NonPublic | BindingFlags.Instance).Invoke(c, null)) { IsBackground = true };
            loop.Start();
            for (int i = 0; i < 100 && platform.Requests.Count == 0; i++) Thread.Sleep(100);
            status.SetValue(c, stop);
            Assert.True(loop.Join(15000));
        }

        static void Platform(PlatformStandIn platform)
        {
            AppSettings.Set("DORVIREL.aip.address", platform.Url + "api");
            AppSettings.Set("DORVIREL.cno", "C1");
            AppSettings.Set("DORVIREL.usr", "u1");
            AppSettings.Set("DORVIREL.psw", "p1");
            AppSettings.Set("DORVIREL.passkey", "K");
            AppSettings.Set("system.parkID", "P1000001");
        }

        // free-space count: the loop reads the park's totals and sends the cars inside (total - available) with the login's token
        [Fact]
        public void FreeSpaceCountIsUploaded()
        {
            AppSettings.Set("db.type", "1");
            using (var db = new SqlServerStandIn("Park", "005_tordeniaosPark/db", "006_tordeniaosPub/db", "015_MELTERIADAL/db", "079_TordeNiaCardSystemRoleDAL/db", "050_PELVOTODAL/db"))
            using (var platform = new PlatformStandIn("{\"resultCode\":0,\"token\":\"T7\",\"timeOut\":30}"))
            {
                AppSettings.Set("db.connection.string.sqlserver", db.ConnectionString + ";Enlist=false");
                Platform(platform);
                db.Scalar("INSERT INTO Park_AreaParams(AreaID, AreaNo, Total, Reserve) VALUES(1, 'A', 200, 0)");
                db.Scalar("INSERT INTO Park_InData(AutoID, CardInID, CardNo, LicensePlate, InDateTime) VALUES(1, 1, 'T-1', 'A12345', '2026-01-20 10:00')");
                // the token the communicator's login loop gets before it starts its uploads
                Assert.Equal(0, ObjectFactory.GetService<DORVIRELService>().Login(new DORVIRELLoginParm { cno = "C1", usr = "u1", psw = "p1" }).resultCode);
                lock (platform.Requests) platform.Requests.Clear();

                RunLoop(Create("DORVIREL"), "Park_space_proc", platform, CommunicatorStatus.ESTABLISHED);

                var sent = platform.Requests.First();
                Assert.Equal("/api/park/space", sent.PathAndQuery);
                var body = JObject.Parse(sent.Body);
                Assert.Equal("T7", (string)body["tn"]);
                Assert.StartsWith("P1", (string)body["p"]["dataItems"][0]["parkId"]);
                Assert.Equal(1, (int)body["p"]["dataItems"][0]["inSpace"]);
            }
        }

        // a refused login keeps the loop logging in (every 5 s) and starts no upload: only the login reaches the platform
        [Fact]
        public void RefusedLoginStartsNoUpload()
        {
            using (var platform = new PlatformStandIn("{\"resultCode\":1,\"message\":\"bad password\"}"))
            {
                Platform(platform);
                var c = Create("DORVIREL");

                RunLoop(c, "LoginProc", platform, CommunicatorStatus.ESTABLISHED);

                Assert.All(platform.Requests, r => Assert.EndsWith("/login", r.PathAndQuery));
                Assert.Null(c.GetType().GetProperty("token", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(c));
                var workers = (System.Collections.Generic.List<Thread>)c.GetType().GetField("threadList", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(c);
                Assert.Empty(workers);
            }
        }

        // car entry: an entry not yet sent (SendFlag empty) goes to park/carIn; once taken, the entry is marked sent (SendFlag 1)
        [Fact]
        public void CarEntryIsUploadedAndMarkedSent()
        {
            AppSettings.Set("db.type", "1");
            using (var db = new SqlServerStandIn("Park", "005_tordeniaosPark/db", "006_tordeniaosPub/db", "015_MELTERIADAL/db", "079_TordeNiaCardSystemRoleDAL/db", "050_PELVOTODAL/db", "046_tordeniaosGate/db", "026_PELVOTODeviceDeploy/db"))
            using (var platform = new PlatformStandIn("{\"resultCode\":0,\"token\":\"T7\",\"timeOut\":30}"))
            {
                AppSettings.Set("db.connection.string.sqlserver", db.ConnectionString + ";Enlist=false");
                Platform(platform);
                string inTime = System.DateTime.Now.AddMinutes(-5).ToString("yyyy-MM-dd HH:mm:ss");
                db.Scalar("INSERT INTO Park_InData(AutoID, CardInID, CardNo, LicensePlate, InDateTime) VALUES(1, 41, 'T-1', 'A12345', @p0)", inTime);
                Assert.Equal(0, ObjectFactory.GetService<DORVIRELService>().Login(new DORVIRELLoginParm { cno = "C1", usr = "u1", psw = "p1" }).resultCode);
                lock (platform.Requests) platform.Requests.Clear();

                RunLoop(Create("DORVIREL"), "Park_carIn_proc", platform, CommunicatorStatus.ESTABLISHED);

                var sent = platform.Requests.First();
                Assert.Equal("/api/park/carIn", sent.PathAndQuery);
                var item = JObject.Parse(sent.Body)["p"]["dataItems"][0];
                Assert.Equal("A12345", (string)item["carNo"]);
                Assert.Equal(inTime, (string)item["inTime"]);
                Assert.Equal("BRUSHCARD", (string)item["eventType"]);
                Assert.Equal("1", System.Convert.ToString(db.Scalar("SELECT SendFlag FROM Park_InData WHERE CardInID = 41")));
            }
        }

        // car that left before its entry went up (an exit record not yet marked 4): its entry goes to park/carIn from the
        // exit record, which is then marked SendFlag 4
        [Fact]
        public void EntryOfCarAlreadyOutIsUploadedAndMarked4()
        {
            AppSettings.Set("db.type", "1");
            using (var db = new SqlServerStandIn("Park", "005_tordeniaosPark/db", "006_tordeniaosPub/db", "015_MELTERIADAL/db", "079_TordeNiaCardSystemRoleDAL/db", "050_PELVOTODAL/db", "046_tordeniaosGate/db", "026_PELVOTODeviceDeploy/db"))
            using (var platform = new PlatformStandIn("{\"resultCode\":0,\"token\":\"T7\",\"timeOut\":30}"))
            {
                AppSettings.Set("db.connection.string.sqlserver", db.ConnectionString + ";Enlist=false");
                Platform(platform);
                string inTime = System.DateTime.Now.AddMinutes(-10).ToString("yyyy-MM-dd HH:mm:ss");
                db.Scalar("INSERT INTO Park_InOutData(Park_InDataID, CardNo, LicensePlate, InDateTime, LeaveDateTime) VALUES(52, 'T-2', 'B22222', @p0, @p1)", inTime, System.DateTime.Now.AddMinutes(-1));
                object id = db.Scalar("SELECT CardInOutID FROM Park_InOutData WHERE LicensePlate = 'B22222'");
                Assert.Equal(0, ObjectFactory.GetService<DORVIRELService>().Login(new DORVIRELLoginParm { cno = "C1", usr = "u1", psw = "p1" }).resultCode);
                lock (platform.Requests) platform.Requests.Clear();

                RunLoop(Create("DORVIREL"), "Park_carIn_proc", platform, CommunicatorStatus.ESTABLISHED);

                var sent = platform.Requests.First();
                Assert.Equal("/api/park/carIn", sent.PathAndQuery);
                var item = JObject.Parse(sent.Body)["p"]["dataItems"][0];
                Assert.Equal("B22222", (string)item["carNo"]);
                Assert.Equal(inTime, (string)item["inTime"]);
                Assert.Equal("4", System.Convert.ToString(db.Scalar("SELECT SendFlag FROM Park_InOutData WHERE CardInOutID = @p0", id)));
            }
        }
    }
}
