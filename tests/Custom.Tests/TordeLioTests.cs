using System.Linq;
using Newtonsoft.Json.Linq;
using tordenia.os.Custom.TordeLio;
using tordenia.os.Util;
using Tests.Shared;
using Xunit;

namespace Custom.Tests
{
    /// <summary>
    /// The TordeLio member lookup by plate (a WCF operation), through the service ObjectFactory finds.
    /// </summary>
    public class TordeLioTests
    {
        // lookup: a token is fetched first, then the plate is asked for with that token; the platform's code and message come back as JSON
        [Fact]
        public void PlateLookupFetchesTokenThenAsksWithIt()
        {
            using (var platform = new PlatformStandIn("{\"code\":0,\"msg\":\"\",\"accessToken\":\"T1\"}"))
            {
                AppSettings.Set("tordeliolong.aip.address", platform.Url.TrimEnd('/'));
                AppSettings.Set("tordeliolong.aip.version", "1");
                AppSettings.Set("tordeliolong.aip.tenantId", "TEN");
                AppSettings.Set("tordeliolong.aip.grant_type", "client_credential");
                AppSettings.Set("tordeliolong.aip.appid", "APP");
                AppSettings.Set("tordeliolong.aip.secret", "S");

                string result = ObjectFactory.GetService<PlateService>().GetDetailByplateNo("A12345");

                Assert.Equal(0, (int)JObject.Parse(result)["Code"]);
                Assert.Equal(2, platform.Requests.Count);
                Assert.Equal("/token?grant_type=client_credential&appid=APP&secret=S", platform.Requests[0].PathAndQuery);
                string lookup = System.Uri.UnescapeDataString(platform.Requests[1].PathAndQuery);
                Assert.StartsWith("/member/getDetailByplateNo?version=1&accessToken=T1&tenantId=TEN&data=", lookup);
                Assert.Contains("\"plateNo\":\"A12345\"", lookup);
            }
        }

        // a token reply carrying a message is refused: the lookup still goes, with an empty token
        [Fact]
        public void TokenReplyWithMessageGivesEmptyToken()
        {
            using (var platform = new PlatformStandIn("{\"code\":-1,\"msg\":\"bad secret\",\"accessToken\":\"T1\"}"))
            {
                AppSettings.Set("tordeliolong.aip.address", platform.Url.TrimEnd('/'));
                AppSettings.Set("tordeliolong.aip.version", "1");
                AppSettings.Set("tordeliolong.aip.tenantId", "TEN");

                string result = ObjectFactory.GetService<PlateService>().GetDetailByplateNo("A12345");

                Assert.Contains("accessToken=&", platform.Requests[1].PathAndQuery);
                Assert.Equal(-1, (int)JObject.Parse(result)["Code"]);
            }
        }
    }
}
