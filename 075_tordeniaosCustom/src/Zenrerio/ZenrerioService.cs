using System.ServiceModel;

namespace tordenia.os.Custom.Zenrerio
{
    /// <summary>
    /// All but UploadBeforePay take ZenrerioRequest; payment calls return their own result types.
    /// </summary>
    [ServiceContract]
    public interface ZenrerioService
    {
        /// <summary>
        ///s上传停车场信息
        /// </summary>
        /// <param name="request"></param>
        /// <returns></returns>
        [OperationContract] ZenrerioWSResult UploadParkingInfo(ZenrerioRequest request);

        /// <summary>
        /// 上传车辆入场数据
        /// </summary>
        /// <param name="request"></param>
        /// <returns></returns>
        [OperationContract] ZenrerioWSResult UploadCarInData(ZenrerioRequest request);

        /// <summary>
        /// 上传车辆出场数据
        /// </summary>
        /// <param name="request"></param>
        /// <returns></returns>
        [OperationContract] ZenrerioWSResult UploadCarOutData(ZenrerioRequest request);

        /// <summary>
        /// 上传停车场状态
        /// </summary>
        /// <param name="request"></param>
        /// <returns></returns>
        [OperationContract] ZenrerioWSResult UploadParkingState(ZenrerioRequest request);

        /// <summary>
        /// 上传图片
        /// </summary>
        /// <param name="request"></param>
        /// <returns></returns>
        [OperationContract] ZenrerioWSResult UploadPhoto(ZenrerioRequest request);

        /// <summary>
        /// 月租费结算
        /// </summary>
        /// <param name="request"></param>
        /// <returns></returns>
        [OperationContract] ZenrerioWSResult UploadMonthlyFee(ZenrerioRequest request);

        /// <summary>
        /// 车辆清查记录上传结口
        /// </summary>
        /// <param name="request"></param>
        /// <returns></returns>
        [OperationContract] ZenrerioWSResult UploadCheckRecord(ZenrerioRequest request);
        
        /// <summary>
        ///  获取设备ID
        /// </summary>
        /// <param name="request"></param>
        /// <returns></returns>
        [OperationContract] ZenrerioWSResult DownUID(ZenrerioRequest request);

        /// <summary>
        /// 心跳
        /// </summary>
        /// <param name="request"></param>
        /// <returns></returns>
        [OperationContract] ZenrerioWSResult UploadHeartbeat(ZenrerioRequest request);

        /// <summary>
        /// 支付信息查询
        /// </summary>
        /// <param name="request"></param>
        /// <returns></returns>
        [OperationContract] ZenrerioWSResult UploadPayRecord(ZenrerioRequest request);

        /// <summary>
        /// 确认离开
        /// </summary>
        /// <param name="request"></param>
        /// <returns></returns>
        [OperationContract] ZenrerioWSResult UploadConfirmDeparture(ZenrerioRequest request);

        /// <summary>
        /// 申请缴费
        /// </summary>
        /// <param name="request"></param>
        /// <returns></returns>
        [OperationContract] ZenrerioApplyPaymentResult UploadApplyPayment(ZenrerioRequest request);

        /// <summary>
        /// 缴费前查询
        /// </summary>
        /// <param name="billID"></param>
        /// <returns></returns>
        [OperationContract] string UploadBeforePay(string billID);

        /// <summary>
        /// 确认缴费结果
        /// </summary>
        /// <param name="request"></param>
        /// <returns></returns>
        [OperationContract] ZenrerioWSResult ConfirmPayResult(ZenrerioRequest request);

        /// <summary>
        /// 查询缴费结果
        /// </summary>
        /// <param name="request"></param>
        /// <returns></returns>
        [OperationContract] ZenrerioGetPayResultWSResult GetPayResult(ZenrerioRequest request);

        /// <summary>
        /// 查询费用，用于桐乡客户
        /// </summary>
        /// <param name="request"></param>
        /// <returns></returns>
        [OperationContract] ZenrerioWSResult UploadFee(ZenrerioRequest request);

        /// <summary>
        /// 发送异常订单到管理平台
        /// </summary>
        /// <param name="request"></param>
        /// <returns></returns>
        [OperationContract] ZenrerioWSResult UploadAbnormalBill(ZenrerioRequest request);

        /// <summary>
        /// 已支付车辆无感出场（兼容临时车、月租车）
        /// </summary>
        /// <param name="request"></param>
        /// <returns></returns>
        [OperationContract] ZenrerioWSResult GetDeparturePayInfo(ZenrerioRequest request);
    }
}
