using System.Linq;
using System.Reflection;
using System.Threading;
using System.Web;
using Newtonsoft.Json.Linq;
using tordenia.os.Custom.CyveLia.InOut;
using tordenia.os.Custom.CyveLia.Upload;
using tordenia.os.Util;
using tordenia.os.Communicator.Communicate;
using CommunicatorUtil = tordenia.WSConsole.CommunicatorUtil;
using Tests.Shared;
using Xunit;

namespace Custom.Tests
{
    /// <summary>
    /// The CyveLia heartbeat ClientCommunicatorCyveLia sends, run from the communicator the flag picks.
    /// </summary>
    public class CyveLiaTests
    {
        // config.server.flag names these communicators (brought in with CyveLia's)
        [Theory]
        [InlineData("CyveLia")]
        [InlineData("DortaviaYs")]
        [InlineData("Lorratia")]
        [InlineData("Renmera")]
        [InlineData("Dalrobex")]
        public void FlagPicksItsCommunicator(string flag)
        {
            // The flag is a shared setting, so the finally block resets it even when creation or
            // the type check fails.
            AppSettings.Set("config.server.flag", flag);
            try
            {
                ClientCommunicator c = CommunicatorUtil.CreateCommunicator("127.0.0.1", PlatformStandIn.FreePort(), ConsoleJoinTests.HeadlessLog());
                Assert.Equal("tordenia.WSConsole.ClientCommunicator" + flag, c.GetType().FullName);
            }
            finally
            {
                AppSettings.Set("config.server.flag", "");
            }
        }

        // heartbeat: a GET to the heartbeat address with the park and merchant in the path and the signed query (its loop ends on StartService)
        [Fact]
        public void HeartbeatGoesToTheParkAndMerchantPath()
        {
            using (var platform = new PlatformStandIn("{\"status\":200,\"msg\":\"ok\"}"))
            {
                AppSettings.Set("cyvelia.heartbeat.address", platform.Url + "hb");
                AppSettings.Set("system.parkID", "11");
                AppSettings.Set("system.merchantID", "22");
                AppSettings.Set("config.server.flag", "CyveLia");
                ClientCommunicator c;
                // The flag is only read while the communicator is created, so it is cleared at
                // once, before the loop runs.
                try { c = CommunicatorUtil.CreateCommunicator("127.0.0.1", PlatformStandIn.FreePort(), ConsoleJoinTests.HeadlessLog()); }
                finally { AppSettings.Set("config.server.flag", ""); }

                var status = typeof(ClientCommunicator).GetProperty("Status");
                // Status is forced to Open so the loop runs as if StartProcess had opened the
                // communicator.
                status.SetValue(c, CommunicatorStatus.Open);
                var loop = new Thread(() => c.GetType().GetMethod("HeartBeat", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(c, null)) { IsBackground = true };
                loop.Start();
                // Polls at most 100 times at 100 ms, about 10 s, for the first heartbeat.
                for (int i = 0; i < 100 && platform.Requests.Count == 0; i++) Thread.Sleep(100);
                status.SetValue(c, CommunicatorStatus.StartService);
                // Join(5000) proves the loop saw the new status and returned within 5 s.
                Assert.True(loop.Join(5000));

                var sent = platform.Requests.First();
                Assert.Equal("GET", sent.Method);
                // The path is the configured "/hb", then park 11 and merchant 22 from the settings
                // above, then the signed query.
                Assert.StartsWith("/hb/11/22?app_key=", sent.PathAndQuery);
                Assert.Contains("&method=GET&sign=", sent.PathAndQuery);
            }
        }

        // entry: the message's time in epoch milliseconds is read and passed on to the platform whole
        [Fact]
        public void EntryTimeInMillisecondsReachesThePlatform()
        {
            using (var platform = new PlatformStandIn("{\"status\":200,\"msg\":\"ok\"}"))
            {
                AppSettings.Set("cyvelia.upload.inParkingData.address", platform.Url + "in");
                var data = ObjectFactory.JsonDeserialize<InOutParkingData>("{\"carLicense\":\"A12345\",\"inOutTime\":1700000000000,\"dataType\":1}");

                var res = ObjectFactory.GetService<UploadService>().UploadInParkingData(data);

                Assert.Equal(200, res.Status);
                // The upload body is form-encoded, and its data field holds the message as JSON.
                var sent = HttpUtility.ParseQueryString(platform.Requests.Single().Body);
                // 1700000000000 must arrive as the same long, with no change of unit or format.
                Assert.Equal(1700000000000L, (long)JObject.Parse(sent["data"])["inOutTime"]);
            }
        }
    }
}
