using System;
using System.Linq;
using System.Net;
using BaiduOpenPlatform;
using tordenia.CATone.WSModel;
using Xunit;

namespace Web.Tests
{
    /// <summary>
    /// The map platform (stubs/BaiduOpenPlatform, with its Java proxy) at the addresses the site's Web.config names.
    /// </summary>
    public sealed class BaiduPlatformFixture : IDisposable
    {
        public OpenPlatform Platform { get; } = OpenPlatform.Start("127.0.0.1", 18650, 9300);

        public BaiduPlatformFixture()
        {
            // the app and partner of the fixture's park 7 (its BaiduConfig)
            Platform.Apps["bd-app-7"] = "bd-secret-7";
            Platform.Partners["1886"] = "bd-partner-key";
        }

        public void Dispose() { Platform.Dispose(); }
    }

    /// <summary>
    /// A car owner back from the map's authorization (Baidu/AuthCallback.aspx, handed on to Guest/BaiduMapAuthForParkBooking.aspx):
    /// the site reads their Baidu user through 076's BaiduMapBusiness (089's BaiduPageBase) and pushes their park booking to the map.
    /// </summary>
    [Collection("Site")]
    public class BaiduBookingTests : IClassFixture<BaiduPlatformFixture>
    {
        readonly SiteFixture site;
        readonly AccountTests accounts;
        readonly OpenPlatform platform;

        public BaiduBookingTests(SiteFixture fixture, BaiduPlatformFixture baidu)
        {
            site = fixture;
            accounts = new AccountTests(fixture);
            platform = baidu.Platform;
        }

        CookieContainer CarOwnerWithBooking(string orderNo)
        {
            CookieContainer jar = accounts.CarOwnerLoggedOn();
            site.Console.Answers["BookingService/GetBookingOrder"] = new ResResult
            {
                Data = new BookingOrderModel
                {
                    AreaID = 7, OrderNo = orderNo, Type = BookingOrderType.Parked, Status = BookingOrderStatus.Valid,
                    CredentialType = BookingCredentialType.LicensePlate, Credential = "粤B12345", BookingPersonTel = "13800000601",
                    CreateDate = DateTime.Today.AddHours(8), StartTime = DateTime.Today.AddHours(9), EndTime = DateTime.Today.AddHours(11),
                },
            };
            site.Console.Answers["UserService/UpdateBaiduOpenId"] = new ResResult { ErrCode = 0 };
            return jar;
        }

        string Code(string userName)
        {
            return platform.Authorize("bd-app-7", site.Site.BaseUrl + "baidu/authcallback.aspx", userName);
        }

        [Fact]
        public void AuthorizedCarOwnerHasTheirParkBookingPushedToTheMapUnderTheirBaiduOpenId()
        {
            CookieContainer jar = CarOwnerWithBooking("B7001");
            string code = Code("owner601");

            AccountTests.Reply res = accounts.Send("Baidu/AuthCallback.aspx?state=1-7-B7001&code=" + code, jar);

            Assert.Equal(HttpStatusCode.OK, res.Status);
            Assert.DoesNotContain("divError", res.Text);
            string openId = (string)platform.Users["owner601"]["openid"];
            // the Baidu user read is kept as the car owner's openid
            string update = site.Console.Requests["UserService/UpdateBaiduOpenId"];
            Assert.Contains(">601<", update);
            Assert.Contains(">" + openId + "<", update);
            // the booking reached the map, sealed by the proxy with the partner's key and opened by the platform
            var pushed = platform.Bookings.Single(b => (string)b["park_orderid"] == "B7001");
            Assert.Equal("1886", (string)pushed["partner_id"]);
            Assert.Equal("7", (string)pushed["park_id"]);
            Assert.Equal("粤B12345", (string)pushed["plate"]);
            Assert.Equal(openId, (string)pushed["open_id"]);
        }

        [Fact]
        public void RefusedCodeOrRefusedPushEndsOnTheErrorPageWithThePlatformsReason()
        {
            // a code is good once: used again, the platform refuses it and nothing is pushed
            CookieContainer jar = CarOwnerWithBooking("B7002");
            string code = Code("owner602");
            accounts.Send("Baidu/AuthCallback.aspx?state=1-7-B7002&code=" + code, jar);
            int pushed = platform.Bookings.Count;

            AccountTests.Reply again = accounts.Send("Baidu/AuthCallback.aspx?state=1-7-B7002&code=" + code, jar);

            Assert.Contains("divError", again.Text);
            Assert.Contains("Invalid authorization code", again.Text);
            Assert.Equal(pushed, platform.Bookings.Count);

            // a partner the platform does not know: the push is answered errono 1, and its erromsg is shown
            platform.Partners.TryRemove("1886", out string key);
            try
            {
                AccountTests.Reply refused = accounts.Send("Baidu/AuthCallback.aspx?state=1-7-B7002&code=" + Code("owner602"), jar);

                Assert.Contains("divError", refused.Text);
                Assert.Contains("推送失败：非法请求", refused.Text);
                Assert.Equal(pushed, platform.Bookings.Count);
            }
            finally
            {
                platform.Partners["1886"] = key;
            }
        }
    }
}
