/*
 * Assembles a composite park-lot view from the lot, its probe, the probe's node, its area and its
 * LED list. Both overloads return null when no lot is found or its AutoID is not positive. The
 * second overload reads the lot and node from preloaded lists, but it still queries the probe,
 * area and LEDs one at a time.
 */
using System.Collections.Generic;
using System.Linq;

namespace TordeNia.ParkLotSystem.BLL
{
    public class PLS_ViewParkLotInfo
    {


        public static Entity.PLS_ViewParkLotInfo GetViewParkLotInfo(string ParkLotNo)
        {
            Entity.PLS_ViewParkLotInfo entity = new Entity.PLS_ViewParkLotInfo();
            entity.ParkLotInfo = PLS_ParkLotInfo.Instance().GetModel(ParkLotNo);
            // A record with AutoID 0 is treated like a missing lot, so the method returns null for
            // it too.
            if (entity.ParkLotInfo != null && entity.ParkLotInfo.AutoID > 0)
            {
                entity.ViewProbeInfo = new Entity.PLS_ViewProbeInfo();
                entity.ViewProbeInfo.ProbeInfo = PLS_ProbeInfo.Instance().GetModel(entity.ParkLotInfo.ProbeNo);
                // The node is fetched only for a probe with a positive AutoID. Otherwise NodeInfo
                // stays unset, while ProbeInfo keeps whatever the lookup returned.
                if (entity.ViewProbeInfo.ProbeInfo != null && entity.ViewProbeInfo.ProbeInfo.AutoID > 0)
                {
                    entity.ViewProbeInfo.NodeInfo = PLS_NodeInfo.Instance().GetModel(entity.ViewProbeInfo.ProbeInfo.NodeNo);
                }
                // A null or empty AreaNo leaves AreaInfo unset instead of querying.
                if (!string.IsNullOrEmpty(entity.ParkLotInfo.AreaNo))
                {
                    entity.AreaInfo = PLS_AreaInfo.Instance().GetModel(entity.ParkLotInfo.AreaNo);
                }
                entity.LedInfo = PLS_LedInfo.Instance().GetListByParkLotNo(entity.ParkLotInfo.ParkLotNo);
                return entity;
            }
            return null;

        }

        public static Entity.PLS_ViewParkLotInfo GetViewParkLotInfo(string ParkLotNo,IList<Entity.PLS_ParkLotInfo> list, IList<Entity.PLS_NodeInfo> nodelist, IList<Entity.PLS_LedInfo> ledlist)
        {
            Entity.PLS_ViewParkLotInfo entity = new Entity.PLS_ViewParkLotInfo();
            // SingleOrDefault throws InvalidOperationException if the list holds two lots with the
            // same ParkLotNo, and a null list throws ArgumentNullException.
            entity.ParkLotInfo = list.SingleOrDefault(a => a.ParkLotNo == ParkLotNo);
            if (entity.ParkLotInfo != null && entity.ParkLotInfo.AutoID > 0)
            {
                entity.ViewProbeInfo = new Entity.PLS_ViewProbeInfo();
                entity.ViewProbeInfo.ProbeInfo = PLS_ProbeInfo.Instance().GetModel(entity.ParkLotInfo.ProbeNo);
                if (entity.ViewProbeInfo.ProbeInfo != null && entity.ViewProbeInfo.ProbeInfo.AutoID > 0)
                {
                    // The node is matched in the preloaded node list, so duplicate NodeNo entries
                    // there also make SingleOrDefault throw.
                    entity.ViewProbeInfo.NodeInfo = nodelist.SingleOrDefault(a => a.NodeNo == entity.ViewProbeInfo.ProbeInfo.NodeNo);
                }
                if (!string.IsNullOrEmpty(entity.ParkLotInfo.AreaNo))
                {
                    entity.AreaInfo = PLS_AreaInfo.Instance().GetModel(entity.ParkLotInfo.AreaNo);
                }
                entity.LedInfo = PLS_LedInfo.Instance().GetListByParkLotNo(entity.ParkLotInfo.ParkLotNo);
                return entity;
            }
            return null;

        }
    }
}
