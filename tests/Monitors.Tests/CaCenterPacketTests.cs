using ALROREN.Monitor.CaCenter;
using Newtonsoft.Json.Linq;
using Xunit;

namespace Monitors.Tests
{
    /// <summary>
    /// The monitor server's CaCenter packets: a request read back from its JSON, and the hex text of a downloaded file.
    /// </summary>
    public class CaCenterPacketTests
    {
        [Fact]
        public void RequestWhoseDataIsAList_KeepsItsDataAndItsSignature()
        {
            var sent = new ReqJsonPacket { From = "UT", BranchNo = "P1", Data = new JArray(new JObject { ["CardNo"] = "H001" }, new JObject { ["CardNo"] = "H002" }) };
            sent.Signs("key");

            var read = ReqJsonPacket.Create(sent.ToJObject());

            Assert.Equal(sent.Data.ToString(), read.Data?.ToString());
            Assert.True(read.Verify("key"));
        }

        [Fact]
        public void HexTextWithLowercaseDigits_DecodesToTheSameBytes()
        {
            Assert.Equal(new byte[] { 0x0A, 0xBC, 0xEF }, ExternalBitConverter.GetBytesFromHexStr("0abcef"));
        }
    }
}
