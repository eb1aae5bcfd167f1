/*
 * WCF contract over charging records. Each operation wraps its result in ResResult, and
 * ChargingModel is registered as a known type for serialization.
 */
using tordenia.os.Util;
using System.ServiceModel;

namespace tordenia.os.CATone.Charging {
    [ServiceContract]
    [ServiceKnownType(typeof(ChargingModel))]
    public interface ChargingService {
        [OperationContract]
        ResResult GetCharging(int areaId, string orderNo);
        [OperationContract]
        ResResult GetChargingByLicensePlate(string licensePlate);
        [OperationContract]
        ResResult AddCharging(ChargingModel charging);
        [OperationContract]
        ResResult MoveToHistory(long autoId);
    }
}
