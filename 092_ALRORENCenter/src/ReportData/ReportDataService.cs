using ALROREN.Center.WSModel;
using TordeNia.Common;
using System.Collections.Generic;
using System.ServiceModel;
using ALROREN.Pub.Face;

namespace ALROREN.Center.ReportData {
    /// <summary>
    /// ReportDataService的接口,记录需要发布的方法
    /// </summary>
    [ServiceContractAttribute]
    public interface ReportDataService
    {
        /// <summary>
        /// 心跳处理
        /// </summary>
        /// <returns></returns>
        [OperationContract]
        ResResult Heartbeat();
        /// <summary>
        /// 停车系统入场数据处理
        /// </summary>
        /// <param name="inDataList">入场数据</param>
        /// <returns></returns>
        [OperationContract]
        ResResult UploadParkIn(List<ParkInDataModel> inDataList);

        /// <summary>
        /// 停车系统出场数据处理
        /// </summary>
        /// <param name="outDataList">出场数据</param>
        /// <returns></returns>
        [OperationContract]
        ResResult UploadParkInOut(List<ParkOutDataModel> outDataList);

        /// <summary>
        /// 入离场图片数据处理
        /// </summary>
        /// <param name="inOutImageList">入离场图片数据</param>
        /// <returns></returns>
        [OperationContract]
        ResResult UploadParkInOutImage(List<ParkInOutImageModel> inOutImageList);

        /// <summary>
        /// 处理临时车收费记录上报
        /// </summary>
        /// <param name="tempCarChargeList"></param>
        /// <returns></returns>
        [OperationContract]
        ResResult UploadTempCarCharge(List<ParkTempCarChargeModel> tempCarChargeList);

        /// <summary>
        /// 月租车充值记录上报
        /// </summary>
        /// <param name="monthlyCarChargeList"></param>
        /// <returns></returns>
        [OperationContract]
        ResResult UploadMCarCharge(List<ParkMonthlyCarChargeModel> monthlyCarChargeList);

        /// <summary>
        /// 异常抬杆信息
        /// </summary>
        /// <param name="abnormalOpenGateListList"></param>
        /// <returns></returns>
        [OperationContract]
        ResResult UploadAbnormalOpenGate(List<ParkAbnormalOpenGateModel> abnormalOpenGateListList);

        /// <summary>
        /// 手动抬杆信息
        /// </summary>
        /// <param name="manualOpenList"></param>
        /// <returns></returns>
        [OperationContract]
        ResResult UploadManualOpenGate(List<ParkManualOpenGateModel> manualOpenList);

        /// <summary>
        /// 停车系统计费规则同步
        /// </summary>
        /// <param name="chargeRuleModels"></param>
        /// <returns></returns>
        [OperationContract]
        ResResult UploadTempCarChargeRule(List<ParkTempCarChargeRuleModel> chargeRuleModels);

        /// <summary>
        /// 上传人脸比对验证记录
        /// </summary>
        /// <param name="vioRecordModels">比对记录集合</param>
        /// <returns>返回上传结果</returns>
        [OperationContract]
        ResResult UploadFaceComparisonRecord(List<VIORecordModel> vioRecordModels);

        /// <summary>
        /// 上传停车库车位信息
        /// </summary>
        /// <param name="parkLotNumber"></param>
        /// <returns></returns>
        [OperationContract]
        ResResult PushParklotInfo(ParkLotNumberModel parkLotNumber);

        /// <summary>
        /// 上传停车库删除车位信息
        /// </summary>
        /// <param name="parkingDeleteInfos"></param>
        /// <returns></returns>
        [OperationContract]
        ResResult PushParkingDeleteInfos(List<ParkingDeleteInfo> parkingDeleteInfos);
    }
}
