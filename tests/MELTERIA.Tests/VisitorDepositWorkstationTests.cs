/*
 * Runs save, read, change and delete round trips for visitors and their orders, card deposits and
 * workstations, each through its BLL singleton. Keys returned by Add are kept and used for the
 * later Update, GetModel and Delete calls. Where no key is kept, rows are found again through
 * GetList. Deposits are read and deleted by passing every column value rather than a key.
 */
using System;
using System.Linq;
using Xunit;

namespace MELTERIA.Tests
{
    /// <summary>
    /// The visitor, deposit and workstation procedures through MELTERIA.BLL: the visitor and visitor order the access
    /// monitor (112) reads, the card deposit 059's deposit page looks up by card, the workstation 097's device deploy finds by
    /// its number; each saved, read back, changed and deleted.
    /// </summary>
    [Collection("SqlServer")]
    public class VisitorDepositWorkstationTests
    {
        public VisitorDepositWorkstationTests(SqlServerFixture fixture) { }

        [Fact]
        public void Visitor_AndTheirOrder_AreSavedReadChangedAndDeleted()
        {
            var users = MELTERIA.BLL.Pub_ExamineUser.Instance();
            var user = new MELTERIA.Entity.Pub_ExamineUser
            { UserName = "Visitor51", IdentityType = 1, IdentityNo = "ID51", Mobile = "13900000051", IDPNo = "P51", IsEnable = 1, Indate = DateTime.Now };
            user.AutoID = users.Add(user);
            Assert.Equal(("Visitor51", "P51"), (users.GetModel(user.AutoID).UserName, users.GetModel(user.AutoID).IDPNo));
            user.Mobile = "13900000052";
            Assert.True(users.Update(user));
            // The two-argument Update sets IsEnable to 0 for that key and keeps the Mobile saved
            // just before.
            Assert.True(users.Update(user.AutoID, 0));
            var back = users.GetList().Single(u => u.AutoID == user.AutoID);
            Assert.Equal(("13900000052", 0), (back.Mobile, back.IsEnable));

            var orders = MELTERIA.BLL.Pub_ExamineOrder.Instance();
            int orderId = orders.Add(new MELTERIA.Entity.Pub_ExamineOrder
            { AudioNo = "V51", ApplyDate = DateTime.Now, UsefulDate = DateTime.Now, InvaliDate = DateTime.Now.AddHours(1), ExamineUserID = user.AutoID });
            // The order is linked to the visitor through ExamineUserID.
            Assert.Contains(orders.GetList(), o => o.AutoID == orderId && o.ExamineUserID == user.AutoID);
            Assert.True(orders.Delete(orderId));
            Assert.DoesNotContain(orders.GetList(), o => o.AutoID == orderId);

            Assert.True(users.Delete(user.AutoID));
            Assert.Null(users.GetModel(user.AutoID));
        }

        [Fact]
        public void Deposit_IsFoundByItsCardAsTheDepositPageAsks_RefundedAndDeleted()
        {
            var bll = MELTERIA.BLL.Pub_Foregift.Instance();
            var paid = new DateTime(2024, 8, 1, 10, 0, 0);
            var deposit = new MELTERIA.Entity.Pub_Foregift
            { CardNo = "F51", CardID = "F51ID", PayDateTime = paid, TollOperID = 1, Foregift = 20m, RefundDateTime = paid, CurrencyID = 1, Remark = "" };
            bll.Add(deposit);
            int total = 0;
            // Page size 1, page 1 and no sort text; the where text is raw SQL and total comes back
            // through ref.
            var found = bll.GetList(1, 1, "where CardNo='F51' ", "", ref total);
            Assert.Equal((1, 20m), (total, found[0].Foregift));

            deposit.RefundAmount = 20m;
            deposit.BackOperID = 2;
            deposit.RefundDateTime = paid.AddDays(3);
            Assert.True(bll.Update(deposit));
            // The lookup passes all of the deposit's values as they stand after the update,
            // including the refund time three days after payment.
            Func<MELTERIA.Entity.Pub_Foregift> get = () => bll.GetModel("F51", paid, 1, 20m, paid.AddDays(3), 2, 20m, 1, "", "F51ID");
            Assert.Equal(20m, get().RefundAmount);
            Assert.Contains(bll.GetList(), f => f.CardNo == "F51");

            // With the original refund time the values no longer match the stored row, so Delete
            // returns false.
            Assert.False(bll.Delete("F51", paid, 1, 20m, paid, 2, 20m, 1, "", "F51ID"));
            Assert.True(bll.Delete("F51", paid, 1, 20m, paid.AddDays(3), 2, 20m, 1, "", "F51ID"));
            Assert.Null(get());
        }

        [Fact]
        public void Workstation_IsFoundByItsNumberAsTheDeviceDeployAsks_ChangedAndDeleted()
        {
            var bll = MELTERIA.BLL.Pub_PCSet.Instance();
            bll.Add(new MELTERIA.Entity.Pub_PCSet { PCNo = "W51", HostName = "ws51", IPAddress = "10.0.51.9", PortNo = 8000, CameraIPAddress = "10.0.51.10",
                CDateTime = DateTime.Now, LMDateTime = DateTime.Now });
            // Add's return value is not used; the row is found again by its workstation number.
            var ws = bll.GetList().Single(i => i.PCNo == "W51");
            Assert.Equal("10.0.51.10", ws.CameraIPAddress);

            ws.IPAddress = "10.0.51.19";
            Assert.True(bll.Update(ws));
            Assert.Equal("10.0.51.19", bll.GetModel(ws.AutoID).IPAddress);
            Assert.True(bll.Delete((int)ws.AutoID));
            Assert.DoesNotContain(bll.GetList(), i => i.PCNo == "W51");
        }
    }
}
