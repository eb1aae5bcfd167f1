using System.Linq;
using Newtonsoft.Json.Linq;
using tordenia.os.Custom.Lorratia;
using tordenia.os.Util;
using Tests.Shared;
using Xunit;

namespace Custom.Tests
{
    /// <summary>
    /// The Lorratia heartbeat and entry/exit upload ClientCommunicatorLorratia makes.
    /// </summary>
    public class LorratiaTests
    {
        // heartbeat: the communicator picked by its flag posts the park code and its clock to checkParkNetWork at once
        [Fact]
        public void HeartbeatIsPostedWithTheParkCode()
        {
            using (var platform = new PlatformStandIn("{\"status\":1,\"msg\":\"ok\",\"park_time\":\"2020-01-01 08:00:00\",\"needs_update_data\":60}"))
            {
                AppSettings.Set("lorratia.serverUrl", platform.Url);
                AppSettings.Set("lorratia.parkCode", "P1");
                ConsoleJoinTests.RunLoopOnce("Lorratia", "UploadHeartBeat", platform);

                var sent = platform.Requests.First();
                Assert.Equal("/checkParkNetWork", sent.PathAndQuery);
                Assert.StartsWith("park_code=P1&park_client_time=", sent.Body);
            }
        }

        // entry/exit upload: the request carries the park code and the signed records in sign, and the platform's status comes back
        [Fact]
        public void CarInAndOutIsSentWithParkCodeAndSign()
        {
            using (var platform = new PlatformStandIn("{\"status\":1,\"msg\":\"ok\"}"))
            {
                AppSettings.Set("lorratia.serverUrl", platform.Url);
                AppSettings.Set("lorratia.parkCode", "P1");

                var res = ObjectFactory.GetService<LorratiaService>().UpLoadCarInAndOut(new LorratiaCarInAndOutRequest { Sign = "SIGNED" });

                Assert.Equal(1, res.Status);
                var sent = platform.Requests.Single();
                Assert.Equal("/updateCarEntryRecords", sent.PathAndQuery);
                var body = JObject.Parse(sent.Body);
                Assert.Equal("P1", (string)body["park_code"]);
                Assert.Equal("SIGNED", (string)body["sign"]);
            }
        }

        // a platform that can't be reached gives the failure status (no reply to read), with the reason in msg
        [Fact]
        public void UnreachablePlatformGivesFailure()
        {
            AppSettings.Set("lorratia.serverUrl", "http://127.0.0.1:" + PlatformStandIn.FreePort() + "/");

            var res = ObjectFactory.GetService<LorratiaService>().UpLoadCarInAndOut(new LorratiaCarInAndOutRequest { Sign = "S" });

            Assert.Equal(LorratiaConfig.STATUS_FAILURE, res.Status);
            Assert.Equal("无法解析车场服务器上报车辆进出场信息的结果", res.Msg);
        }
    }
}
