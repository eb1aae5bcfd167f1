using System;
using System.Linq;
using System.Text;
using Newtonsoft.Json.Linq;
using tordenia.os.Custom.Pelsarex;
using tordenia.os.Util;
using Tests.Shared;
using Xunit;

namespace Custom.Tests
{
    /// <summary>
    /// The Pelsarex platform uploads, through the service ObjectFactory finds for the contract.
    /// </summary>
    public class PelsarexTests
    {
        // heartbeat: the RSA cipher goes to /Heartbeat with an MD5withRSA signature over it, and the platform's code comes back
        [Fact]
        public void HeartbeatIsPostedSignedAndReplyRead()
        {
            var gen = java.security.KeyPairGenerator.getInstance("RSA");
            gen.initialize(1024);
            // A fresh pair per test, so a signature or cipher can only verify against keys made
            // here.
            var pair = gen.generateKeyPair();
            using (var platform = new PlatformStandIn("{\"code\":1,\"errMsg\":\"ok\"}"))
            {
                AppSettings.Set("Pelsarex.Server.Url", platform.Url + "park");
                AppSettings.Set("Pelsarex.Rsa.Key", Convert.ToBase64String(pair.getPrivate().getEncoded()));

                PelsarexResponse res = ObjectFactory.GetService<PelsarexService>().UpLoadHeartbeat(
                    new PelsarexHeartbeat { AccessId = "A1", ParkNo = "P1" });

                Assert.Equal(PelsarexConfig.SUCCESS, res.Code);
                var sent = platform.Requests.Single();
                Assert.Equal("/park/Heartbeat", sent.PathAndQuery);
                var body = JObject.Parse(sent.Body);
                var verifier = java.security.Signature.getInstance("MD5withRSA");
                verifier.initVerify(pair.getPublic());
                // The signature is checked over the UTF-8 bytes of the Base64 cipher text as
                // posted, not over the decoded bytes.
                verifier.update(Encoding.UTF8.GetBytes((string)body["cipher"]));
                Assert.True(verifier.verify(Convert.FromBase64String((string)body["sign"])));
            }
        }

        // car in: the cipher, read back with the public key, carries the public total lot the config file sets
        [Fact]
        public void CarInIsPostedWithTheConfiguredPublicTotalLot()
        {
            var gen = java.security.KeyPairGenerator.getInstance("RSA");
            gen.initialize(1024);
            var pair = gen.generateKeyPair();
            using (var platform = new PlatformStandIn("{\"code\":1,\"errMsg\":\"ok\"}"))
            {
                AppSettings.Set("Pelsarex.Server.Url", platform.Url + "park");
                AppSettings.Set("Pelsarex.Rsa.Key", Convert.ToBase64String(pair.getPrivate().getEncoded()));
                AppSettings.Set("Pelsarex.PublicTotalLot", "30");

                ObjectFactory.GetService<PelsarexService>().UpLoadCarIn(new PelsarexCarInData { OrderNo = "H1" });

                byte[] cipher = Convert.FromBase64String((string)JObject.Parse(platform.Requests.Single().Body)["cipher"]);
                // Decrypting with the public key only works if the service encrypted with the
                // private one.
                var rsa = javax.crypto.Cipher.getInstance("RSA");
                rsa.init(javax.crypto.Cipher.DECRYPT_MODE, pair.getPublic());
                byte[] plain = new byte[0];
                // A 1024-bit key gives 128-byte RSA blocks, so the cipher is decrypted block by
                // block and the pieces joined. For example, a 256-byte cipher takes two doFinal
                // calls, at offsets 0 and 128.
                for (int i = 0; i < cipher.Length; i += 128) plain = plain.Concat(rsa.doFinal(cipher, i, 128)).ToArray();
                Assert.Equal(30, (int?)JObject.Parse(Encoding.UTF8.GetString(plain))["public_total_lot"]);
            }
        }
    }
}
