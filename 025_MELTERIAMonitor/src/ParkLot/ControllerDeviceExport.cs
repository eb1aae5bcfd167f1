/*
 * Supplies, through the SqlTemplate override, a query listing controller nodes on the chosen maps.
 * Each node's address and its switch's address are taken from the last IP octet, and its position,
 * PartAddress and IsView are all zero.
 */
using System.Data.Common;

namespace MELTERIA.Monitor.ParkLot
{
    public class ControllerDeviceExport:DeviceExportBase
    {
        private string _sqlTemplate = @"
            SELECT a.NodeNo DevNo,a.NodeName DevName,
                0 X,0 Y,0 Z,0 Angle,
                a.MapNo MapNo,0 PartAddress,
                cast(substring(d.SwitchIP,len(d.SwitchIP) -charindex('.',reverse(d.SwitchIP))+2,3) as int) NodeAddress,
                cast(substring(a.NodeIP,len(a.NodeIP) -charindex('.',reverse(a.NodeIP))+2,3) as int) [Address],
                0 IsView,{0} TypeID,{1} ModuleID
            FROM PLS_NodeInfo a 
            inner join PLS_SwitchInfo d on a.SwitchNo=d.SwitchNo
            WHERE a.MapNo in ({2})";

        public ControllerDeviceExport(ExportContext context,int typeID)
            :base(context,typeID)
        { 
        }

        protected override string SqlTemplate
        {
            get { return _sqlTemplate; }
        }
    }
}
