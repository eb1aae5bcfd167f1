/*
 * Publishes the workstation lookups, with matching signatures, as a WCF service contract.
 */
namespace tordenia.os.Park.WorkStation
{
    using System.Collections.Generic;
    using System.ServiceModel;

    [ServiceContract]
    public interface WorkStationService
    {
        /// <summary>
        /// Each operation here has its own method name, so none needs a Name override like the
        /// video set service.
        /// </summary>
        [OperationContract]
        WorkStationModel GetWorkStation(string workStationNo);
        [OperationContract]
        WorkStationModel GetWorkStationByPCNo(string pcNo);
        [OperationContract]
        WorkStationModel GetWorkStationByDeviceID(int deviceID);
        [OperationContract]
        List<WorkStationModel> GetWorkStationList(WorkStationConditionModel condition);
    }
}
