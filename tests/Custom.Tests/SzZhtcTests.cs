/*
 * Checks that a free-space report sent through the service ObjectFactory resolves first logs in
 * and then posts the counts. The platform gets a single reply holding code 0 and an access token,
 * and the test expects that reply to serve both the login and the report. Settings and the static
 * app list are filled in before the call, and the token manager is stopped afterwards.
 */
using System.Linq;
using tordenia.os.Custom.SzZhtc;
using tordenia.os.Util;
using Tests.Shared;
using Xunit;

namespace Custom.Tests
{
    /// <summary>
    /// The SzZhtc free-space report ClientCommunicatorSzZhtc makes, through the service ObjectFactory finds for the contract.
    /// </summary>
    public class SzZhtcTests
    {
        // free-space count: the app the communicator registers logs in first, then the count goes to parkSpaceInfo
        [Fact]
        public void ParkSpaceIsReportedAfterLogin()
        {
            using (var platform = new PlatformStandIn("{\"code\":0,\"message\":\"ok\",\"data\":[{\"accessToken\":\"AT1\"}]}"))
            {
                AppSettings.Set("SzZhtc.Server.Url", platform.Url);
                AppSettings.Set("SzZhtc.userId", "U1");
                AppSettings.Set("SzZhtc.password", "PW");
                AppSettings.Set("SzZhtc.key", "K1");
                // AppList is static, so this entry for user U1 is shared with any other code in
                // the same process.
                SzZhtcUtil.AppList["U1"] = new SzZhtcAppInfo();
                try
                {
                    var request = new SzZhtcRequest();
                    request.Data = new System.Collections.Generic.List<object> { new SzZhtcParkSpaceInfoRequest { ParkCode = "P1", UsedStalls = 165, UnusedStalls = 35 } };
                    SzZhtcParkSpaceInfoResponse res = ObjectFactory.GetService<SzZhtcService>().ParkSpaceInfo(request);

                    Assert.Equal(0, res.Code);
                    // The order is checked at both ends: the first recorded request must be the
                    // login and the last the report, and any requests in between are not checked.
                    Assert.Equal("/login", platform.Requests.First().PathAndQuery);
                    var sent = platform.Requests.Last();
                    Assert.Equal("/parkSpaceInfo", sent.PathAndQuery);
                    // Spaces are stripped so the check passes whether or not the serializer puts a
                    // space after the colon.
                    Assert.Contains("\"unusedStalls\":35", sent.Body.Replace(" ", ""));
                }
                finally
                {
                    // Stop runs in finally, so it is called even when an assertion above fails.
                    SzZhtcAccessTokenManager.Stop();
                }
            }
        }
    }
}
