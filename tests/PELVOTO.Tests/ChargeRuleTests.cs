/*
 * Checks the charge rules against a database built once per test class by PelvotoDbFixture. Open
 * points the DAL's static connection at that database and returns the DbContext the chargers take,
 * so each test calls it before any charging. Each test deletes its own card's or tariff's rows,
 * seeds fresh ones, runs a charger or the ChargeFactory, and checks both the returned result and
 * the rows written. The undo tests check that ResetCharge puts back the earlier state, drops the
 * newest charge row and records it in the matching abnormal table.
 */
using System;
using System.Linq;
using PELVOTO.Business.Models.Tariff;
using PELVOTO.Recharge.Cards;
using PELVOTO.Recharge.Chargers;
using TordeNia.Common.Data;
using Tests.Shared;
using Xunit;

namespace PELVOTO.Tests
{
    /// <summary>
    /// A SQL Server stand-in of its own with the PELVOTO schema (050/db) and the paging procedure (060/db); the DAL's
    /// static connection points at it while these tests run.
    /// </summary>
    public sealed class PelvotoDbFixture : IDisposable
    {
        public SqlServerStandIn Db { get; }

        public PelvotoDbFixture()
        {
            // The database is created from the paging procedure script and the schema folder. The
            // test class's fixture disposes it after the class's last test.
            Db = new SqlServerStandIn("PELVOTO", "060_TordeNiaCardSystemFunction/db/Pageation.sql", "050_PELVOTODAL/db");
        }

        public DbContext Open()
        {
            // The static connection is set before the context is returned. The first test calls
            // ChargeFactory after its DbContext is disposed, so that call depends on this static
            // connection.
            TordeNia.CardSystem.Function.DbHelperMSSQL.connectionString = Db.ConnectionString;
            return new DbContext(Db.ConnectionString);
        }

        public void Dispose() { Db.Dispose(); }
    }

    /// <summary>
    /// The charge rules that rest on the charge-period charge columns, Park_MonthlyCharge and Park_Recharge.
    /// </summary>
    public class ChargeRuleTests : IClassFixture<PelvotoDbFixture>
    {
        readonly PelvotoDbFixture fx;
        public ChargeRuleTests(PelvotoDbFixture fixture) { fx = fixture; }

        [Fact]
        public void TariffPeriodsFromTheDatabaseChargeByTheirKind()
        {
            using (var db = fx.Open())
            {
                // Deleting first lets a rerun against the same database start with clean tariffs
                // 911 and 912. Both periods start and end at midnight, so each covers the whole
                // day.
                db.Excute("delete from Park_TariffM where TariffID in (911,912); delete from Park_ChargePeriod where TariffID in (911,912);" +
                    "insert into Park_TariffM (TariffID, AreaNo, CarType, ChargeMode, MaxCharge) values (911, '01', 1, 1, 100);" +
                    "insert into Park_TariffM (TariffID, AreaNo, CarType, ChargeMode, MaxCharge) values (912, '01', 1, 1, 100);" +
                    // a fixed fee all day for 911; 912: nothing charged all day
                    "insert into Park_ChargePeriod (TariffID, StTime, EndTime, FreeMinutes, FstSectTime, FstSectCharge, SectTime, SectCharge, FixCharge, MaxCharge) values (911, '1970-01-01 00:00:00', '1970-01-01 00:00:00', 15, 0, 0, 0, 0, 8, 0);" +
                    "insert into Park_ChargePeriod (TariffID, StTime, EndTime, FreeMinutes, FstSectTime, FstSectCharge, SectTime, SectCharge, FixCharge, MaxCharge) values (912, '1970-01-01 00:00:00', '1970-01-01 00:00:00', 15, 0, 0, 0, 0, 0, 0)");
            }

            var fixedFee = new ChargeFactory().Create(911, false);
            var free = new ChargeFactory().Create(912, false);

            // Whatever the two spans, tariff 911 answers its FixCharge of 8 and tariff 912, with
            // every charge column 0, answers 0.
            Assert.Equal(8m, fixedFee.Compute(TimeSpan.FromHours(9), TimeSpan.FromHours(3)));
            Assert.Equal(0m, free.Compute(TimeSpan.FromHours(9), TimeSpan.FromHours(3)));
        }

        [Fact]
        public void MonthChargeExtendsTheCardAndUndoGoesBackToTheEarlierCharge()
        {
            using (var db = fx.Open())
            {
                db.Excute("delete from Park_CardInfo where CardNo='M100'; delete from Park_MonthlyCharge where CardNo='M100'; delete from Park_MonthlyChargeAbnormal where CardNo='M100';" +
                          "insert into Park_CardInfo (CardNo, CurExpiry) values ('M100', '2026-01-31 23:59:59')");
                // The card's ExpireDate matches the CurExpiry seeded above, and the charger
                // extends from it.
                var card = new MCard { CardNo = "M100", ExpireDate = new DateTime(2026, 1, 31, 23, 59, 59) };
                var context = new ChargeContext { OperId = 7 };

                // the last day of January plus a month ends on the last day of February
                var first = new MCharger(card, context, db).Charge(1, card.ExpireDate, 0, 1, 100m, 100m, 0m);
                // A month-end expiry moves to the next month's last day. The 31st plus one month
                // clamps to the 28th of a 28-day February, keeping 23:59:59.
                Assert.Equal(new DateTime(2026, 2, 28, 23, 59, 59), first.PostExpire);
                // The new expiry must be fed back into the card. Otherwise the second charge would
                // extend from the old date.
                card.ExpireDate = first.PostExpire;
                var second = new MCharger(card, context, db).Charge(1, card.ExpireDate, 0, 1, 100m, 100m, 0m);
                // From the 28th, the next charge lands on the 31st of the following month, not the
                // 28th. So the month-end is kept, not the day number.
                Assert.Equal(new DateTime(2026, 3, 31, 23, 59, 59), second.PostExpire);
                // The second charge gets a larger FlowId. ResetCharge relies on this to tell which
                // charge is newest.
                Assert.True(second.FlowId > first.FlowId);
                Assert.Equal(new DateTime(2026, 3, 31, 23, 59, 59), db.GetSingle<DateTime>("select CurExpiry from Park_CardInfo where CardNo='M100'"));

                // ResetCharge undoes the newest charge. It answers the first charge's result, puts
                // CurExpiry back to that charge's expiry, leaves one Park_MonthlyCharge row, and
                // records the undone charge's id in Park_MonthlyChargeAbnormal with AbnormalType
                // 1.
                var back = new MCharger(card, context, db).ResetCharge();

                Assert.Equal(first.FlowId, back.FlowId);
                Assert.Equal(new DateTime(2026, 2, 28, 23, 59, 59), db.GetSingle<DateTime>("select CurExpiry from Park_CardInfo where CardNo='M100'"));
                Assert.Equal(1, db.GetSingle<int>("select count(*) from Park_MonthlyCharge where CardNo='M100'"));
                Assert.Equal(second.FlowId, db.GetSingle<int>("select MonthlyChargeID from Park_MonthlyChargeAbnormal where CardNo='M100' and AbnormalType=1"));
            }
        }

        [Fact]
        public void GroupCardChargeIsRecordedAndUndoGoesBackToTheEarlierCharge()
        {
            using (var db = fx.Open())
            {
                db.Excute("delete from Park_CardInfo where CardNo='G100'; delete from Park_MonthlyCharge where CardNo='G100'; delete from Park_MonthlyChargeAbnormal where CardNo='G100';" +
                          "insert into Park_CardInfo (CardNo, ParkCardTypeID, CardGroupType, UserGroupID, ExpiryDate) values ('G100', 26, 1, 74, '2026-01-31 23:59:59')");
                var card = new GMCard { CardNo = "G100", GroupId = 74, ExpireDate = new DateTime(2026, 1, 31, 23, 59, 59) };
                var context = new ChargeContext { OperId = 7 };

                // The charge is 100 but 80 is paid. The row's Paicl column holds the 80 paid.
                var first = new GMCharger(card, context, db).Charge(1, card.ExpireDate, 0, 1, 100m, 80m, 0m);
                Assert.Equal(80m, db.GetSingle<decimal>("select Paicl from Park_MonthlyCharge where MonthlyChargeID=" + first.FlowId));
                card.ExpireDate = first.PostExpire;
                new GMCharger(card, context, db).Charge(1, card.ExpireDate, 0, 1, 100m, 100m, 0m);

                // Undo answers the first charge with its 80 paid. A group card's expiry is checked
                // in ExpiryDate rather than the CurExpiry the month card uses.
                var back = new GMCharger(card, context, db).ResetCharge();

                Assert.Equal(first.FlowId, back.FlowId);
                Assert.Equal(80m, back.PayAmount);
                Assert.Equal(first.PostExpire, db.GetSingle<DateTime>("select ExpiryDate from Park_CardInfo where CardNo='G100'"));
            }
        }

        [Fact]
        public void StoredCardUndoTakesBackTheNewestRechargeOnlyWhenTheBalanceCoversIt()
        {
            using (var db = fx.Open())
            {
                // Two recharges are seeded, 10 and then 20, taking the balance from 0 to 10 to 30.
                // The balance row shows 30.
                db.Excute("delete from Park_CardInfo where CardNo='S100'; delete from Park_Recharge where CardNo='S100'; delete from Park_RechargeAbnormal where CardNo='S100'; delete from Park_RechargeBalance where CardNo='S100';" +
                          "insert into Park_CardInfo (CardNo) values ('S100');" +
                          "insert into Park_RechargeBalance (CardNo, Balance, BalanceDateTime) values ('S100', 30, '2026-03-02 10:00:00');" +
                          "insert into Park_Recharge (CardNo, BuildDateTime, BuildMoney, PresentMoney, ActualMoney, BeforeMoney, AfterMoney, BuildType) values ('S100', '2026-03-01 09:00:00', 10, 0, 10, 0, 10, 1);" +
                          "insert into Park_Recharge (CardNo, BuildDateTime, BuildMoney, PresentMoney, ActualMoney, BeforeMoney, AfterMoney, BuildType) values ('S100', '2026-03-02 10:00:00', 20, 0, 20, 10, 30, 1)");
                var context = new ChargeContext { OperId = 7 };

                // The undo needs the card's balance to cover the newest recharge. With 15 against
                // 20 it throws, with the message below.
                var poor = new SCard { CardNo = "S100", Balance = 15m };
                var ex = Assert.Throws<Exception>(() => new SCharger(poor, context, db).ResetCharge());
                Assert.Equal("余额不足，无法撤消", ex.Message);

                var card = new SCard { CardNo = "S100", Balance = 30m };
                // With a balance of 30 the newest recharge of 20 is taken back: 30 − 20 = 10. The
                // result carries the remaining recharge's time, the abnormal row records the 20,
                // and one recharge row is left.
                var undone = new SCharger(card, context, db).ResetCharge();

                Assert.Equal(10m, undone.PostBalance);
                Assert.Equal(new DateTime(2026, 3, 1, 9, 0, 0), undone.ChargeTime);
                Assert.Equal(10m, db.GetSingle<decimal>("select Balance from Park_RechargeBalance where CardNo='S100'"));
                Assert.Equal(20m, db.GetSingle<decimal>("select BuildMoney from Park_RechargeAbnormal where CardNo='S100'"));
                Assert.Equal(1, db.GetSingle<int>("select count(*) from Park_Recharge where CardNo='S100'"));
            }
        }
    }
}
