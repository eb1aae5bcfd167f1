/*
 * Data access for parking lot status records, found by area and lot number or by license plate,
 * with add, update and two resets. ResetBerthStatusByLP takes a plate alone, with no area id.
 */
using System.Collections.Generic;
using tordenia.os.Park.BerthStatus;

namespace tordenia.os.CATone.Berth
{
    public interface BerthStatusDao
    {

        ParkLotStatusModel GetBerthStatus(int areaID, string parkLotNo);

        ParkLotStatusModel GetBerthStatusByLP(int areaID, string licensePlate);

        List<ParkLotStatusModel> GetBerthStatusList(int areaID);

        int AddBerthStatus(ParkLotStatusModel berthStatus);

        int UpdateBerthStatus(ParkLotStatusModel berthStatus);

        int ResetBerthStatus(int areaID, string parkLotNo);

        int ResetBerthStatusByLP(string licensePlate);
    }
}
