using tordenia.os.CATone.Third;
using Xunit;

namespace CATone.Tests
{
    [Collection("catone")]
    public class ThirdTests
    {
        readonly CatoneFixture db;
        public ThirdTests(CatoneFixture db) { this.db = db; }

        // the rule the third-platform discount (hotel guests) rests on: a park with no third platform set up is refused
        // before any platform or centre is asked
        [Fact]
        public void ParkWithoutThirdPlatformIsRefused()
        {
            db.Scalar("INSERT INTO Cat_AreaParams(AreaID,AreaName,ServiceUrl,IsBack) VALUES(9106,'Hotel park','http://127.0.0.1',0)");

            var result = new ThirdBusiness().GetDiscountSet(9106, "Privoro", "13800000000");

            Assert.NotEqual(0, result.ErrCode);
            Assert.Equal("第三方平台设置未配置或未启用", result.ErrMsg);
        }
    }
}
