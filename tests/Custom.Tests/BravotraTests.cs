using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using Newtonsoft.Json.Linq;
using tordenia.os.Communicator.Communicate;
using tordenia.os.Custom.Bravotra;
using tordenia.os.Util;
using CommunicatorUtil = tordenia.WSConsole.CommunicatorUtil;
using Tests.Shared;
using Xunit;

namespace Custom.Tests
{
    /// <summary>
    /// The park information ClientCommunicatorBravotra uploads when it starts, from the communicator the flag picks.
    /// </summary>
    public class BravotraTests
    {
        /// <summary>
        /// Sets the flag only while the communicator is created, and clears it in finally so later
        /// tests that read the same global setting get the default communicator.
        /// </summary>
        static ClientCommunicator Communicator()
        {
            AppSettings.Set("config.server.flag", "Bravotra");
            // The port is only a free one; these tests call the upload directly and never open a
            // connection.
            try { return CommunicatorUtil.CreateCommunicator("127.0.0.1", PlatformStandIn.FreePort(), ConsoleJoinTests.HeadlessLog()); }
            finally { AppSettings.Set("config.server.flag", ""); }
        }

        /// <summary>
        /// UploadParkInfo is a non-public instance method, so it is called through reflection; any
        /// exception it throws comes back wrapped in a TargetInvocationException, which
        /// BadLotCountSendsNothing relies on.
        /// </summary>
        static void UploadParkInfo(ClientCommunicator c) =>
            c.GetType().GetMethod("UploadParkInfo", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(c, null);

        // Sys_InfoSet as 015 defines it
        // park info: the first start reports the park as new (operatiorType 0) and notes it in Sys_InfoSet; later starts report a change (1)
        [Fact]
        public void ParkInfoIsNewOnlyOnTheFirstStart()
        {
            using (var db = new SqlServerStandIn("Park", "015_MELTERIADAL/db"))
            using (var platform = new PlatformStandIn("{\"code\":0,\"msg\":\"ok\"}"))
            {
                AppSettings.Set("db.type", "1");
                // Enlist=false keeps the console's connections out of any ambient transaction, so
                // its writes to Sys_InfoSet can be read back by the test.
                AppSettings.Set("db.connection.string.sqlserver", db.ConnectionString + ";Enlist=false");
                AppSettings.Set("bravotra.upload.park.addr", platform.Url + "yard");
                AppSettings.Set("bravotra.park.id", "Y1");
                AppSettings.Set("bravotra.park.name", "P1");
                AppSettings.Set("bravotra.park.lotnum", "100");
                AppSettings.Set("bravotra.park.freemin", "15");
                AppSettings.Set("bravotra.park.leavemin", "15");
                var c = Communicator();

                // Two calls on the same communicator stand for two starts: the first is accepted
                // and notes the flag, so the second reports operatiorType 1.
                UploadParkInfo(c);
                UploadParkInfo(c);

                Assert.Equal(2, platform.Requests.Count);
                Assert.Equal("/yard", platform.Requests[0].PathAndQuery);
                // The body is a JSON array; Single also checks that it holds exactly one park
                // entry.
                var first = (JObject)JArray.Parse(platform.Requests[0].Body).Single();
                Assert.Equal("Y1", (string)first["yardUuid"]);
                Assert.Equal(100, (int)first["yardParkNum"]);
                Assert.Equal(0, (int)first["operatiorType"]);
                Assert.Equal(1, (int)JArray.Parse(platform.Requests[1].Body).Single()["operatiorType"]);
                Assert.Equal("1", Convert.ToString(db.Scalar("SELECT ItemValue FROM Sys_InfoSet WHERE SysType = 'Parking' AND ItemName = 'BravotraParking'")));
            }
        }

        // the first report refused: no flag is noted, so the next start reports the park as new (0) again
        [Fact]
        public void RefusedFirstParkInfoIsSentAsNewAgain()
        {
            using (var db = new SqlServerStandIn("Park", "015_MELTERIADAL/db"))
            using (var platform = new PlatformStandIn("{\"code\":1,\"msg\":\"refused\"}"))
            {
                AppSettings.Set("db.type", "1");
                AppSettings.Set("db.connection.string.sqlserver", db.ConnectionString + ";Enlist=false");
                AppSettings.Set("bravotra.upload.park.addr", platform.Url + "yard");
                AppSettings.Set("bravotra.park.lotnum", "100");
                AppSettings.Set("bravotra.park.freemin", "15");
                AppSettings.Set("bravotra.park.leavemin", "15");
                var c = Communicator();

                UploadParkInfo(c);
                // The first reply refused the report, so no flag was noted; the second reply
                // accepts it, so this report is still new (0) and only then is the flag written.
                platform.Reply = "{\"code\":0,\"msg\":\"ok\"}";
                UploadParkInfo(c);

                Assert.Equal(2, platform.Requests.Count);
                Assert.Equal(0, (int)JArray.Parse(platform.Requests[1].Body).Single()["operatiorType"]);
                Assert.Equal("1", Convert.ToString(db.Scalar("SELECT ItemValue FROM Sys_InfoSet WHERE SysType = 'Parking' AND ItemName = 'BravotraParking'")));
            }
        }

        // shift changes: the batch goes to the shift-change address, not the car-lock one
        [Fact]
        public void ShiftChangesGoToTheShiftChangeAddress()
        {
            using (var platform = new PlatformStandIn("{\"code\":0,\"msg\":\"ok\"}"))
            {
                // The car-lock address is set as well, so a request sent there instead would show
                // up as a different path.
                AppSettings.Set("bravotra.upload.carlock.addr", platform.Url + "lock");
                AppSettings.Set("bravotra.upload.shiftchange.addr", platform.Url + "shift");

                var res = ObjectFactory.GetService<BravotraService>().UploadShiftChangeList("换班信息上报", new List<BravotraShiftChangeReq> { new BravotraShiftChangeReq { shiftUuid = "S1" } });

                Assert.Equal(0, res.code);
                Assert.Equal("/shift", platform.Requests.Single().PathAndQuery);
                Assert.Equal("S1", (string)JArray.Parse(platform.Requests[0].Body).Single()["shiftUuid"]);
            }
        }

        // lot count not a number: the park info can't be built and nothing reaches the platform
        [Fact]
        public void BadLotCountSendsNothing()
        {
            using (var db = new SqlServerStandIn("Park", "015_MELTERIADAL/db"))
            using (var platform = new PlatformStandIn("{\"code\":0,\"msg\":\"ok\"}"))
            {
                AppSettings.Set("db.type", "1");
                AppSettings.Set("db.connection.string.sqlserver", db.ConnectionString + ";Enlist=false");
                AppSettings.Set("bravotra.upload.park.addr", platform.Url + "yard");
                AppSettings.Set("bravotra.park.lotnum", "many");
                var c = Communicator();

                var ex = Assert.Throws<TargetInvocationException>(() => UploadParkInfo(c));

                // "many" fails to parse as the lot count, and the empty request list shows that
                // parsing happens before anything is sent.
                Assert.IsType<FormatException>(ex.InnerException);
                Assert.Empty(platform.Requests);
            }
        }
    }
}
