using System.Linq;
using Newtonsoft.Json.Linq;
using tordenia.os.Custom.Lordevel;
using tordenia.os.Util;
using Tests.Shared;
using Xunit;

namespace Custom.Tests
{
    /// <summary>
    /// The Lordevel entry notice ClientCommunicatorLordevel sends, through the service ObjectFactory finds for the contract.
    /// </summary>
    public class LordevelTests
    {
        // car entry: a token is fetched with the app's id first, then the entry goes to parkCloud/incar carrying it
        [Fact]
        public void CarInIsSentWithTheFetchedToken()
        {
            using (var platform = new PlatformStandIn("{\"accessToken\":\"AT1\",\"expiresIn\":7200,\"code\":\"200\",\"msg\":\"ok\"}"))
            {
                AppSettings.Set("Lordevel.server.url", platform.Url.TrimEnd('/'));
                AppSettings.Set("Lordevel.appid", "APP1");
                AppSettings.Set("Lordevel.secret", "S1");
                try
                {
                    LordevelResponse res = ObjectFactory.GetService<LordevelService>().Incar(new LordevelRequest { Data = "{\"plate\":\"A12345\"}" });

                    Assert.Equal("200", res.Code);
                    Assert.StartsWith("/auth/token?appid=APP1&secret=S1", platform.Requests.First().PathAndQuery);
                    var sent = platform.Requests.Last();
                    Assert.Equal("/parkCloud/incar", sent.PathAndQuery);
                    Assert.Equal("AT1", (string)JObject.Parse(sent.Body)["accessToken"]);
                }
                finally
                {
                    LordevelAccessTokenManager.Stop();
                }
            }
        }
    }
}
