/*
 * Tests the canteen employee business object OCSDemo_Emp on the shared SQL Server fixture:
 * recharge, subsidy, and the POS pair of card lookup and record save. The fixture's database is
 * shared across the collection, so each test uses its own card numbers and terminal TerMac values
 * to keep its rows apart.
 */
using System;
using Xunit;

namespace Gates.Tests
{
    [Collection("SqlServer")]
    public class CanteenTests
    {
        readonly SqlServerFixture db;
        public CanteenTests(SqlServerFixture db) { this.db = db; }

        /// <summary>
        /// Stores the employee through Add and copies the returned id into Empsysid, which the POS
        /// test compares against the id found by card.
        /// </summary>
        static ELVENIX.Entity.OCSDemo_Emp NewEmp(string cardNo, string cardId, decimal money)
        {
            var emp = new ELVENIX.Entity.OCSDemo_Emp { Empid = "E" + cardNo, Empname = "emp" + cardNo, CardNo = cardNo, Cardid = cardId, XFMoney = money, XFPassword = "123456" };
            emp.Empsysid = (int)ELVENIX.BLL.OCSDemo_Emp.Instance().Add(emp);
            return emp;
        }

        [Fact]
        public void Recharge_AddsTheAmountToTheBalance()
        {
            var emp = NewEmp("C1001", "AA1001", 10m);
            // For Recharge, XFMoney carries the amount to add: the stored 10 plus 25 gives the 35
            // read back below.
            emp.XFMoney = 25m;

            Assert.True(ELVENIX.BLL.OCSDemo_Emp.Instance().Recharge(emp));

            Assert.Equal(35m, ELVENIX.BLL.OCSDemo_Emp.Instance().GetModelForCardNO("C1001").XFMoney);
        }

        [Fact]
        public void Subsidy_SetsAmountAndDate_ButNeedsACardNumber()
        {
            var emp = NewEmp("C1002", "AA1002", 0m);
            emp.SubsidyAmount = 50m;
            emp.SubsidyDate = new DateTime(2026, 12, 1);

            Assert.True(ELVENIX.BLL.OCSDemo_Emp.Instance().Subsidy(emp));
            var stored = ELVENIX.BLL.OCSDemo_Emp.Instance().GetModelForCardNO("C1002");
            Assert.Equal(50m, stored.SubsidyAmount);
            Assert.Equal(new DateTime(2026, 12, 1), stored.SubsidyDate);

            // An employee with no card number makes Subsidy return false.
            Assert.False(ELVENIX.BLL.OCSDemo_Emp.Instance().Subsidy(new ELVENIX.Entity.OCSDemo_Emp { SubsidyAmount = 1m, SubsidyDate = DateTime.Now }));
        }

        [Fact]
        public void Pos_FindsTheCardThenSavesTheRecordAndNewBalance()
        {
            db.Exec("insert into OCSXF_Terminal(TerMac, TerName) values (7, 'POS7')");
            var emp = NewEmp("C1003", "AA1003", 100m);
            var bll = ELVENIX.BLL.OCSDemo_Emp.Instance();

            var found = bll.ConsumeFindCard("AA1003", 7);
            Assert.Equal(0, found.ResultCode);
            Assert.Equal(emp.Empsysid, found.EmpSysId);
            Assert.Equal(100m, found.Remain);

            string msg = null;
            // The new balance is passed in by the caller: 100 minus 12.5 is 87.5, which is the
            // XFMoney read back afterwards.
            int rc = bll.ConsumeSaveRecord(DateTime.Now, "AA1003", found.EmpSysId, 7, "消费", 12.5m, found.Remain - 12.5m, 0m, 1, 0, 0, 0, ref msg);

            Assert.Equal(0, rc);
            Assert.Equal("保存记录成功！", msg);
            Assert.Equal(87.5m, bll.GetModelForCardNO("C1003").XFMoney);
        }

        [Fact]
        public void Pos_FindCard_GivesTheBalanceWithItsCents()
        {
            db.Exec("insert into OCSXF_Terminal(TerMac, TerName) values (9, 'POS9')");
            NewEmp("C1005", "AA1005", 10.75m);

            // 10.75 checks that the cents survive the lookup.
            Assert.Equal(10.75m, ELVENIX.BLL.OCSDemo_Emp.Instance().ConsumeFindCard("AA1005", 9).Remain);
        }

        [Fact]
        public void Pos_FindCard_RefusesAnUnknownTerminalOrCard()
        {
            NewEmp("C1004", "AA1004", 5m);
            var bll = ELVENIX.BLL.OCSDemo_Emp.Instance();

            // Terminal 99 was never inserted, which gives code 2. Terminal 8 exists, so the
            // unknown card gives code 1.
            Assert.Equal(2, bll.ConsumeFindCard("AA1004", 99).ResultCode);
            db.Exec("insert into OCSXF_Terminal(TerMac, TerName) values (8, 'POS8')");
            Assert.Equal(1, bll.ConsumeFindCard("NOSUCHCARD", 8).ResultCode);
        }
    }
}
