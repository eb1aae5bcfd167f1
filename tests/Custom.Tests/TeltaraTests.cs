using System;
using System.Linq;
using System.Security.Cryptography;
using System.Text;
using tordenia.os.Custom.Teltara;
using tordenia.os.Util;
using Tests.Shared;
using Xunit;

namespace Custom.Tests
{
    /// <summary>
    /// The Teltara platform uploads, through the service ObjectFactory finds for the contract.
    /// </summary>
    public class TeltaraTests
    {
        // heartbeat: a reply in the envelope has its data 3DES-decrypted with the upload key and read as the answer
        [Fact]
        public void HeartbeatEnvelopeReplyIsDecrypted()
        {
            const string key = "0123456789abcdefghijklmn";
            string data;
            using (var des = new TripleDESCryptoServiceProvider { Mode = CipherMode.ECB, Padding = PaddingMode.PKCS7, Key = Encoding.UTF8.GetBytes(key) })
            using (var t = des.CreateEncryptor())
            {
                byte[] plain = Encoding.UTF8.GetBytes("{\"code\":1}");
                data = Convert.ToBase64String(t.TransformFinalBlock(plain, 0, plain.Length));
            }
            using (var platform = new PlatformStandIn("{\"version\":\"V1.0\",\"messageType\":\"HEART\",\"data\":\"" + data + "\"}"))
            {
                AppSettings.Set("teltara.upload.server", platform.Url + "receive");
                AppSettings.Set("teltara.upload.key", key);

                TeltaraResponse res = ObjectFactory.GetService<TeltaraService>().UpLoadHeatBeat(
                    new TeltaraRequest { Version = "V1.0", MessageType = "HEART", Data = "d" });

                Assert.Equal(1, res.Code);
                Assert.Equal("/receive", platform.Requests.Single().PathAndQuery);
            }
        }
    }
}
