using System.Collections.Generic;
using System.Linq;
using TordeNia.CardSystem.Server.Packages;
using TordeNia.CardSystem.Server.Packages.ParkLot;
using TordeNia.ParkLotSystem.Common;
using TordeNia.ParkLotSystem.Server;
using TordeNia.ParkLotSystem.Server.Handlers;
using TordeNia.ParkLotSystem.Server.Models;
using TordeNia.ParkLotSystem.Server.Services;
using Xunit;

namespace ParkLotTests
{
    /// <summary>
    /// The engine in Monitor mode: it builds the device graph from the tables and a probe report changes a space; and the
    /// data service of a composite DVR and gate park (InPark other than 0).
    /// </summary>
    [Collection("ParkLot")]
    public class MonitorTests
    {
        sealed class Accept : IAcceptChange
        {
            public readonly List<ParkLot> Lots = new List<ParkLot>();
            public void AcceptChanges(IEnumerable<ParkLot> lots, IEnumerable<LedBase> leds, IEnumerable<ParkingLight> parkingLights)
            {
                lock (Lots) Lots.AddRange(lots ?? Enumerable.Empty<ParkLot>());
            }
        }

        /// <summary>A controller report as the packet parser hands it on (command, source address, data bytes).</summary>
        sealed class Report : Package
        {
            public Report(ushort command, ushort src, params byte[] data) { Command = command; SrcAddr = src; Data = data; }
        }

        [DbFact]
        public void MonitorMode_BuildsTheDeviceGraph_AndAProbeReportMarksTheSpaceTaken()
        {
            Scenario.Ensure();
            var accept = new Accept();

            var boot = Program.CreateBootstrapper(0, accept);
            Assert.IsType<MonitorBootstrapper>(boot);
            boot.Run();
            // the workers are let start before Stop aborts them: Mono here now and then crashes (SIGSEGV) aborting a thread that has just begun
            System.Threading.Thread.Sleep(500);
            ((MonitorBootstrapper)boot).Stop();
            Assert.Contains(accept.Lots, l => l.No == "L1" && l.Address == 5 && l.SubAddress == 2);

            // probe 2 of the controller at address 5 reports "taken" (state 1)
            var parser = new ParkStringPack();
            Package received = parser.UnPack(parser.Pack(new Report(0x2282, 5, 5, 2, 1)));
            new X2282Process().Process(received.Create<X2282ResPackage>());

            Assert.Equal(1, System.Convert.ToInt32(Db.Scalar("select Status from PLS_ParkLotStatus where ParkLotNo='L1'")));
        }

        [DbFact]
        public void CompositePark_InitDynamicStatus_GivesEachDvrDeviceOneFreshStateRow()
        {
            Db.Use();
            Db.Exec("insert into PLS_MonDeviceInfo(DevNo,DevName,TypeID,Address,NodeAddress,PartAddress) values ('DV1','dvr 1',1,7,0,1)");
            Db.Exec("insert into PLS_MonDeviceInfo(DevNo,DevName,TypeID,Address,NodeAddress,PartAddress) values ('DV2','dvr 2',1,7,0,2)");
            Db.Exec("insert into PLS_MonDeviceInfo(DevNo,DevName,TypeID,Address,NodeAddress,PartAddress) values ('GT1','gate',2,8,0,1)");
            Db.Exec("insert into PLS_MonDeviceDynamicState(DevNo,StateID,IsPrimary,LMDateTime) values ('DV1',1,1,getdate())");

            // the data service ServiceFactory.NewDataService builds when InPark is not 0
            new CompositeDataService(TordeNia.ParkLotSystem.DAL.DbHelperSQL.connectionString).InitDynamicStatus();

            Assert.Equal(2, System.Convert.ToInt32(Db.Scalar("select count(*) from PLS_MonDeviceDynamicState")));
            Assert.Equal(2, System.Convert.ToInt32(Db.Scalar("select count(distinct DevNo) from PLS_MonDeviceDynamicState where DevNo like 'DV%' and StateID=-1 and IsPrimary=1")));
        }
    }
}
