using System.Linq;
using System.Security.Cryptography;
using Newtonsoft.Json.Linq;
using tordenia.os.Custom.Valvotor;
using tordenia.os.Util;
using Tests.Shared;
using Xunit;

namespace Custom.Tests
{
    /// <summary>
    /// The Valvotor platform uploads ClientCommunicatorValvotor makes, through the service ObjectFactory finds for the contract.
    /// </summary>
    public class ValvotorTests
    {
        // car entry: the record goes signed to /driverin and the platform's resCode comes back
        [Fact]
        public void CarInIsPostedSignedAndReplyRead()
        {
            using (var rsa = new RSACryptoServiceProvider(1024))
            using (var platform = new PlatformStandIn("{\"resCode\":\"200\",\"resMsg\":\"ok\"}"))
            {
                AppSettings.Set("Valvotor.Server.Url", platform.Url + "jm");
                AppSettings.Set("Valvotor.SysServiceCode", "S1");
                AppSettings.Set("Valvotor.VendorPublicKey", rsa.ToXmlString(false));
                AppSettings.Set("Valvotor.VendorPrivateKey", rsa.ToXmlString(true));

                ValvotorResponse res = ObjectFactory.GetService<ValvotorService>().UploadCarIndata(
                    new ValvotorCarInRequest { RecordId = "R1", CarNumber = "A12345", CarType = "1" });

                Assert.Equal("200", res.ResCode);
                var sent = platform.Requests.Single();
                Assert.Equal("/jm/driverin", sent.PathAndQuery);
                var body = JObject.Parse(sent.Body);
                Assert.Equal("S1", (string)body["sysServiceCode"]);
                Assert.False(string.IsNullOrEmpty((string)body["sign"]));
                // the record goes RSA-encrypted (blocks of the key's size) in cipherText
                byte[] cipher = System.Convert.FromBase64String((string)body["cipherText"]);
                var plain = new System.IO.MemoryStream();
                for (int off = 0; off < cipher.Length; off += 128)
                {
                    byte[] part = rsa.Decrypt(cipher.Skip(off).Take(128).ToArray(), false);
                    plain.Write(part, 0, part.Length);
                }
                Assert.Equal("A12345", (string)JObject.Parse(System.Text.Encoding.UTF8.GetString(plain.ToArray()))["carNumber"]);
            }
        }

        // no platform reachable: the reply is the failure code "0" with the reason, and nothing is thrown
        [Fact]
        public void UnreachablePlatformGivesFailureCode()
        {
            using (var rsa = new RSACryptoServiceProvider(1024))
            {
                AppSettings.Set("Valvotor.VendorPublicKey", rsa.ToXmlString(false));
                AppSettings.Set("Valvotor.VendorPrivateKey", rsa.ToXmlString(true));
                AppSettings.Set("Valvotor.Server.Url", "http://127.0.0.1:" + PlatformStandIn.FreePort());
                ValvotorResponse res = ObjectFactory.GetService<ValvotorService>().UploadCarOutdata(new ValvotorCarOutRequest());
                Assert.Equal("0", res.ResCode);
            }
        }
    }
}
