/*
 * Data access for charging records: lookup by area and order number or by plate, insert, and move
 * to history by auto id.
 */
using System.Data.SqlClient;
using tordenia.os.Common;

namespace tordenia.os.CATone.Charging {
    public interface ChargingDao {
        ChargingModel GetCharging(int areaId,string orderNo);
        ChargingModel GetCharging(string licensePlate);
        int AddCharging(ChargingModel charging);
        int MoveToHistory(long autoId);
    }
}
