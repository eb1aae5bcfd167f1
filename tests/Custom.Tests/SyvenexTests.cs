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
