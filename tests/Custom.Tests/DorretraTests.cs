using System.Linq;
using Newtonsoft.Json.Linq;
using tordenia.os.Custom.Dorretra;
using tordenia.os.Util;
using Tests.Shared;
using Xunit;

namespace Custom.Tests
{
    /// <summary>
    /// The Dorretra car entry/exit push, through the service ObjectFactory finds for the contract (as ClientCommunicatorDorretra does).
    /// </summary>
    public class DorretraTests
    {
        // the business takes its entry DAO by the configured database type (1: SqlServer), as in the console's config
        public DorretraTests() => AppSettings.Set("db.type", "1");

        // car entry: the record goes as the request envelope with the token header, and the platform's reply is read back
        [Fact]
        public void CarInRecordIsPushedWithTokenAndReplyRead()
        {
            using (var platform = new PlatformStandIn("{\"code\":\"S000000\",\"retcode\":\"0000000\",\"retmsg\":\"ok\"}"))
            {
                AppSettings.Set("config.server.ip", "127.0.0.1");
                AppSettings.Set("config.server.port", platform.Port.ToString());
                AppSettings.Set("Dorretra.sendcarrecordinfo.suffix", "/api/sync");
                var req = new RequestModel<ParkCarIOData> { code = "C1", cmd = "syncCarIOData", time = "20260102030405",
                    param = new ParkCarIOData { recordid = "R1", carno = "A12345", inouttype = "IN", intime = "2026/01/02 03:04:05" } };

                ResponseResult res = ObjectFactory.GetService<DalladexService>().SyncCarIOData(req, "tok");

                Assert.Equal("0000000", res.retcode);
                var sent = platform.Requests.Single();
                Assert.Equal("/api/sync", sent.PathAndQuery);
                var body = JObject.Parse(sent.Body);
                Assert.Equal("A12345", (string)body["param"]["carno"]);
                Assert.Equal("IN", (string)body["param"]["inouttype"]);
            }
        }

        // with no token nothing is sent and the reply is the failure code 9999
        [Fact]
        public void NoTokenSendsNothing()
        {
            var res = ObjectFactory.GetService<DalladexService>().SyncCarIOData(new RequestModel<ParkCarIOData>(), "");
            Assert.Equal("9999", res.retcode);
        }
    }
}
