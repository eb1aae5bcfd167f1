/*
 * Checks the visitor order number sequence and the approval fields of Pub_ExamineOrder.
 * GetLastAudioNo gives today's date as yyyyMMdd followed by a four-digit counter, and adding an
 * order that uses the number moves the next one on. The test expects that no order exists yet for
 * today.
 */
using System;
using Xunit;

namespace MELTERIA.Tests
{
    /// <summary>A visitor registered and approved through Pub_ExamineOrder, on the SQL Server stand-in.</summary>
    [Collection("SqlServer")]
    public class VisitorOrderTests
    {
        public VisitorOrderTests(SqlServerFixture fixture) { }

        [Fact]
        public void VisitorsGetTodaysNextOrderNumber_AndApprovalIsKept()
        {
            var bll = MELTERIA.BLL.Pub_ExamineOrder.Instance();
            string today = DateTime.Now.ToString("yyyyMMdd");

            string first = bll.GetLastAudioNo();
            Assert.Equal(today + "0001", first);
            var order = new MELTERIA.Entity.Pub_ExamineOrder
            {
                AudioNo = first, ApplyDate = DateTime.Now, UsefulDate = DateTime.Now, InvaliDate = DateTime.Now.AddHours(4),
                ApplyPersonID = 7, ExamineCompanyID = 3, ApplyCausation = "meeting", ExamineUserID = 12, COperID = 1
            };
            order.AutoID = bll.Add(order);
            Assert.True(order.AutoID > 0);
            // Once an order ending in 0001 exists, the next call gives the same date ending in
            // 0002.
            Assert.Equal(today + "0002", bll.GetLastAudioNo());

            order.CheckState = 1;
            order.CheckUserID = 7;
            order.CheckDate = DateTime.Now;
            order.CheckStateInfo = "ok";
            Assert.True(bll.Update(order));
            var back = bll.GetModel(order.AutoID);
            Assert.Equal(1, back.CheckState);
            Assert.Equal("ok", back.CheckStateInfo);
            Assert.Equal("meeting", back.ApplyCausation);
        }
    }
}
