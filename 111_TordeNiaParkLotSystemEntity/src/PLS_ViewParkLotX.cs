/*
 * Pairs an area record with a probe view for display; both public fields start null until
 * assigned.
 */
namespace TordeNia.ParkLotSystem.Entity
{
    public class PLS_ViewParkLotX
    {
        public PLS_ViewParkLotX()
        {
        }

        /// <summary>
        /// 区域ID
        /// </summary>
        public PLS_AreaInfo AreaInfo = null;
        /// <summary>
        /// 探测器信息
        /// </summary>
        public PLS_ViewProbeInfo ViewProbeInfo = null;

    }
}
