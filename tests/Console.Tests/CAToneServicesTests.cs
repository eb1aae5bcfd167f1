using System.Linq;
using System.Transactions;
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
        public void CAToneServicesStartAndTheAreaServiceAnswersTheSitesClient()
        {
            var rows = console.Services.Items.Cast<ListViewItem>().Where(i => i.Name.StartsWith("tordenia.os.CATone.")).ToList();
            Assert.NotEmpty(rows);
            Assert.All(rows, r => Assert.Equal(Config.Get("lb.service.status.start"), r.SubItems[1].Text));

            // committed at once, outside the ambient transaction Mono can leave on the test thread
            using (new TransactionScope(TransactionScopeOption.Suppress))
                console.Db.Scalar("INSERT INTO Cat_AreaParams (AreaId, AreaName, AppKey, AppSecret, IsBack) VALUES (@p0, @p1, @p2, @p3, 0)", 7072, "SitePark", "sitekey", "sitesecret");
            var factory = console.Client<CAToneAreaWebService>("tordenia.os.CATone.Area.AreaBusiness");
            try
            {
                // as the site's area pages read a park (AreaEdit, AppUtil.UpdateAreaToCache)
                ResResult res = factory.CreateChannel().GetArea(7072);
                Assert.Equal(0, res.ErrCode);
                var area = (AreaParamsModel)res.Data;
                Assert.Equal(7072, area.AreaID);
                Assert.Equal("sitekey", area.AppKey);
            }
            finally { factory.Abort(); }
        }
    }
}
