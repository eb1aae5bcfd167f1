using System;
using System.Collections;
using System.Collections.Generic;
using Xunit;

namespace MELTERIA.Tests
{
    /// <summary>Door grants and system settings through MELTERIA.BLL, its factory and MELTERIA.DAL, on the SQL Server stand-in.</summary>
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
            Assert.False(bll.Exists("Tower A", grant.AutoID));

            grant.GrantName = "Tower B";
            Assert.True(bll.Update(grant));
            Assert.Equal("Tower B", bll.GetModel(grant.AutoID).GrantName);

            Hashtable page = bll.GetList(10, 1, " where GrantName='Tower B' ", "GrantName", "asc");
            Assert.Equal(1, page["total"]);
            Assert.Equal("staff", ((IList<MELTERIA.Entity.Acss_GrantM>)page["data"])[0].Remark);

            Assert.True(bll.Delete(grant.AutoID));
            Assert.Null(bll.GetModel(grant.AutoID));
        }

        [Fact]
        public void SystemSetting_IsFoundByTypeAndName_AndAnUpdateIsReadBack()
        {
            var bll = MELTERIA.BLL.Sys_InfoSet.Instance();
            var setting = new MELTERIA.Entity.Sys_InfoSet { SysType = "System", ItemName = "ExamineAllowUseCount", ItemValue = "2" };

            setting.AutoID = bll.Add(setting);
            Assert.True(bll.Exists("System", "ExamineAllowUseCount", "2"));

            var read = bll.GetModelByItemName("System", "ExamineAllowUseCount");
            Assert.Equal("2", read.ItemValue);
            Assert.Null(bll.GetModelByItemName("System", "NoSuchItem"));

            read.ItemValue = "3";
            Assert.True(bll.Update(read));
            Assert.Equal("3", bll.GetModelByItemName("System", "ExamineAllowUseCount").ItemValue);
        }
    }
}
