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
                verifier.update(Encoding.UTF8.GetBytes((string)body["cipher"]));
                Assert.True(verifier.verify(Convert.FromBase64String((string)body["sign"])));
            }
        }
    }
}
