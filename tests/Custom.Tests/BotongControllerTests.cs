using System;
using System.Linq;
using System.Transactions;
using Newtonsoft.Json.Linq;
using Tests.Shared;
using Xunit;

namespace Custom.Tests
{
    /// <summary>
    /// Botong's ground-sensor report the console hosts (BotongUploadParkLotStatus): the sensor's space, found through
    /// CATone, has its status passed on to the centre of the space's area.
    /// </summary>
    public class BotongControllerTests
    {
        static SqlServerStandIn Database()
        {
            var db = new SqlServerStandIn("CATone", "076_tordeniaosCATone/db", "005_tordeniaosPark/db", "006_tordeniaosPub/db");
            AppSettings.Set("db.type", "1");
            AppSettings.Set("db.connection.string.sqlserver", db.ConnectionString + ";Enlist=false");
            return db;
        }

        static JObject Report(string mac) =>
            ConsoleRoute.PostJson("BotongUploadParkLotStatus", "api/botong/uploadParkLotStatus", "{\"mac\":\"" + mac + "\",\"status\":1,\"uploadtime\":1765600000000}");

        // a sensor deployed on a space: the space's status goes to its area's centre (pls.parklot.status.update)
        [Fact]
        public void SensorStatusGoesToTheAreasCentre()
        {
            using (var db = Database())
            using (var centre = new PlatformStandIn("{\"status\":true,\"code\":0,\"message\":\"ok\"}"))
            {
                using (new TransactionScope(TransactionScopeOption.Suppress))
                {
                    db.Scalar("INSERT INTO Cat_AreaParams(AreaId, AreaName, ServiceUrl, ServicePort, Protocol, AppSecret, IsBack) VALUES(9201, 'Sensor park', 'http://127.0.0.1', @p0, '0', 'S3CRET', 0)", centre.Port.ToString());
                    db.Scalar("INSERT INTO Cat_OutdoorDetectionDev(DevNo, Mac, AreaID) VALUES('D1', 'AA:BB:CC:01', 9201)");
                    db.Scalar("INSERT INTO Cat_ParkLotInfo(AreaID, ParkLotNo, ProbeNo, DetectionDevType, ParkLotType) VALUES(9201, 'L001', 'D1', 1, 0)");
                }

                var rsp = Report("AA:BB:CC:01");

                Assert.Equal(1001, (int)rsp["status"]);
                Assert.Equal("更新成功", (string)rsp["message"]);
                var sent = centre.Requests.Single();
                Assert.Equal("/api.aspx/pls.parklot.status.update", sent.PathAndQuery);
                Assert.Equal("L001", (string)JObject.Parse(sent.Body)["data"]["parkLotNo"]);
            }
        }

        // a sensor no space holds is refused (1002) with the reason
        [Fact]
        public void UnknownSensorIsRefused()
        {
            using (Database())
            {
                var rsp = Report("FF:FF:FF:FF");

                Assert.Equal(1002, (int)rsp["status"]);
                Assert.StartsWith("地磁不存在于车安通", (string)rsp["message"]);
            }
        }
    }
}
