using System.Collections.Generic;
using System.ServiceModel;

namespace tordenia.os.Custom.CyveLia.Device
{
    /// <summary>
    /// 设备信息服务接口
    /// </summary>
    [ServiceContract]
    public interface DeviceService
    {
        /// <summary>
        /// 上报设备故障信息
        /// </summary>
        /// <param name="list"></param>
        /// <param name="reportType"> 1.开始报修 2.结束报修 </param>
        /// <returns></returns>
        [OperationContract]WSHardResult ReportFault(List<DeviceStatusInfo> list, int reportType);
        /// <summary>
        /// Single-item overload; WCF rejects duplicate operation names, so this operation
        /// is exposed under its own name.
        /// </summary>
        [OperationContract(Name = "ReportSingleFault")]WSHardResult ReportFault(DeviceStatusInfo uploadData, int reportType);

        /// <summary>
        /// 上报设备信息
        /// </summary>
        /// <param name="list"></param>
        /// <returns></returns>
        [OperationContract] WSHardResult ReportMachines(List<DeviceInfo> list);
    }
}
