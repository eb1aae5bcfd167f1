/*
 * Data access for vehicle entry events: paged queries by condition, adding an event that returns a
 * long, and totals per plate or per controller.
 */
using System.Collections.Generic;
using tordenia.os.Util;

namespace tordenia.os.CATone.Car
{
    public interface ParkInEventDao
    {
        DBQueryResult<ParkInEventModel> GetParkInEventList(ParkInEventModel condition, DBQueryFormat queryFormat);

        long AddParkInEvent(ParkInEventModel model);

        List<ParkInEventModel> TotalParkInEventByLicensePlate(ParkInEventModel condition);

        List<ParkInEventTotalModel> TotalParkInEventByController(ParkInEventModel condition);
    }
}
