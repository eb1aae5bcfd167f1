/*
 * Data access for berth map info, looked up by area id and map number or listed per area, with
 * insert and update only.
 */
using System.Collections.Generic;
using tordenia.os.Park.Berth;

namespace tordenia.os.CATone.Berth
{
    public interface BerthMapDao
    {
        BerthMapInfo GetBerthMapInfo(int areaID, string mapNo);

        List<BerthMapInfo> GetBerthMapInfoList(int areaID);

        int InsertBerthMapInfo(BerthMapInfo berthMapInfo);

        int UpdateBerthMapInfo(BerthMapInfo berthMapInfo);

    }
}
