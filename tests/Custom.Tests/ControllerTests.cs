using System.Net.Http;
using System.Text;
using Newtonsoft.Json.Linq;
using tordenia.os.CATone.Token;
using tordenia.WSConsole.Controllers;
using Xunit;

namespace Custom.Tests
{
    /// <summary>
    /// Web API controllers the console hosts, called as the self-host calls them (a request with its body).
    /// </summary>
    public class ControllerTests
    {
        static object Post(ThirdTokenRefreshController controller, string json)
        {
            controller.Request = new HttpRequestMessage(HttpMethod.Post, "http://127.0.0.1/api/custom/token/refresh")
            {
                Content = new StringContent(json, Encoding.UTF8, "application/json")
            };
            return controller.Post(JObject.Parse(json));
        }

        // token refresh: the token the platform side pushes (ThirdTokenManager's notice) becomes the area's third-party token
        [Fact]
        public void TokenRefreshTakesThePushedToken()
        {
            var rsp = (JObject)Post(new ThirdTokenRefreshController(), "{\"Token\":\"AT9\",\"RefreshToken\":\"RT9\"}");

            Assert.Equal(0, (int)rsp["ErrCode"]);
            Assert.Equal("AT9", TokenUtil.ThirdToken.Token);
            Assert.Equal("RT9", TokenUtil.ThirdToken.RefreshToken);
        }

        // a notice without a token is refused and the held token is kept
        [Fact]
        public void TokenRefreshWithoutTokenIsRefused()
        {
            TokenUtil.ThirdToken = new TokenModel { Token = "KEEP" };
            var rsp = (JObject)Post(new ThirdTokenRefreshController(), "{\"RefreshToken\":\"RT9\"}");

            Assert.Equal(500, (int)rsp["ErrCode"]);
            Assert.Equal("KEEP", TokenUtil.ThirdToken.Token);
        }
    }
}
