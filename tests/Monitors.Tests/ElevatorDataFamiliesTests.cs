using System;
using System.Runtime.CompilerServices;
using ALROREN.AC.BLL;
using TordeNia.CardSystem.Function;
using Tests.Shared;
using Xunit;
using AC = ALROREN.AC.Entity;

namespace Monitors.Tests
{
    /// <summary>
    /// The elevator-control families the elevator monitor (109) reaches through ALROREN.AC.BLL (its controllers, found by
    /// number with their node, and their relays, found by floor): each saved, read back as the monitor reads it, changed and
    /// deleted through the BLL.
    /// </summary>
    [Collection("DbHelperMSSQL")]   // the data layer's connection string is one static
    public sealed class ElevatorDataFamiliesTests : IDisposable
    {
        readonly SqlServerStandIn sql;

        public ElevatorDataFamiliesTests()
        {
            AppSettings.Set("CA.AC.DAL", "ALROREN.AC.DAL");   // its factory reads it once, even after another class has touched System.Web
            // Forces the static constructor to run now, so it reads the key just set; if it has
            // already run, this call does nothing.
            RuntimeHelpers.RunClassConstructor(typeof(ALROREN.AC.Factory.DataAccess).TypeHandle);
            sql = new SqlServerStandIn("AlrorenMonitor", "060_TordeNiaCardSystemFunction/db/Pageation.sql", "043_ALRORENACDAL/db",
                "109_ALRORENACMonitor/db", "107_ALRORENAMMonitor/db", "079_TordeNiaCardSystemRoleDAL/db");
            DbHelperMSSQL.connectionString = sql.ConnectionString;
        }

        public void Dispose() => sql.Dispose();

        [Fact]
        public void Controller_SavedReadChangedDeleted()
        {
            var controllers = Elev_Controller.Instance();
            controllers.Add(new AC.Elev_Controller { ControllerNo = "E01", Address = 9, CellID = 3, ValidFloors = "1,2,3", Remark = "", CDateTime = DateTime.Now, LMDateTime = DateTime.Now });
            var found = controllers.GetControllerAndNode("E01");
            Assert.Equal(9, found.Address);
            // E01 names no main controller node, so its node address reads 0.
            Assert.Equal(0, found.NodeAddress);

            var controller = controllers.GetModel("E01");
            controller.ValidFloors = "1,2";
            controller.DelayTime = 5;
            Assert.True(controllers.Update(controller));
            Assert.Equal("1,2", controllers.GetModel("E01").ValidFloors);

            Assert.True(controllers.Delete("E01"));
            Assert.Null(controllers.GetModel("E01"));
        }

        [Fact]
        public void MonitorBuildsARelaysDevice_PlacedByItsControllersCell()
        {
            // The building row refers to UptownID 1 and the cell row to BuildID 1, and controller
            // E01 below names CellID 1.
            sql.Scalar("INSERT INTO Pub_Hr_Uptown (UptownNo,UpTown) VALUES (1,@p0)", "Park");
            sql.Scalar("INSERT INTO Pub_Hr_Building (UptownID,BuildNo,Building) VALUES (1,1,@p0)", "B2");
            sql.Scalar("INSERT INTO Pub_Hr_Cell (BuildID,CellNo,Cells) VALUES (1,1,@p0)", "U3");
            Elev_Controller.Instance().Add(new AC.Elev_Controller { ControllerNo = "E01", Address = 9, CellID = 1, Remark = "", CDateTime = DateTime.Now, LMDateTime = DateTime.Now });
            Elev_Relay.Instance().Add(new AC.Elev_Relay { ControllerNo = "E01", RelayNo = 4, FloorNo = 7 });

            // The service takes the connection string directly. One relay yields one device, which
            // carries the controller's address (9) and the names of its uptown, building and cell
            // joined by dashes.
            var device = Assert.Single(new ALROREN.AC.Monitor.Services.DefaultDataService(sql.ConnectionString).CreateDevices());
            Assert.Equal(("E01", 4, 9, "Park-B2-U3"), (device.ControllerNo, (int)device.RelayNo, (int)device.Addr, device.Location));
        }

        [Fact]
        public void Relay_SavedReadChangedDeleted()
        {
            var relays = Elev_Relay.Instance();
            int id = relays.Add(new AC.Elev_Relay { ControllerNo = "E01", RelayNo = 4, FloorNo = 7, Remark = "7F" });
            relays.Add(new AC.Elev_Relay { ControllerNo = "E01", RelayNo = 5, FloorNo = 8, Remark = "8F" });
            // Maps comma-separated floor numbers to relay numbers in the same order, so floor "7"
            // gives relay "4".
            Assert.Equal("4", relays.GetRelayNoByFloorNo("E01", "7"));

            var relay = relays.GetModel(id);
            relay.RelayNo = 6;
            Assert.True(relays.Update(relay));
            // After floor 7's relay changes from 4 to 6, floors "7,8" give "6,5".
            Assert.Equal("6,5", relays.GetRelayNoByFloorNo("E01", "7,8"));
            Assert.Equal(2, relays.GetList().Count);

            Assert.True(relays.Delete(id));
            Assert.Null(relays.GetModel(id));
        }
    }
}
