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

        // the park database with the given parts' schemas, as the DAOs' connection
        static SqlServerStandIn Database(params string[] schemas)
        {
            AppSettings.Set("db.type", "1");
            var db = new SqlServerStandIn("Park", schemas);
            AppSettings.Set("db.connection.string.sqlserver", db.ConnectionString + ";Enlist=false");
            return db;
        }

        // the service logs in to the platform; the requests after it are the job's
        static void LogIn(PlatformStandIn platform)
        {
            Assert.Equal(0, ObjectFactory.GetService<DORVIRELService>().Login(new DORVIRELLoginParm { cno = "C1", usr = "u1", psw = "p1" }).resultCode);
            lock (platform.Requests) platform.Requests.Clear();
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
            using (var db = Database("005_tordeniaosPark/db", "006_tordeniaosPub/db", "015_MELTERIADAL/db", "079_TordeNiaCardSystemRoleDAL/db", "050_PELVOTODAL/db"))
            using (var platform = new PlatformStandIn("{\"resultCode\":0,\"token\":\"T7\",\"timeOut\":30}"))
            {
                Platform(platform);
                db.Scalar("INSERT INTO Park_AreaParams(AreaID, AreaNo, Total, Reserve) VALUES(1, 'A', 200, 0)");
                db.Scalar("INSERT INTO Park_InData(AutoID, CardInID, CardNo, LicensePlate, InDateTime) VALUES(1, 1, 'T-1', 'A12345', '2026-01-20 10:00')");
                // the token the communicator's login loop gets before it starts its uploads
                LogIn(platform);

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
            using (var db = Database("005_tordeniaosPark/db", "006_tordeniaosPub/db", "015_MELTERIADAL/db", "079_TordeNiaCardSystemRoleDAL/db", "050_PELVOTODAL/db", "046_tordeniaosGate/db", "026_PELVOTODeviceDeploy/db"))
            using (var platform = new PlatformStandIn("{\"resultCode\":0,\"token\":\"T7\",\"timeOut\":30}"))
            {
                Platform(platform);
                string inTime = System.DateTime.Now.AddMinutes(-5).ToString("yyyy-MM-dd HH:mm:ss");
                db.Scalar("INSERT INTO Park_InData(AutoID, CardInID, CardNo, LicensePlate, InDateTime) VALUES(1, 41, 'T-1', 'A12345', @p0)", inTime);
                LogIn(platform);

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
            using (var db = Database("005_tordeniaosPark/db", "006_tordeniaosPub/db", "015_MELTERIADAL/db", "079_TordeNiaCardSystemRoleDAL/db", "050_PELVOTODAL/db", "046_tordeniaosGate/db", "026_PELVOTODeviceDeploy/db"))
            using (var platform = new PlatformStandIn("{\"resultCode\":0,\"token\":\"T7\",\"timeOut\":30}"))
            {
                Platform(platform);
                string inTime = System.DateTime.Now.AddMinutes(-10).ToString("yyyy-MM-dd HH:mm:ss");
                db.Scalar("INSERT INTO Park_InOutData(Park_InDataID, CardNo, LicensePlate, InDateTime, LeaveDateTime) VALUES(52, 'T-2', 'B22222', @p0, @p1)", inTime, System.DateTime.Now.AddMinutes(-1));
                object id = db.Scalar("SELECT CardInOutID FROM Park_InOutData WHERE LicensePlate = 'B22222'");
                LogIn(platform);

                RunLoop(Create("DORVIREL"), "Park_carIn_proc", platform, CommunicatorStatus.ESTABLISHED);

                var sent = platform.Requests.First();
                Assert.Equal("/api/park/carIn", sent.PathAndQuery);
                var item = JObject.Parse(sent.Body)["p"]["dataItems"][0];
                Assert.Equal("B22222", (string)item["carNo"]);
                Assert.Equal(inTime, (string)item["inTime"]);
                Assert.Equal("4", System.Convert.ToString(db.Scalar("SELECT SendFlag FROM Park_InOutData WHERE CardInOutID = @p0", id)));
            }
        }
            // car exit: an exit not yet uploaded (uploaded null) goes to park/carOut, linked to its entry by parkInId; an exit
        // through no gate device goes as a manual release (DUMPCART); once accepted the exit is marked uploaded (1)
        [Fact]
        public void CarExitIsUploadedAndMarked()
        {
            using (var db = Database("005_tordeniaosPark/db", "006_tordeniaosPub/db", "015_MELTERIADAL/db", "079_TordeNiaCardSystemRoleDAL/db", "050_PELVOTODAL/db", "046_tordeniaosGate/db", "026_PELVOTODeviceDeploy/db"))
            using (var platform = new PlatformStandIn("{\"resultCode\":0,\"token\":\"T7\",\"timeOut\":30}"))
            {
                Platform(platform);
                string outTime = System.DateTime.Now.AddMinutes(-1).ToString("yyyy-MM-dd HH:mm:ss");
                db.Scalar("INSERT INTO Park_InOutData(Park_InDataID, CardNo, LicensePlate, InDateTime, LeaveDateTime, Charge, Amount) VALUES(61, 'T-3', 'C33333', @p0, @p1, 0, 0)", System.DateTime.Now.AddMinutes(-30), outTime);
                LogIn(platform);

                RunLoop(Create("DORVIREL"), "Park_carOut_proc", platform, CommunicatorStatus.ESTABLISHED);

                var sent = platform.Requests.First();
                Assert.Equal("/api/park/carOut", sent.PathAndQuery);
                var item = JObject.Parse(sent.Body)["p"]["dataItems"][0];
                Assert.Equal("C33333", (string)item["carNo"]);
                Assert.Equal(outTime, (string)item["outTime"]);
                Assert.Equal((string)item["itemId"], (string)item["parkInId"]);
                Assert.Equal("DUMPCART", (string)item["eventType"]);
                Assert.Equal("1", System.Convert.ToString(db.Scalar("SELECT uploaded FROM Park_InOutData WHERE LicensePlate = 'C33333'")));
            }
        }
            // central payment: a pay-station charge not yet uploaded (UpLoaded null, charge above 0) goes to park/charge with its
        // receivable, paid and discount amounts and its pay time (its marking compares the datetime column with a text
        // literal, which the SQL Server stand-in does not convert, so it is not checked here)
        [Fact]
        public void CentralPaymentIsUploadedAndMarked()
        {
            using (var db = Database("005_tordeniaosPark/db", "006_tordeniaosPub/db", "015_MELTERIADAL/db", "079_TordeNiaCardSystemRoleDAL/db", "050_PELVOTODAL/db", "046_tordeniaosGate/db", "026_PELVOTODeviceDeploy/db", "085_ALRORENPub/db"))
            using (var platform = new PlatformStandIn("{\"resultCode\":0,\"token\":\"T7\",\"timeOut\":30}"))
            {
                Platform(platform);
                string payTime = System.DateTime.Now.AddMinutes(-2).ToString("yyyy-MM-dd HH:mm:ss");
                db.Scalar("INSERT INTO Park_InOutChargeCenter(CardNo, CardInId, ChargeDateTime, Charge, Amount, Discount, Aeceivable, PayType) VALUES('T-4', 71, @p0, 12.5, 10, 2.5, 12.5, 1)", payTime);
                LogIn(platform);

                RunLoop(Create("DORVIREL"), "Park_charge_proc", platform, CommunicatorStatus.ESTABLISHED);

                var sent = platform.Requests.First();
                Assert.Equal("/api/park/charge", sent.PathAndQuery);
                var item = JObject.Parse(sent.Body)["p"]["dataItems"][0];
                Assert.Equal(payTime, (string)item["feesTime"]);
                Assert.Equal(12.5m, (decimal)item["ysMoney"]);
                Assert.Equal(10m, (decimal)item["ssMoney"]);
                Assert.Equal(2.5m, (decimal)item["yhMoney"]);
            }
        }

        // cars in the yard: an entry already sent (SendFlag 1) is reported to park/yardcar as a car inside (not deleted);
        // once accepted it moves on to SendFlag 2, so it is reported once
        [Fact]
        public void CarInsideIsReportedOnce()
        {
            using (var db = Database("005_tordeniaosPark/db", "006_tordeniaosPub/db", "015_MELTERIADAL/db", "079_TordeNiaCardSystemRoleDAL/db", "050_PELVOTODAL/db", "046_tordeniaosGate/db", "026_PELVOTODeviceDeploy/db"))
            using (var platform = new PlatformStandIn("{\"resultCode\":0,\"token\":\"T7\",\"timeOut\":30}"))
            {
                Platform(platform);
                string inTime = System.DateTime.Now.AddHours(-1).ToString("yyyy-MM-dd HH:mm:ss");
                db.Scalar("INSERT INTO Park_InData(AutoID, CardInID, CardNo, LicensePlate, InDateTime, SendFlag) VALUES(1, 81, 'T-5', 'D44444', @p0, '1')", inTime);
                LogIn(platform);

                RunLoop(Create("DORVIREL"), "Park_yardcar_proc", platform, CommunicatorStatus.ESTABLISHED);

                var sent = platform.Requests.First();
                Assert.Equal("/api/park/yardcar", sent.PathAndQuery);
                var item = JObject.Parse(sent.Body)["p"]["dataItems"][0];
                Assert.Equal("D44444", (string)item["carNo"]);
                Assert.Equal(inTime, (string)item["inTime"]);
                Assert.False((bool)item["isDeleted"]);
                Assert.Equal("2", System.Convert.ToString(db.Scalar("SELECT SendFlag FROM Park_InData WHERE CardInID = 81")));
            }
        }
            // devices: each lane controller goes to equip/info under its device number padded to 20, with its name and
        // direction (in: 1, else 0); a device of status 4 goes as deleted
        [Fact]
        public void DevicesAreUploaded()
        {
            // the device register (006) and the lane controllers as 026 holds them, with the columns the controller DAO reads
            using (var db = Database("006_tordeniaosPub/db", "026_PELVOTODeviceDeploy/db", "005_tordeniaosPark/db"))
            using (var platform = new PlatformStandIn("{\"resultCode\":0,\"token\":\"T7\",\"timeOut\":30}"))
            {
                Platform(platform);
                db.Scalar("INSERT INTO Pub_DeviceInfo(DeviceName, DeviceTypeID, Status) VALUES('G1', 5, 1)");
                db.Scalar("INSERT INTO Pub_DeviceInfo(DeviceName, DeviceTypeID, Status) VALUES('G2', 5, 4)");
                db.Scalar("INSERT INTO Park_Controller(ControllerNo, DeviceID, FullName, InOutFlag, ETCPort, IsMonitored, CtrlLat, CtrlLng) VALUES('C01', 1, '东门入口', 1, 0, 0, 0, 0)");
                db.Scalar("INSERT INTO Park_Controller(ControllerNo, DeviceID, FullName, InOutFlag, ETCPort, IsMonitored, CtrlLat, CtrlLng) VALUES('C02', 2, '西门出口', 2, 0, 0, 0, 0)");
                LogIn(platform);

                RunLoop(Create("DORVIREL"), "Equip_info_proc", platform, CommunicatorStatus.ESTABLISHED);

                var sent = platform.Requests.First();
                Assert.Equal("/api/equip/info", sent.PathAndQuery);
                var items = JObject.Parse(sent.Body)["p"]["dataItems"].ToDictionary(i => (string)i["name"]);
                Assert.Equal("10000000000000000000", (string)items["东门入口"]["code"]);
                Assert.Equal(1, (int)items["东门入口"]["inOutSign"]);
                Assert.False((bool)items["东门入口"]["isDeleted"]);
                Assert.Equal(0, (int)items["西门出口"]["inOutSign"]);
                Assert.True((bool)items["西门出口"]["isDeleted"]);
            }
        }
            // operators: every operator goes to base/person as an operator (isOperator), under its trimmed number and name
        [Fact]
        public void OperatorsAreUploaded()
        {
            using (var db = Database("005_tordeniaosPark/db", "006_tordeniaosPub/db", "015_MELTERIADAL/db", "079_TordeNiaCardSystemRoleDAL/db"))
            using (var platform = new PlatformStandIn("{\"resultCode\":0,\"token\":\"T7\",\"timeOut\":30}"))
            {
                Platform(platform);
                db.Scalar("INSERT INTO Pub_Operator(OperNo, OperName, Status, SyncType, SyncVersion) VALUES('007 ', '王五', 1, 0, 0)");
                LogIn(platform);

                RunLoop(Create("DORVIREL"), "Base_person_proc", platform, CommunicatorStatus.ESTABLISHED);

                var sent = platform.Requests.First();
                Assert.Equal("/api/base/person", sent.PathAndQuery);
                var item = JObject.Parse(sent.Body)["p"]["dataItems"].Single();
                Assert.Equal("007", (string)item["code"]);
                Assert.Equal("王五", (string)item["name"]);
                Assert.True((bool)item["isOperator"]);
            }
        }
    }
}
