using System;
using Xunit;

namespace MELTERIA.Tests
{
    /// <summary>
    /// The last procedures of two families the monitor page (059) and the monitors read: a device's state row and a
    /// settings row, each saved, read back by its key, changed and deleted through MELTERIA.BLL.
    /// </summary>
    [Collection("SqlServer")]
    public class DeviceStateAndSettingRowsTests
    {
        public DeviceStateAndSettingRowsTests(SqlServerFixture fixture) { }

        [Fact]
        public void DeviceStateRow_AndSettingRow_AreReadByKeyChangedAndDeleted()
        {
            var states = MELTERIA.BLL.Pub_MonDeviceDynamicState.Instance();
            var state = new MELTERIA.Entity.Pub_MonDeviceDynamicState { DevNo = "D51", StateID = 1, LMDateTime = DateTime.Now };
            state.AutoID = states.Add(state);
            state.StateID = 2;
            Assert.True(states.Update(state));
            Assert.Equal(2, states.GetModel(state.AutoID).StateID);
            Assert.True(states.Delete(state.AutoID));
            Assert.Null(states.GetModel(state.AutoID));

            var settings = MELTERIA.BLL.Sys_InfoSet.Instance();
            var setting = new MELTERIA.Entity.Sys_InfoSet { SysType = "TestType", ItemName = "TestItem", ItemValue = "1" };
            setting.AutoID = settings.Add(setting);
            setting.ItemValue = "2";
            Assert.True(settings.Update(setting));
            Assert.Equal("2", settings.GetModel(setting.AutoID).ItemValue);
            Assert.True(settings.Delete(setting.AutoID));
            Assert.Null(settings.GetModel(setting.AutoID));
        }
    }
}
