using System;
using PELVOTO.Recharge.Cards;
using PELVOTO.Recharge.Chargers;
using Xunit;

namespace PELVOTO.Tests
{
    /// <summary>
    /// Month-card recharge (031). The whole charge writes Park_CardInfo.CurExpiry and Park_MonthlyCharge, which
    /// the shipped schema lacks, so only the rule checked before any write is tested here.
    /// </summary>
    public class RechargeTests
    {
        [Fact]
        public void MonthChargeRefusesToExtendFromADateBeforeTheCardsCurrentExpiry()
        {
            var card = new MCard { CardNo = "M001", ExpireDate = new DateTime(2026, 3, 31, 23, 59, 59) };
            var charger = new MCharger(card, new ChargeContext { OperId = 7 }, null);

            var ex = Assert.Throws<Exception>(() => charger.Charge(1, new DateTime(2026, 3, 1), 0, 1, 100m, 100m, 0m));
            Assert.Equal("延期前的日期不能小于卡片当前过期时间", ex.Message);
        }
    }
}
