/*
 * Supplies, through the SqlTemplate override, a query for parking lots on the chosen maps.
 * Position and angle come from the lot and PartAddress from its probe's NodePlace. The node and
 * switch addresses come from the last octet of their IPs, and each row is marked IsView 1.
 */
using System.Data.Common;

namespace MELTERIA.Monitor.ParkLot
{
    public class ParkLotExport:DeviceExportBase
    {
        /// <summary>
        /// The inner joins drop any lot whose probe, node or switch row is missing. The
        /// placeholders match the controller query: {0} is the type, {1} the module, and {2} the
        /// MapNo list inside IN(...).
        /// </summary>
        private string _sqlTemplate = @"
            SELECT a.ParkLotNo DevNo,a.ParkLotName DevName,
                a.ParkLotX X,a.ParkLotY Y,0 Z,a.ParkLotAngle Angle,
                a.MapNo MapNo,b.NodePlace PartAddress,
                cast(substring(d.SwitchIP,len(d.SwitchIP) -charindex('.',reverse(d.SwitchIP))+2,3) as int) NodeAddress,
                cast(substring(c.NodeIP,len(c.NodeIP) -charindex('.',reverse(c.NodeIP))+2,3) as int) [Address],
                1 IsView,{0} TypeID,{1} ModuleID
            FROM PLS_ParkLotInfo as a
            inner join PLS_ProbeInfo b on a.ProbeNo=b.ProbeNo
            inner join PLS_NodeInfo c on b.NodeNo=c.NodeNo
            inner join PLS_SwitchInfo d on c.SwitchNo=d.SwitchNo
            WHERE a.MapNo in ({2})";

        public ParkLotExport(ExportContext context, int typeID)
            : base(context, typeID)
        { 
        }

        protected override string SqlTemplate
        {
            get { return _sqlTemplate; }
        }
    }
}
