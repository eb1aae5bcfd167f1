/*
 * Contract for reporting car entries, paid exits, monthly card charges and device info to the
 * Jalvora side. Entries and exits also have PR variants that take one model object instead of
 * loose arguments. Every call returns ResResult.
 */
using tordenia.os.Util;
using System;
using System.ServiceModel;

namespace tordenia.os.Custom.Jalvora
{
    [ServiceContract]
    public interface JalvoraService
    {
        /// <summary>
        /// 车辆入场通知
        /// </summary>
        /// <param name="carNum">车牌号</param>
        /// <param name="carParkId">年卡车主编号（包月车为终端序列号）</param>
        /// <param name="startTime">入场时间</param>
        /// <returns></returns>
        [OperationContract(Name = "UploadParkIn")]
        ResResult UploadParkIn(string carNum, string carParkId, DateTime startTime);

        /// <summary>
        /// 车辆出入场通知
        /// </summary>
        /// <param name="orderId">订单流水号（出场通知接口推送的订单流水号）</param>
        /// <param name="should">应收金额</param>
        /// <param name="employeeId">操作人员编号</param>
        /// <returns></returns>
        [OperationContract(Name = "UploadParkInOut")]
        ResResult UploadParkInOut(string orderId, decimal should, string employeeId);

        /// <summary>
        /// Each operation sets Name to its own method name, so renaming a method here leaves its
        /// wire name unchanged.
        /// </summary>
        [OperationContract(Name = "UploadMCardCharge")]
        ResResult UploadMCardCharge(JalvoraMCardChargeModel mCardCharge);

        /// <summary>
        /// The ToPR calls each take one model type instead of the plate, time and amount arguments
        /// used by UploadParkIn and UploadParkInOut.
        /// </summary>
        [OperationContract(Name = "UploadParkInToPR")]
        ResResult UploadParkInToPR(ParkInToPRModel model);

        [OperationContract(Name = "UploadParkOutToPR")]
        ResResult UploadParkOutToPR(ParkOutToPRModel model);

        [OperationContract(Name = "UploadDeviceInfoToPR")]
        ResResult UploadDeviceInfoToPR(DeviceInfoToPRModel model);
    }
}
