/*
 * Data access for vehicle exit events: paged queries by condition, adding an event that returns a
 * long, and totals per plate or per controller.
 */
using System.Collections.Generic;
using tordenia.os.Util;

namespace tordenia.os.CATone.Car
{
    public interface ParkOutEventDao
    {
        DBQueryResult<ParkOutEventModel> GetParkOutEventList(ParkOutEventModel condition, DBQueryFormat queryFormat);

        long AddParkOutEvent(ParkOutEventModel model);

        List<ParkOutEventModel> TotalParkOutEventByLicensePlate(ParkOutEventModel condition);

        List<ParkOutEventTotalModel> TotalParkOutEventByController(ParkOutEventModel condition);
    }
}
