/*
 * Puts two maps, two state names and three devices into the database and gives each device a
 * dynamic state row through the BLL. It then reads one map's devices with the filter the map page
 * uses. Device inserts one Pub_MonDeviceInfo row, and its visible flag feeds the IsView filter.
 * The VM reads return the name that belongs to a row's state id, so changing StateID and updating
 * changes the name that GetModelVM reads back.
 */
using System;
using System.Collections.Generic;
using System.Data.SqlClient;
using TordeNia.CardSystem.Function;
using Xunit;

namespace MELTERIA.Tests
{
    /// <summary>Device states on a monitoring map, read the way the map page asks for them, on the SQL Server stand-in.</summary>
    [Collection("SqlServer")]
    public class MonitorMapTests
    {
        public MonitorMapTests(SqlServerFixture fixture) { }

        static void Device(string devNo, string name, string mapNo, bool visible)
        {
            DbHelperMSSQL.ExecuteSql("insert into Pub_MonDeviceInfo(DevNo,DevName,TypeID,ModuleID,MapNo,IsView) values(@DevNo,@Name,1,171,@MapNo,@IsView)",
                new SqlParameter("@DevNo", devNo), new SqlParameter("@Name", name), new SqlParameter("@MapNo", mapNo), new SqlParameter("@IsView", visible));
        }

        [Fact]
        public void MapShowsItsVisibleDevicesWithTheirState_AndAStateChangeIsSeen()
        {
            DbHelperMSSQL.ExecuteSql("insert into Pub_MonMapInfo(MapNo,MapName) values('M1','Lobby')");
            DbHelperMSSQL.ExecuteSql("insert into Pub_MonMapInfo(MapNo,MapName) values('M2','Garage')");
            DbHelperMSSQL.ExecuteSql("insert into Pub_MonDeviceStateInfo(StateID,StateName) values(1,'Online')");
            DbHelperMSSQL.ExecuteSql("insert into Pub_MonDeviceStateInfo(StateID,StateName) values(2,'Offline')");
            Device("D1", "Lobby>Door 1", "M1", true);
            Device("D2", "Lobby>Door 2", "M1", false);
            Device("D3", "Garage>Gate", "M2", true);
            var bll = MELTERIA.BLL.Pub_MonDeviceDynamicState.Instance();
            var states = new Dictionary<string, int>();
            // Add returns each state row's key, which is kept per device number for the later
            // lookups.
            foreach (var dev in new[] { "D1", "D2", "D3" })
                states[dev] = bll.Add(new MELTERIA.Entity.Pub_MonDeviceDynamicState { DevNo = dev, StateID = 1, LMDateTime = DateTime.Now });
            int mapId = Convert.ToInt32(DbHelperMSSQL.GetSingle("select AutoID from Pub_MonMapInfo where MapNo='M1'"));
            // The filter keeps visible devices on the map with this AutoID. For M1 that leaves
            // only D1, since D2 is hidden and D3 sits on M2.
            string where = " where IsView=1 and MapNo in(select MapNo from Pub_MonMapInfo where AutoID=" + mapId + ") ";

            int total = 0;
            // With int.MaxValue as page size and page 1, every match comes back; total is filled
            // through the ref argument.
            var onMap = bll.GetListVM(int.MaxValue, 1, where, "", ref total);
            Assert.Equal(1, total);
            Assert.Equal("D1", onMap[0].DevNo);
            Assert.Equal("Online", onMap[0].StateName);

            var d1 = bll.GetModel(states["D1"]);
            d1.StateID = 2;
            Assert.True(bll.Update(d1));
            Assert.Equal("Offline", bll.GetModelVM(states["D1"]).StateName);
        }
    }
}
