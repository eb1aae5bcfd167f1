/*
 * Tests the group display count and the park-out handling against the scenario that
 * Scenario.Ensure sets up. GroupProcess and ParkOutProcess run directly, with no device traffic.
 * Their results are read back from the boards and lots that ServiceFactory's data service builds,
 * and from the status tables.
 */
using System.Linq;
using TordeNia.CardSystem.Server.Packages.ParkLot;
using TordeNia.ParkLotSystem.Server.Handlers;
using TordeNia.ParkLotSystem.Server.Models;
using TordeNia.ParkLotSystem.Server.Services;
using Xunit;

namespace ParkLotTests
{
    /// <summary>The group display count and the park-out handling of the engine.</summary>
    [Collection("ParkLot")]
    public class GroupAndParkOutTests
    {
        [DbFact]
        public void GroupProcess_ShowsTheGroupsFreeSpacesOnItsDisplay()
        {
            Scenario.Ensure();
            // Two cars are recorded in group G2, so they take places in the group count.
            Db.Exec("insert into PLS_ParkLotGroupStatus(GroupNo,Status,LicensePlateNo,InDate) values ('G2',1,'粤B00001',getdate())");
            Db.Exec("insert into PLS_ParkLotGroupStatus(GroupNo,Status,LicensePlateNo,InDate) values ('G2',1,'粤B00002',getdate())");

            // Process is called with null, so it works only from the database, not from a received
            // package.
            new GroupProcess().Process(null);

            // the group board gets the count
            var leds = new ServiceFactory().CreateDataService().CreateGroupLeds().OfType<ComLed>().Where(l => l.No == "LG1").ToList();
            Assert.NotEmpty(leds);
            Assert.All(leds, led => Assert.Equal("余003", led.Display));
        }

        [DbFact]
        public void GroupLeds_ASerialGroupBoardIsBuiltOnce()
        {
            Scenario.Ensure();

            var leds = new ServiceFactory().CreateDataService().CreateGroupLeds().Where(l => l.No == "LG1").ToList();
            // Exactly one LG1 board may come back, so the board is not added twice.
            Assert.Single(leds);
        }

        [DbFact]
        public void ParkOut_FreesTheSpaceHoldingThePlate_AndDropsThePlatesGroupRecord()
        {
            Scenario.Ensure();
            var lot = new ServiceFactory().CreateDataService().CreateParkLots().Single(l => l.No == "L1");
            // The lot is marked as taken by the plate. This changes the object that CreateParkLots
            // returns, so the assertion on lot below holds only if the process reaches this same
            // instance.
            lot.Status = 1;
            lot.TempPlateNo = "粤C00009";
            Db.Exec("insert into PLS_ParkLotGroupStatus(GroupNo,Status,LicensePlateNo,InDate) values ('G1',1,'粤C00009',getdate())");

            // The plate goes in the LotStatus No field with Status 0. Park-out looks the space up
            // by the plate it holds, not by the lot number.
            new ParkOutProcess().Process(new CustomResPackage { Custom = new[] { new LotStatus { No = "粤C00009", Status = 0 } } });

            Assert.Equal(0, lot.Status);
            // The plate's G1 group record is deleted, not just set back, so none are left.
            Assert.Equal(0, System.Convert.ToInt32(Db.Scalar("select count(1) from PLS_ParkLotGroupStatus where LicensePlateNo='粤C00009'")));
            Assert.Equal(0, System.Convert.ToInt32(Db.Scalar("select Status from PLS_ParkLotStatus where ParkLotNo='L1'")));
        }
    }
}
