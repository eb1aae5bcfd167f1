using System.Linq;
using System.Threading;
using System.Transactions;
using Newtonsoft.Json.Linq;
using tordenia.os.CATone;
using tordenia.os.CATone.Server;
using tordenia.os.Communicator;
using tordenia.os.Communicator.Communicate;
using CommunicatorUtil = tordenia.WSConsole.CommunicatorUtil;
using Tests.Shared;
using Xunit;

namespace Custom.Tests
{
    /// <summary>
    /// The CMPark controllers the console hosts on the CATone side (CaldafenCatOpenGate, CaldafenCatQueryMonthlyFee,
    /// CaldafenCatMonthlyPay, CaldafenCatQueryCarSite: one path): the request is forwarded, over the park TCP server, to each
    /// park whose third platform is CMPark with the request's serial; that park's console hands it to its own server.
    /// </summary>
    public class CaldafenControllerTests
    {
        static SqlServerStandIn Database()
        {
            var db = new SqlServerStandIn("CATone", "076_tordeniaosCATone/db", "005_tordeniaosPark/db", "006_tordeniaosPub/db");
            AppSettings.Set("db.type", "1");
            AppSettings.Set("db.connection.string.sqlserver", db.ConnectionString + ";Enlist=false");
            return db;
        }

        // remote gate open: the park's console (flag Cat) logged in over the CAT link gets the request and its server's answer comes back
        [Fact]
        public void OpenGateIsForwardedToTheParkOfTheSerial()
        {
            using (var db = Database())
            using (var parkServer = new PlatformStandIn("{\"status\":true,\"code\":0,\"message\":\"ok\"}"))
            {
                using (new TransactionScope(TransactionScopeOption.Suppress))
                {
                    db.Scalar("INSERT INTO Cat_AreaParams(AreaId, AreaName, AppKey, AppSecret, IsBack, OSServerIP, OSServerPort) VALUES(9301, 'CMPark park', 'k', 'parksecret', 0, 'http://127.0.0.1', @p0)", parkServer.Port.ToString());
                    db.Scalar("INSERT INTO Cat_ThirdPlatform(AreaID, PlatformNo, AppID, IsEnabled) VALUES(9301, 'Caldafen', 'SER1', 1)");
                }
                WSProxyFactory.UpdateAreaListToCache();

                int port = SqlServerStandIn.FreePort();
                var server = new CatServerCommunicator(port);
                server.Timeout = ServerConfig.PackageConfig.PackageTimeout * 1000; // as WSConsoler sets it
                Assert.True(server.Open());
                ServerCommunicator.Instance = server;
                string parkId = tordenia.os.Util.Config.ParkID;
                tordenia.os.Util.Config.ParkID = "9301"; // as the console's Program sets it from system.parkID
                AppSettings.Set("system.appSecret", "parksecret");
                AppSettings.Set("config.server.flag", "Cat");
                ClientCommunicator park;
                try { park = CommunicatorUtil.CreateCommunicator("127.0.0.1", port, ConsoleJoinTests.HeadlessLog()); }
                finally { AppSettings.Set("config.server.flag", ""); }
                park.Timeout = ServerConfig.PackageConfig.PackageTimeout * 1000;
                try
                {
                    park.Open();
                    for (int i = 0; i < 100 && park.Status != CommunicatorStatus.Open; i++) Thread.Sleep(100);
                    Assert.Equal(CommunicatorStatus.Open, park.Status);

                    var rsp = ConsoleRoute.PostJson("CaldafenCatOpenGate", "api/cat/caldafen/openGate", "{\"serial\":\"SER1\",\"laneCode\":\"1\"}");

                    Assert.Equal("CODE_SUCCESS", (string)rsp["resultCode"]);
                    var sent = parkServer.Requests.Single();
                    Assert.Equal("/api/cat/caldafen/openGate", sent.PathAndQuery);
                    Assert.Equal("1", (string)JObject.Parse(sent.Body)["laneCode"]);
                }
                finally
                {
                    park.Close();
                    server.Close();
                    ServerCommunicator.Instance = null;
                    tordenia.os.Util.Config.ParkID = parkId;
                }
            }
        }

        // a serial no park has set up for CMPark is refused before anything is forwarded
        [Fact]
        public void MonthlyFeeQueryForAnUnknownSerialIsRefused()
        {
            using (var db = Database())
            {
                using (new TransactionScope(TransactionScopeOption.Suppress))
                    db.Scalar("INSERT INTO Cat_AreaParams(AreaId, AreaName, AppSecret, IsBack) VALUES(9302, 'Other park', 's', 0)");
                WSProxyFactory.UpdateAreaListToCache();

                var rsp = ConsoleRoute.PostJson("CaldafenCatQueryMonthlyFee", "api/cat/caldafen/queryMonthlyFee", "{\"serial\":\"SER404\",\"plateNo\":\"A12345\"}");

                Assert.Equal("CODE_FAILURE", (string)rsp["resultCode"]);
            }
        }
    }
}
