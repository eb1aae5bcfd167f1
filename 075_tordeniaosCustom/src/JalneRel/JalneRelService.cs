using tordenia.os.Util;
using System.ServiceModel;

namespace tordenia.os.Custom.JalneRel
{
    /// <summary>
    /// WCF contract for publishing vehicle passes and barrier-gate state.
    /// </summary>
    [ServiceContract]
    public interface JalneRelService
    {
        /// <summary>
        /// 过车记录发布
        /// </summary>
        /// <param name="parkInOutInfo"></param>
        /// <returns></returns>
        [OperationContract]
        ResResult NoticeCarInOut(ParkInOutInfo parkInOutInfo);

        /// <summary>
        /// 道闸状态发布
        /// </summary>
        /// <param name="gateState"></param>
        /// <returns></returns>
        [OperationContract]
        ResResult NoticeGateState(GateState gateState);
    }
}
