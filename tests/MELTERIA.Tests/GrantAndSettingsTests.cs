/*
 * Runs add, read, update, list and delete round trips for door grants, door time sections,
 * operators and system settings, each through the singleton from its BLL Instance method. Each
 * test builds an entity, keeps the key returned by Add on it, and reads rows back by key or by the
 * lookup the pages use. Along the way it exercises the grant name check and the paged GetList,
 * whose Hashtable carries total and data entries.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using Xunit;

namespace MELTERIA.Tests
{
    /// <summary>Door grants, time sections, operators and system settings through MELTERIA.BLL, its factory and MELTERIA.DAL, on the SQL Server stand-in.</summary>
    [Collection("SqlServer")]
    public class GrantAndSettingsTests
    {
        public GrantAndSettingsTests(SqlServerFixture fixture) { }

        [Fact]
        public void DoorGrant_AddRenameDelete_AndTheNameCheckSkipsTheGrantItself()
        {
            var bll = MELTERIA.BLL.Acss_GrantM.Instance();
            var now = new DateTime(2024, 5, 6, 7, 8, 9);
            var grant = new MELTERIA.Entity.Acss_GrantM { GrantName = "Tower A", Remark = "staff", COperID = 1, CDateTime = now, LMOperID = 1, LMDateTime = now };

            grant.AutoID = bll.Add(grant);
            Assert.True(grant.AutoID > 0);
            Assert.True(bll.Exists("Tower A", 0));
            // Passing the grant's own id as the second argument leaves that row out, so saving a
            // grant under its current name is not a clash. With 0 the row is found.
            Assert.False(bll.Exists("Tower A", grant.AutoID));

            grant.GrantName = "Tower B";
            Assert.True(bll.Update(grant));
            Assert.Equal("Tower B", bll.GetModel(grant.AutoID).GrantName);

            // The where text goes in as raw SQL with its surrounding spaces; page size 10, page 1,
            // sorted by GrantName ascending.
            Hashtable page = bll.GetList(10, 1, " where GrantName='Tower B' ", "GrantName", "asc");
            Assert.Equal(1, page["total"]);
            Assert.Equal("staff", ((IList<MELTERIA.Entity.Acss_GrantM>)page["data"])[0].Remark);

            Assert.True(bll.Delete(grant.AutoID));
            // After Delete, GetModel with the same key gives null rather than throwing.
            Assert.Null(bll.GetModel(grant.AutoID));
        }

        [Fact]
        public void DoorTimeSection_AddedForAWeekday_IsFoundByGroupAndDay_AndChangedInPlace()
        {
            var bll = MELTERIA.BLL.Acss_TimeSectD.Instance();
            var day = new MELTERIA.Entity.Acss_TimeSectD { GroupID = 5, WeekNo = 1, Start1 = new DateTime(1900, 1, 1, 8, 0, 0), End1 = new DateTime(1900, 1, 1, 12, 0, 0) };
            // Reflection sets slots 2 to 6 to midnight on 1900-01-01 at both start and end; only
            // slot 1, 08:00 to 12:00, carries a real span.
            foreach (var n in new[] { 2, 3, 4, 5, 6 })
            {
                typeof(MELTERIA.Entity.Acss_TimeSectD).GetProperty("Start" + n).SetValue(day, new DateTime(1900, 1, 1));
                typeof(MELTERIA.Entity.Acss_TimeSectD).GetProperty("End" + n).SetValue(day, new DateTime(1900, 1, 1));
            }

            day.AutoID = bll.Add(day);
            Assert.True(day.AutoID > 0);
            // GetModel with two ints looks up by group and weekday, here group 5 and weekday 1.
            Assert.Equal(new DateTime(1900, 1, 1, 12, 0, 0), bll.GetModel(5, 1).End1);

            day.End1 = new DateTime(1900, 1, 1, 17, 30, 0);
            Assert.True(bll.Update(day));
            Assert.Equal(new DateTime(1900, 1, 1, 17, 30, 0), bll.GetModel(day.AutoID).End1);
            // No row was added for weekday 2, so that lookup gives null.
            Assert.Null(bll.GetModel(5, 2));
        }

        [Fact]
        public void Operator_AddedAndFoundByNumber_AndAStatusChangeIsKept()
        {
            var bll = MELTERIA.BLL.Pub_Operator.Instance();
            var now = new DateTime(2024, 8, 1, 10, 0, 0);
            var op = new MELTERIA.Entity.Pub_Operator
            {
                UserNo = "U07", OperNo = "OP07", OperName = "Desk", Psw = "123456", Status = 1, LoginRoleID = 2, OperDateTime = now,
                LangID = 1, LoginMode = 0, COperID = 1, CDateTime = now, LMOperID = 1, LMDateTime = now, CardID = "", QueryAuthority = "1"
            };

            // Exists is keyed on the operator number OP07, not on the user number.
            Assert.False(bll.Exists("OP07"));
            op.OperID = bll.Add(op);
            Assert.True(op.OperID > 0);
            Assert.True(bll.Exists("OP07"));

            op.Status = 0;
            Assert.True(bll.Update(op));
            var back = bll.GetModel(op.OperID);
            Assert.Equal(0, back.Status);
            Assert.Equal("Desk", back.OperName);
        }

        [Fact]
        public void SystemSetting_IsFoundByTypeAndName_AndAnUpdateIsReadBack()
        {
            var bll = MELTERIA.BLL.Sys_InfoSet.Instance();
            var setting = new MELTERIA.Entity.Sys_InfoSet { SysType = "System", ItemName = "ExamineAllowUseCount", ItemValue = "2" };

            setting.AutoID = bll.Add(setting);
            // Exists matches type, item name and value together.
            Assert.True(bll.Exists("System", "ExamineAllowUseCount", "2"));

            var read = bll.GetModelByItemName("System", "ExamineAllowUseCount");
            Assert.Equal("2", read.ItemValue);
            // An item name with no row gives null rather than an empty setting.
            Assert.Null(bll.GetModelByItemName("System", "NoSuchItem"));

            read.ItemValue = "3";
            Assert.True(bll.Update(read));
            Assert.Equal("3", bll.GetModelByItemName("System", "ExamineAllowUseCount").ItemValue);
        }
    }
}
