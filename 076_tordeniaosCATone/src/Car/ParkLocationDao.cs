/*
 * Storage contract for vehicle parking-space records: add one, set its exit time by id, find the
 * latest id, and page through them.
 */
using System;
using tordenia.os.Util;

namespace tordenia.os.CATone.Car
{
    public interface ParkLocationDao
    {
        long AddParkLocation(ParkLocationModel model);

        bool UpdateOutDateById(long autoId, DateTime outDate);

        long GetLastAutoId(int areaId, string licensePlate, string parkLotNo);

        DBQueryResult<ParkLocationModel> GetParkLocationOfPage(ParkLocationModel model, DBQueryFormat queryFormat);
    }
}
