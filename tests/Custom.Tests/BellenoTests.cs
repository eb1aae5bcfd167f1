using System;
using System.Linq;
using System.Web;
using Newtonsoft.Json.Linq;
using tordenia.os.CATone;
using tordenia.os.CATone.Token;
using tordenia.os.Custom;
using tordenia.os.Custom.Belleno;
using tordenia.os.Util;
using Xunit;

// The test classes set appSettings through the shared AppSettings hook, which one class at a time may change.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace Custom.Tests
{
    /// <summary>
    /// The Belleno platform jobs: the third-party token the token manager keeps, and the uploads the console's
    /// Belleno communicator makes, through the service ObjectFactory finds for the contract.
    /// </summary>
    public class BellenoTests
    {
        // token job: a token is fetched with the app's key and secret and set to be refreshed ahead of its expiry
        [Fact]
        public void TokenIsFetchedAndDueForRefreshAheadOfExpiry()
        {
            using (var platform = new PlatformStandIn("{\"code\":0,\"msg\":\"success\",\"data\":{\"accessToken\":\"AT1\",\"tokenType\":\"bearer\",\"expiresIn\":7200,\"refreshToken\":\"RT1\",\"scope\":\"read\"}}"))
            {
                var app = new ThirdAppInfo("app-1", "secret-1", "Belleno", platform.Url + "token", 300);
                DateTime before = DateTime.Now;
                ResResult result = ObjectFactory.GetService<BellenoService>().GetToken(new ThirdTokenRequest(app));

                Assert.Equal(0, result.ErrCode);
                var token = Assert.IsType<TokenModel>(result.Data2);
                Assert.Equal("AT1", token.Token);
                Assert.Equal("RT1", token.RefreshToken);
                Assert.Equal(token.ExpireDateTime.AddSeconds(-300), token.RefreshDateTime);
                Assert.True(token.ExpireDateTime >= before.AddSeconds(7200));
                var body = JObject.Parse(platform.Requests.Single().Body);
                Assert.Equal("app-1", (string)body["appId"]);
                Assert.Equal("secret-1", (string)body["appSecret"]);
            }
        }

        // a held token is refreshed with its refresh token; a refusal from the platform comes back as its code
        [Fact]
        public void RefreshSendsTheRefreshTokenAndHandsBackARefusal()
        {
            using (var platform = new PlatformStandIn("{\"code\":401,\"msg\":\"bad refresh token\",\"data\":null}"))
            {
                var app = new ThirdAppInfo("app-1", "secret-1", "Belleno", platform.Url + "token", 300)
                {
                    Token = new TokenModel { Token = "AT1", RefreshToken = "RT1" }
                };
                ResResult result = ObjectFactory.GetService<BellenoService>().RefreshToken(new ThirdTokenRequest(app));

                Assert.Equal(401, result.ErrCode);
                Assert.Equal("bad refresh token", result.ErrMsg);
                Assert.Null(result.Data2);
                Assert.Equal("RT1", (string)JObject.Parse(platform.Requests.Single().Body)["refreshToken"]);
            }
        }

        // face-record upload: the record goes to the platform's address with the app id and the token
        [Fact]
        public void FaceRecordIsUploadedWithAppIdAndToken()
        {
            using (var platform = new PlatformStandIn("{\"code\":0,\"msg\":\"success\"}"))
            {
                var record = new BellenoFaceRecord("P01") { DeviceCode = "12_C01", OpenType = "7", OpenResult = 1, FaceData = "aW1n" };
                ResResult result = ObjectFactory.GetService<BellenoService>().UploadFaceRecord(12, "app-1", "AT1", platform.Url + "record", record);

                Assert.Equal(0, result.ErrCode);
                var req = platform.Requests.Single();
                Assert.Equal("POST", req.Method);
                var query = HttpUtility.ParseQueryString(new Uri("http://x" + req.PathAndQuery).Query);
                Assert.Equal("app-1", query["appId"]);
                Assert.Equal("AT1", query["accessToken"]);
                var body = JObject.Parse(req.Body);
                Assert.Equal("P01", (string)body["productCode"]);
                Assert.Equal("12_C01", (string)body["deviceCode"]);
                Assert.Equal("7", (string)body["openType"]);
            }
        }
    }
}
