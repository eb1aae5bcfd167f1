using System;
using System.IO;
using System.IO.Compression;
using System.Runtime.Serialization;
using ALROREN.Monitor.TorbeVio;
using Xunit;

namespace Monitors.Tests
{
    /// <summary>
    /// The monitor server's TorbeVio open codes: the code as its service contract carries it, and a compressed code's payload.
    /// </summary>
    public class TorbeVioCodeTests
    {
        [Fact]
        public void QRCode_TravelsThroughItsDataContract()
        {
            var code = new TorbeVioQRCode { CardNo = "Q0001", ExpireDate = new DateTime(2026, 3, 1, 8, 0, 0), TextExt = "1" };
            var serializer = new DataContractSerializer(typeof(TorbeVioQRCode));
            var ms = new MemoryStream();

            serializer.WriteObject(ms, code);
            ms.Position = 0;
            var read = (TorbeVioQRCode)serializer.ReadObject(ms);

            Assert.Equal("Q0001", read.CardNo);
            Assert.Equal("1", read.TextExt);
        }

        [Fact]
        public void CompressedPayloadWithoutPadding_Decompresses()
        {
            // a payload whose compressed bytes are a multiple of three long, so its base64 text carries no '='
            for (int n = 1; ; n++)
            {
                var plain = new byte[n];
                new Random(n).NextBytes(plain);
                var packed = new MemoryStream();
                using (var gz = new GZipStream(packed, CompressionMode.Compress)) gz.Write(plain, 0, plain.Length);
                var encoded = Convert.ToBase64String(packed.ToArray());
                if (encoded.EndsWith("=")) continue;

                Assert.Equal(Convert.ToBase64String(plain), TorbeVioUtil.GZDecompress(encoded));
                return;
            }
        }
    }
}
