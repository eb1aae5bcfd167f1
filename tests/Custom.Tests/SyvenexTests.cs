using System.Linq;
using System.Text;
using tordenia.os.Communicator.Communicate;
using tordenia.os.Communicator.Packages;
using tordenia.os.Custom.SYVENEX;
using CommunicatorUtil = tordenia.WSConsole.CommunicatorUtil;
using Tests.Shared;
using Xunit;

namespace Custom.Tests
{
    /// <summary>
    /// The SYVENEX websocket communicator the flag picks, and how its parser reads what the platform sends.
    /// </summary>
    public class SyvenexTests
    {
        static PackageParser ParserOfTheFlag()
        {
            AppSettings.Set("config.server.flag", "SYVENEX");
            try
            {
                ClientCommunicatorWebSocket c = CommunicatorUtil.CreateCommunicator("ws://127.0.0.1:" + PlatformStandIn.FreePort() + "/", ConsoleJoinTests.HeadlessLog());
                Assert.Equal("tordenia.WSConsole.ClientCommunicatorWebSocketSYVENEX", c.GetType().FullName);
                return c.GetPackageParser();
            }
            finally
            {
                AppSettings.Set("config.server.flag", "");
            }
        }

        static Package Parse(PackageParser parser, string json)
        {
            int pos = 0;
            return parser.GetPackage(Encoding.UTF8.GetBytes(json), ref pos);
        }

        // the platform's answer to an upload (a head with a code) becomes the upload result, keyed by the upload's msgId so SendSync matches it
        [Fact]
        public void UploadAnswerIsMatchedByMsgId()
        {
            var pkg = Parse(ParserOfTheFlag(), "{\"head\":{\"functionId\":\"8005\",\"msgId\":\"P1123\",\"code\":\"" + SYVENEXServerResCode.Success + "\",\"describle\":\"ok\"}}");

            var result = Assert.IsType<SYVENEXUploadResultPackage>(pkg);
            Assert.Equal("P1123", result.ObjectID);
            Assert.Equal(SYVENEXServerResCode.Success, result.RevUploadData.head.code);
        }

        // a request the platform starts (a head with a function id and no code) is made by its function id: 8008 is the order rollback
        [Fact]
        public void PlatformRequestIsMadeByFunctionId()
        {
            var pkg = Parse(ParserOfTheFlag(), "{\"head\":{\"functionId\":\"8008\",\"msgId\":\"M2\"},\"parameter\":{\"orderId\":\"O1\"}}");

            Assert.Equal("{\"head\":{\"functionId\":\"8008\",\"msgId\":\"M2\"},\"parameter\":{\"orderId\":\"O1\"}}", Assert.IsType<SYVENEXConFirmOrderBackResPackage>(pkg).RevStr);
        }

        // the platform asks for page 3 of its paid orders, 20 a page: the card centre is asked for the 20 rows after the first 40
        [Fact]
        public void PaidOrderPageIsAskedFromItsFirstRow()
        {
            string address = tordenia.os.Util.CaCenter.CaCenterUtil.ServerAddress;
            using (var centre = new PlatformStandIn("{\"status\":true,\"code\":200,\"data\":[]}"))
            {
                AppSettings.Set("system.parkID", "P1");
                AppSettings.Set("center.pk", "K1");
                tordenia.os.Util.CaCenter.CaCenterUtil.ServerAddress = centre.Url;
                try
                {
                    Parse(ParserOfTheFlag(), "{\"head\":{\"functionId\":\"6001\",\"msgId\":\"M3\"},\"parameter\":{\"parkNo\":\"P1\","
                        + "\"startDate\":\"2026-01-01 00:00:00\",\"endDate\":\"2026-01-02 00:00:00\",\"pageNo\":\"3\",\"pageSize\":\"20\"}}");

                    var query = Newtonsoft.Json.Linq.JObject.Parse(centre.Requests.Single().Body)["queryFormat"];
                    Assert.Equal(40, (int)query["rowindex"]);
                    Assert.Equal(20, (int)query["pagesize"]);
                }
                finally { tordenia.os.Util.CaCenter.CaCenterUtil.ServerAddress = address; }
            }
        }

        // a message with neither a known function nor a code is refused as a package of invalid format
        [Fact]
        public void UnknownMessageIsRefused()
        {
            var parser = ParserOfTheFlag();
            var ex = Assert.Throws<PackageException>(() => Parse(parser, "{\"head\":{\"functionId\":\"9999\"}}"));
            Assert.Equal(PackageStatus.InvalidFormat, ex.ErrorCode);
        }
    }
}
