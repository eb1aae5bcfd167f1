/*
 * Data access for parking lots, found by area and lot number, by probe number or by an outdoor
 * detection device MAC, with add, update and delete.
 */
using tordenia.os.Park.BerthStatus;

namespace tordenia.os.CATone.Berth
{
    public interface ParkLotDao
    {
        ParkLotModel GetParkLot(int areaId, string parkLotNo);

        ParkLotModel GetParkLotByProbeNo(string probeNo);

        ParkLotModel GetParkLotByOutdoorDetectionDevMac(string mac);

        int AddParkLot(ParkLotModel  parkLot);
       
        int UpdateParkLot(ParkLotModel parkLot);

        int DeleteParkLot(int areaId, string parkLotNo);
    }
}
