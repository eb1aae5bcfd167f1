using ALROREN.Center.WSModel;
using System.ServiceModel.Description;
using System.ServiceModel;

namespace ALROREN.Center.Notify
{
    /// <summary>
    /// NotifyDataService的接口,记录需要发布的方法
    /// </summary>
    [ServiceContractAttribute]
    public interface NotifyDataService
    {
        /// <summary>
        /// 传闸机状态
        /// </summary>
        /// <param name="gateState"></param>
        /// <returns></returns>
        [OperationContract]
        ResResult NotifyParkGateState(ParkGateStateModel gateState);
        /// <summary>
        /// 停车系统传闸机故障
        /// </summary>
        /// <param name="gateFault"></param>
        /// <returns></returns>
        [OperationContract]
        ResResult NotifyParkGateFault(GateFaultModel gateFault);

        /// <summary>
        /// 停车系统传闸机车牌识别故障信息
        /// </summary>
        /// <param name="gateFault"></param>
        /// <returns></returns>
        [OperationContract]
        ResResult NotifyParkGateFault(ParkLicensePlateFaultModel gateFault);

        /// <summary>
        /// 道闸状态上报
        /// </summary>
        /// <param name="gateStatus"></param>
        /// <returns></returns>
        [OperationContract]
        ResResult NotifyGateStatus(GateStatusModel gateStatus);

        /// <summary>
        /// 道闸故障告警
        /// </summary>
        /// <param name="gateFault"></param>
        /// <returns></returns>
        [OperationContract]
        ResResult NotifyGateFault(GateFaultModel gateFault);

        /// <summary>
        /// 门禁状态上报
        /// </summary>
        /// <param name="acssDoorStatus"></param>
        /// <returns></returns>
        [OperationContract]
        ResResult NotifyAcssDoorStatus(AcssDoorStatusModel acssDoorStatus);

        /// <summary>
        /// 门禁故障告警
        /// </summary>
        /// <param name="acssDoorFault"></param>
        /// <returns></returns>
        [OperationContract]
        ResResult NotifyAcssDoorFault(AcssDoorFaultModel acssDoorFault);
    }
}
