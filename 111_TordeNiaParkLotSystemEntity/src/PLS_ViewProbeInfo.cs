/*
 * Groups a probe device record with its node record; both public fields are null until a caller
 * assigns them.
 */
namespace TordeNia.ParkLotSystem.Entity
{
    public class PLS_ViewProbeInfo
    {
        public PLS_ViewProbeInfo()
        {
        }

        /// <summary>
        /// 探测器设备
        /// </summary>
        public PLS_ProbeInfo ProbeInfo = null;

        /// <summary>
        /// 停车场设备
        /// </summary>
        public PLS_NodeInfo NodeInfo = null;

    }
}
