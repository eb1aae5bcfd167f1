/*
 * Groups the records describing one parking lot view; the constructor replaces every null
 * initializer with an empty instance, so callers can set nested values directly.
 */
using System.Collections.Generic;

namespace TordeNia.ParkLotSystem.Entity
{
    public class PLS_ViewParkLotInfo
    {
        public PLS_ParkLotInfo ParkLotInfo=null;
        public PLS_AreaInfo AreaInfo=null;
        public PLS_ParkLotGroupInfo ParkLotGroupInfo=null;
        public PLS_ViewProbeInfo ViewProbeInfo=null;
        public IList<PLS_LedInfo> LedInfo = new List<PLS_LedInfo>();
        public PLS_ViewParkLotInfo()
        {
            ParkLotInfo = new PLS_ParkLotInfo();
            AreaInfo = new PLS_AreaInfo();
            ParkLotGroupInfo = new PLS_ParkLotGroupInfo();
            ViewProbeInfo = new PLS_ViewProbeInfo();
            // ViewProbeInfo must exist before its NodeInfo and ProbeInfo are assigned.
            ViewProbeInfo.NodeInfo = new PLS_NodeInfo();
            ViewProbeInfo.ProbeInfo = new PLS_ProbeInfo();
            LedInfo = new List<PLS_LedInfo>();
        }
    }
}
