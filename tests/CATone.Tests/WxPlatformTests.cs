using System;
using tordenia.os.CATone.WxPlatform;
using Xunit;

namespace CATone.Tests
{
    [Collection("catone")]
    public class WxPlatformTests
    {
        readonly CatoneFixture db;
        public WxPlatformTests(CatoneFixture db) { this.db = db; }

        // job: messages and template notices (WeChat third-party platform) - the ten-minute verify-ticket push is stored
        // as the WeChat event handler (102) stores it: first as the platform record, then as ticket updates; the
        // component access token got with it is kept and read back
        [Fact]
        public void VerifyTicketPushAndComponentTokenAreKept()
        {
            var platform = new WxPlatformBusiness();

            Assert.Equal(0, platform.ExistsPlatformInfo("wxcomp9108").ErrCode);
            Assert.True(platform.AddPlatformInfo(new WxPlatformInfoModel { AppId = "wxcomp9108", VerifyTicket = "ticket-1", VerifyTickeTime = DateTime.Now, VerifyTicketTimestamp = 100 }).Success);
            Assert.Equal(2, platform.ExistsPlatformInfo("wxcomp9108").ErrCode);

            platform.UpdateVerifyTicket(new WXComponentVerifyTicketModel { AppId = "wxcomp9108", ComponentVerifyTicket = "ticket-2", CreateTime = 200, InfoType = "component_verify_ticket" });
            var ticket = Assert.IsType<WXComponentVerifyTicketModel>(platform.GetVerifyTicket("wxcomp9108").Data2);
            Assert.Equal("ticket-2", ticket.ComponentVerifyTicket);
            Assert.Equal(200L, ticket.CreateTime);

            Assert.Equal(0, platform.UpdateAccessToken(new WXComponentAccessTokenModel { AppId = "wxcomp9108", ComponentAccessToken = "token-1", ExpiresIn = 7200, AccessTokenTime = new DateTime(2026, 6, 1, 8, 0, 0) }).ErrCode);
            var token = Assert.IsType<WXComponentAccessTokenModel>(platform.GetAccessToken("wxcomp9108").Data2);
            Assert.Equal("token-1", token.ComponentAccessToken);
            Assert.Equal(7200, token.ExpiresIn);
        }
    }
}
