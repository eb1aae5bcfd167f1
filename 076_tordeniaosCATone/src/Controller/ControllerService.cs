/*
 * Declares the WCF contract for controller operations: fetching all, entry or exit controllers,
 * fetching and saving the list, and opening a gate by device id or by controller number. Each
 * operation returns a ResResult.
 */
using tordenia.os.Common;
using tordenia.os.Util;
using System.ServiceModel;

namespace tordenia.os.CATone.Controller {
    /// <summary>
    /// ControllerModel is a known type because controllers are returned inside ResResult.
    /// 控制机服务接口。
    /// </summary>
    [ServiceKnownType(typeof(ControllerModel))]
    [ServiceContract]
    public interface ControllerService {
        [OperationContract]
        ResResult GetControllerListAndSave(int areaId,int userId,int opFrom);
        [OperationContract]
        ResResult GetControllerList(int areaId);
        [OperationContract]
        ResResult GetInControllerList(int areaId);
        [OperationContract]
        ResResult GetOutControllerList(int areaId);
        /// <summary>
        /// deviceId is the numeric device id sent to the central server. OpenGateByNo takes a
        /// controller number instead and resolves it to this id.
        /// </summary>
        [OperationContract]
        ResResult OpenGate(int areaId, int deviceId, int opUserId);
        [OperationContract]
        ResResult OpenGateByNo(int areaId, string deviceNo, int opUserId);
    }
}
