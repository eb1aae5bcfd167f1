using System;
using System.Collections.Generic;
using System.Linq;
using System.Security.Cryptography;
using System.Text;
using Newtonsoft.Json.Linq;
using tordenia.os.Custom.PELDEDEX;
using tordenia.os.Util;
using Tests.Shared;
using Xunit;

namespace Custom.Tests
{
    /// <summary>
    /// The SELSAREX platform heartbeat (PELDEDEX folder) the console's SELSAREX communicator sends, through the service ObjectFactory finds.
    /// </summary>
    public class SelsarexTests
    {
        // heartbeat: posted to /api/heartbeat, signed with SHA-1 over the token and the fields sorted; the platform's status comes back
        [Fact]
        public void HeartbeatIsSignedAndReplyRead()
        {
            using (var platform = new PlatformStandIn("{\"status\":1,\"message\":\"ok\",\"parkingId\":\"9\",\"timestamp\":0}"))
            {
                AppSettings.Set("config.server.address", platform.Url.TrimEnd('/'));
                AppSettings.Set("config.server.token", "TOK");
                AppSettings.Set("system.parkID", "9");

                var res = ObjectFactory.GetService<SELSAREXService>().Heartbeat();

                Assert.Equal(1, res.Status);
                var sent = platform.Requests.Single();
                Assert.Equal("/api/heartbeat", sent.PathAndQuery);
                var body = JObject.Parse(sent.Body);
                Assert.Equal("9", (string)body["parkingId"]);
                var keys = new List<string> { "TOK", "9", (string)body["nonce"], (string)body["timestamp"] };
                keys.Sort(string.CompareOrdinal);
                byte[] hash = new SHA1Managed().ComputeHash(Encoding.UTF8.GetBytes(string.Concat(keys)));
                Assert.Equal(BitConverter.ToString(hash).Replace("-", "").ToLower(), (string)body["signature"]);
            }
        }
    }
}
