using System.Linq;
using System.Reflection;
using System.Runtime.Serialization;
using Newtonsoft.Json.Linq;
using tordenia.os.Communicator.Communicate;
using tordenia.os.Custom.Bravovex;
using tordenia.os.Util;
using CommunicatorUtil = tordenia.WSConsole.CommunicatorUtil;
using Tests.Shared;
using Xunit;

namespace Custom.Tests
{
    /// <summary>
    /// The Bravovex security-zone report, through the communicator config.server.flag picks (its sync handler), the
    /// service ObjectFactory finds and the credential manager that logs in first.
    /// </summary>
    public class BravovexTests
    {
        static ClientSyncCommunicatorResponse Run(PlatformStandIn platform)
        {
            AppSettings.Set("config.server.address", platform.Url);
            AppSettings.Set("system.appKey", "BV1");
            AppSettings.Set("system.appSecret", "PW1");
            AppSettings.Set("config.server.flag", "Bravovex");
            ClientCommunicator c;
            try
            {
                var log = (LogListView)FormatterServices.GetUninitializedObject(typeof(LogListView));
                c = CommunicatorUtil.CreateCommunicator("127.0.0.1", PlatformStandIn.FreePort(), log);
            }
            finally { AppSettings.Set("config.server.flag", ""); }
            Assert.Equal("tordenia.WSConsole.ClientCommunicatorBravovex", c.GetType().FullName);
            var e = new ClientSyncCommunicatorEventArgs(null);
            try
            {
                c.GetType().GetMethod("UploadCommunityInfo", BindingFlags.NonPublic | BindingFlags.Instance, null, new[] { typeof(object), typeof(ClientSyncCommunicatorEventArgs) }, null).Invoke(c, new object[] { c, e });
            }
            finally { BravovexSecurityCredentialManager.Stop(); }
            return e.Response;
        }

        // the app logs in (password as MD5), then the zone goes to /viid/data/sync/zgafq; code 0 is success
        [Fact]
        public void SecurityZoneIsReportedAfterLogin()
        {
            using (var platform = new PlatformStandIn("{\"errCode\":0,\"errMsg\":\"ok\",\"token\":\"T1\",\"code\":0,\"message\":\"ok\"}"))
            {
                var res = Run(platform);

                Assert.Equal(200, res.Code);
                var login = platform.Requests.First();
                Assert.Equal("/viid/login", login.PathAndQuery);
                Assert.Equal(SecurityUtil.Md5Hash("PW1"), (string)JObject.Parse(login.Body)["password"]);
                Assert.Equal("/viid/data/sync/zgafq", platform.Requests.Last().PathAndQuery);
            }
        }

        // a refused login leaves no credential: nothing is reported and the result is a failure
        [Fact]
        public void RefusedLoginSendsNothing()
        {
            using (var platform = new PlatformStandIn("{\"errCode\":5,\"errMsg\":\"denied\"}"))
            {
                var res = Run(platform);

                Assert.Equal(1, res.Code);
                Assert.Equal("无法获取安全凭证", res.Msg);
                Assert.Equal("/viid/login", platform.Requests.Single().PathAndQuery);
            }
        }

        // a report the platform refuses keeps its code, with the message as a push failure
        [Fact]
        public void RefusedReportKeepsPlatformCode()
        {
            using (var platform = new PlatformStandIn("{\"errCode\":0,\"token\":\"T1\",\"code\":4001,\"message\":\"bad zone\"}"))
            {
                var res = Run(platform);

                Assert.Equal(4001, res.Code);
                Assert.Equal("推送失败：bad zone", res.Msg);
            }
        }
    }
}
