using System;
using System.Linq;
using System.Reflection;
using System.Text;
using Newtonsoft.Json.Linq;
using tordenia.os.Communicator.Communicate;
using tordenia.os.Custom.PELDEDEX;
using tordenia.WSConsole;
using Tests.Shared;
using Xunit;
using CommunicatorUtil = tordenia.WSConsole.CommunicatorUtil;

namespace Custom.Tests
{
    /// <summary>
    /// The console's SELSAREX communicator (config.server.flag SELSAREX), speaking to the PELDEDEX platform
    /// through the SELSAREXService ObjectFactory finds; the platform is a stand-in on 127.0.0.1.
    /// </summary>
    public class SelsarexCommunicatorTests
    {
        static void PointAt(PlatformStandIn platform)
        {
            AppSettings.Set("config.server.address", platform.Url.TrimEnd('/'));
            AppSettings.Set("config.server.token", "TOK");
            AppSettings.Set("system.parkID", "9");
        }

        static ClientCommunicator Create()
        {
            AppSettings.Set("config.server.flag", "SELSAREX");
            try { return CommunicatorUtil.CreateCommunicator("127.0.0.1", PlatformStandIn.FreePort(), ConsoleJoinTests.HeadlessLog()); }
            finally { AppSettings.Set("config.server.flag", ""); }
        }

        // the report content goes Base64-encoded inside the signed request
        static JArray Content(PlatformStandIn.Request sent)
        {
            var body = JObject.Parse(sent.Body);
            return JArray.Parse(Encoding.UTF8.GetString(Convert.FromBase64String((string)body["content"])));
        }

        static ResponseUploadResult ReportImageAddress(ClientCommunicator c, string imageType)
        {
            var m = typeof(ClientCommunicatorSELSAREX).GetMethod("ReuploadImageAddress", BindingFlags.NonPublic | BindingFlags.Instance);
            return (ResponseUploadResult)m.Invoke(c, new object[] { imageType, "Park_InData_42", "9/20260102/1_in.jpg", "" });
        }

        [Fact]
        public void FlagPicksTheSelsarexCommunicator()
        {
            Assert.IsType<ClientCommunicatorSELSAREX>(Create());
        }

        // heartbeat job: the communicator's heartbeat loop posts to /api/heartbeat at once, for this car park
        [Fact]
        public void HeartbeatLoopPostsToThePlatform()
        {
            using (var platform = new PlatformStandIn("{\"status\":1,\"message\":\"ok\",\"parkingId\":\"9\",\"timestamp\":0}"))
            {
                PointAt(platform);
                ConsoleJoinTests.RunLoopOnce("SELSAREX", "HeartbeatProcess", platform);

                var sent = platform.Requests.First();
                Assert.Equal("/api/heartbeat", sent.PathAndQuery);
                Assert.Equal("9", (string)JObject.Parse(sent.Body)["parkingId"]);
            }
        }

        // subscription check job: the loop asks /api/mq/subscribe about the download consumer group
        [Fact]
        public void SubscribeQueryLoopAsksAboutTheConsumerGroup()
        {
            using (var platform = new PlatformStandIn("{\"status\":1,\"parkingId\":\"9\",\"timestamp\":0,\"subDetail\":{\"online\":true}}"))
            {
                PointAt(platform);
                AppSettings.Set("config.server.DownConsumerId", "GID_DOWN");
                ConsoleJoinTests.RunLoopOnce("SELSAREX", "SubscribeQueryProcess", platform);

                var sent = platform.Requests.First();
                Assert.Equal("/api/mq/subscribe", sent.PathAndQuery);
                Assert.Equal("GID_DOWN", (string)JObject.Parse(sent.Body)["groupId"]);
            }
        }

        // image address job: an exit image's storage address is reported as report.vehicle.out.image with its record id
        [Fact]
        public void ExitImageAddressIsReported()
        {
            using (var platform = new PlatformStandIn("{\"status\":1,\"parkingId\":\"9\",\"timestamp\":0,\"respondFor\":\"\"}"))
            {
                PointAt(platform);
                var res = ReportImageAddress(Create(), "out");

                Assert.Equal(1, res.Status);
                var sent = platform.Requests.Single();
                Assert.Equal("/api/report", sent.PathAndQuery);
                var body = JObject.Parse(sent.Body);
                Assert.Equal("report.vehicle.out.image", (string)body["action"]);
                Assert.Equal("REPORT", (string)body["requestType"]);
                var item = (JObject)Content(sent).Single();
                Assert.Equal("out", (string)item["imageType"]);
                Assert.Equal("Park_InData_42", (string)item["recordId"]);
                Assert.Equal("9/20260102/1_in.jpg", (string)item["imageUrl"]);
            }
        }

        // an image type the platform has no action for is not sent
        [Fact]
        public void UnknownImageTypeIsNotSent()
        {
            using (var platform = new PlatformStandIn("{\"status\":1}"))
            {
                PointAt(platform);
                var res = ReportImageAddress(Create(), "side");

                Assert.Equal(0, res.Status);
                Assert.Empty(platform.Requests);
            }
        }

        // a platform that answers nothing gives status 0 with error code 99, so the caller keeps the record for the next pass
        [Fact]
        public void EmptyReplyIsAFailure()
        {
            using (var platform = new PlatformStandIn(""))
            {
                PointAt(platform);
                var res = ReportImageAddress(Create(), "in");

                Assert.Equal(0, res.Status);
                Assert.Equal(99, res.ErrorCode);
            }
        }

        // Park_CarInfo and Park_CardInfo from 005, Pub_Operator and the rest of what the card and operator lookups read from the parts ServiceFixture loads
        static SqlServerStandIn Database()
        {
            var db = new SqlServerStandIn("Park", "005_tordeniaosPark/db", "006_tordeniaosPub/db", "046_tordeniaosGate/db", "101_tordeniaosAcss/db", "015_MELTERIADAL/db", "079_TordeNiaCardSystemRoleDAL/db", "085_ALRORENPub/db", "050_PELVOTODAL/db", "020_NORLALIXDAL/db", "107_ALRORENAMMonitor/db");
            AppSettings.Set("db.type", "1");
            AppSettings.Set("db.connection.string.sqlserver", db.ConnectionString + ";Enlist=false");
            db.Scalar("INSERT INTO Park_CarInfo (CardNo, LicensePlateNo, Description, COperID, CDateTime) VALUES ('M-1', 'MA0001', 'tenant car', 0, @p0)", new DateTime(2026, 1, 2, 3, 4, 5));
            return db;
        }

        // tenant plate job: an unsent monthly car is reported as report.vehicle.tenant.plate and marked sent (uploaded 1)
        [Fact]
        public void TenantPlateIsReportedAndMarkedSent()
        {
            using (var db = Database())
            using (var platform = new PlatformStandIn("{\"status\":1,\"parkingId\":\"9\",\"timestamp\":0,\"respondFor\":\"\"}"))
            {
                PointAt(platform);
                ConsoleJoinTests.RunLoopOnce("SELSAREX", "UploadTenantVehiclePlate", platform);

                var sent = platform.Requests.First();
                Assert.Equal("report.vehicle.tenant.plate", (string)JObject.Parse(sent.Body)["action"]);
                var plate = (JObject)Content(sent).Single();
                Assert.Equal("MA0001", (string)plate["plateNumber"]);
                Assert.Equal("tenant car", (string)plate["remark"]);
                // no card stands for the car's card number: an unknown plate of no user
                Assert.Equal(0, (int)plate["plateType"]);
                Assert.Equal("0", (string)plate["userRecordId"]);
                Assert.Equal(1, Convert.ToInt32(db.Scalar("SELECT uploaded FROM Park_CarInfo WHERE LicensePlateNo = 'MA0001'")));
            }
        }

        // a refused report leaves the car unsent (uploaded 0), for the next pass
        [Fact]
        public void RefusedTenantPlateStaysUnsent()
        {
            using (var db = Database())
            using (var platform = new PlatformStandIn("{\"status\":0,\"message\":\"sign error\",\"parkingId\":\"9\",\"timestamp\":0,\"respondFor\":\"\"}"))
            {
                PointAt(platform);
                ConsoleJoinTests.RunLoopOnce("SELSAREX", "UploadTenantVehiclePlate", platform);

                Assert.NotEmpty(platform.Requests);
                Assert.Equal(0, Convert.ToInt32(db.Scalar("SELECT ISNULL(uploaded, 0) FROM Park_CarInfo WHERE LicensePlateNo = 'MA0001'")));
            }
        }

        // plate colours become the platform's codes; a yellow-green plate is 6, not yellow's 2
        [Fact]
        public void PlateColourCodes()
        {
            Assert.Equal(6, ClientCommunicatorSELSAREX.GetPlateColorCode("黄绿"));
            Assert.Equal(2, ClientCommunicatorSELSAREX.GetPlateColorCode("黄"));
            Assert.Equal(1, ClientCommunicatorSELSAREX.GetPlateColorCode(null));
            Assert.Equal(0, ClientCommunicatorSELSAREX.GetPlateColorCode("红"));
        }
    }
}
