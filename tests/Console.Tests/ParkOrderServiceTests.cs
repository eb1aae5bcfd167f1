using System;
using System.ServiceModel;
using OrderHanddle;
using tordenia.os.CATone.Toll;
using tordenia.os.Util;
using Xunit;

namespace Console.Tests
{
    /// <summary>
    /// The cloud's toll service, as the console runs it (under the console's config), asks the park's order web service (the
    /// park's OrderHanddle.asmx, stubs/OrderHanddle here) through the config's client endpoint, at the park's ServiceUrl.
    /// </summary>
    [Collection("Console")]
    public class ParkOrderServiceTests
    {
        readonly ConsoleFixture console;
        public ParkOrderServiceTests(ConsoleFixture console) { this.console = console; }

        [Fact]
        public void ATicketIsAskedOfTheParkOnce()
        {
            int port = global::Tests.Shared.SqlServerStandIn.FreePort();
            console.Db.Scalar($"INSERT INTO Cat_AreaParams(AreaID,AreaName,ServiceUrl,IsBack) VALUES(9201,'Order park','http://127.0.0.1:{port}',0)");
            using (var park = ParkOrderHanddle.Host(new ParkOrderHanddle(), "127.0.0.1", port))
            {
                var tolls = new TollBusiness();
                ResResult first = tolls.GetTollInfo(9201, "u1", "ORD9201", "BC9201");
                var info = Assert.IsType<GetTollInfoResult>(first.Data2);
                Assert.Equal(1, info.VoucherInfo.Result);
                Assert.Equal("ORD9201", info.VoucherInfo.NumberNo);
                // the same receipt again: the park refuses it, and the refusal's message reaches the caller
                ResResult again = tolls.GetTollInfo(9201, "u1", "ORD9202", "BC9201");
                Assert.Equal(0, Assert.IsType<GetTollInfoResult>(again.Data2).VoucherInfo.Result);
                Assert.Equal("小票已使用", again.ErrMsg);
            }
        }
    }
}
