/*
 * Bundles one area with its carport list and LED list as public fields, all starting null.
 */
using System.Collections.Generic;

namespace TordeNia.ParkLotSystem.Entity
{
    public class ViewArea
    {
        public AreaInfo AreaEntity = null;
        public IList<CarportInfo> CarportInfoList = null;
        public IList<LedInfo> LedInfoList = null;
    }
}
