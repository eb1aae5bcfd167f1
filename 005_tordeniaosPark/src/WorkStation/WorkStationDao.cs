/*
 * Declares workstation lookups by workstation number, PC number or device ID, plus a filtered list
 * built from a condition model.
 */
namespace tordenia.os.Park.WorkStation
{
    using System.Collections.Generic;
    using System.ServiceModel;

    public interface WorkStationDao
    {
        WorkStationModel GetWorkStation(string workStationNo);
        WorkStationModel GetWorkStationByPCNo(string pcNo);
        WorkStationModel GetWorkStationByDeviceID(int deviceID);
        List<WorkStationModel> GetWorkStationList(WorkStationConditionModel condition);
    }
}
