using System.Linq;
using System.Windows.Forms;
using tordenia.CATone.WSModel;
using tordenia.CATone.WSProxy;
using Config = tordenia.os.Util.Config;
using Xunit;

namespace Console.Tests
{
    /// <summary>The CATone cloud platform's services (076) hosted by the console, answering the site's (033) clients of 054.</summary>
    [Collection("Console")]
    public class CAToneServicesTests
    {
        readonly ConsoleFixture console;
        public CAToneServicesTests(ConsoleFixture console) { this.console = console; }

        [Fact]
        public void CAToneServicesStartAndTheSmsServiceAnswersTheSitesQuery()
        {
            var rows = console.Services.Items.Cast<ListViewItem>().Where(i => i.Name.StartsWith("tordenia.os.CATone.")).ToList();
            Assert.NotEmpty(rows);
            Assert.All(rows, r => Assert.Equal(Config.Get("lb.service.status.start"), r.SubItems[1].Text));

            var factory = console.Client<CAToneSmsWebService>("tordenia.os.CATone.Sms.SmsBusiness");
            try
            {
                // as the site's SMS lock search pages its list (SmsObserveLockSearch.LoadSmsObserveList): an IP with no lock
                var condition = new SmsObserveLockSingleModel { IPAddress = "127.0.0.254" };
                ResResult res = factory.CreateChannel().GetSmsObserveLockSingleList(condition, new DBQueryFormat(0, 20));
                Assert.Equal(0, res.ErrCode);
                Assert.Equal(0, res.Total);
                Assert.True(res.List == null || res.List.Length == 0);
            }
            finally { factory.Abort(); }
        }

        [Fact]
        public void TheTokenServiceAnswersTheSitesClientWithTheTokenModel()
        {
            // as the site keeps and reads a login token (089 TokenManager, UserUtil.GetUserInfoFromTokenCookie): the model rides in Data2
            var factory = console.Client<CAToneTokenWebService>("tordenia.os.CATone.Token.TokenBusiness");
            try
            {
                var tokens = factory.CreateChannel();
                Assert.Equal(0, tokens.AddToken(new TokenModel { TokenOwner = "console-owner", Token = "tk-25", TokenType = 1 }).ErrCode);
                ResResult res = tokens.GetToken("console-owner");
                Assert.Equal(0, res.ErrCode);
                var token = Assert.IsType<TokenModel>(res.Data2);
                Assert.Equal("tk-25", token.Token);
            }
            finally { factory.Abort(); }
        }
    }
}
