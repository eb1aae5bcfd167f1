using System.ServiceModel;
using System.Xml.Serialization;

namespace tordenia.UmsService.Ccb
{
    [ServiceContract]
    [ServiceKnownType(typeof(CcbOutreachConnectRequestBody))]
    [ServiceKnownType(typeof(CcbOutreachConnectResponse))]
    [ServiceKnownType(typeof(CcbOutreachRefundRequestBody))]
    [ServiceKnownType(typeof(CcbOutreachRefundResponse))]
    [ServiceKnownType(typeof(CcbOutreachQueryRequestBody))]
    [ServiceKnownType(typeof(CcbOutreachQueryResponse))]
    [ServiceKnownType(typeof(CcbC2BGetQrUrlResponse))]
    [ServiceKnownType(typeof(CcbC2BGetPayUrlResponse))]
    [XmlInclude(typeof(CcbOutreachConnectRequestBody))]
    [XmlInclude(typeof(CcbOutreachConnectResponse))]
    [XmlInclude(typeof(CcbOutreachRefundRequestBody))]
    [XmlInclude(typeof(CcbOutreachRefundResponse))]
    [XmlInclude(typeof(CcbOutreachQueryRequestBody))]
    [XmlInclude(typeof(CcbOutreachQueryResponse))]
    [XmlInclude(typeof(CcbC2BGetQrUrlResponse))]
    [XmlInclude(typeof(CcbC2BGetPayUrlResponse))]
    public interface CcbTradeService
    {
        /// <summary>
        /// 签约支付 签约付款前查询 （支持后付费模式）
        /// </summary>
        /// <param name="key"></param>
        /// <param name="request"></param>
        /// <returns></returns>
        [OperationContract(Name = "NoPswPreQueryByModel")]
        CcbNoPswResponse NoPswPreQuery(string key, CcbNoPswRequest request);

        /// <summary>
        /// 签约支付 签约付款前查询 （支持后付费模式）
        /// </summary>
        /// <param name="key"></param>
        /// <param name="merChantId"></param>
        /// <param name="posId"></param>
        /// <param name="branchId"></param>
        /// <param name="authNo">授权编号（卡号）</param>
        /// <returns></returns>
        [OperationContract]
        CcbNoPswResponse NoPswPreQuery(string key, string merChantId, string posId, string branchId, string authNo);


        /// <summary>
        /// 签约支付 签约付款
        /// </summary>
        /// <param name="key"></param>
        /// <param name="request"></param>
        /// <param name="userId"></param>
        /// <param name="password"></param>
        /// <param name="enableApiMode"></param>
        /// <param name="userCertFile"></param>
        /// <param name="userCertFilePassword"></param>
        /// <param name="outreachServerIP"></param>
        /// <param name="outreachServerPort"></param>
        /// <returns></returns>
        [OperationContract(Name = "NoPswPayByModel")]
        CcbNoPswResponse NoPswPay(string key, CcbNoPswRequest request, string userId, string password, bool enableApiMode,
            string userCertFile, string userCertFilePassword, string outreachServerIP, int outreachServerPort);

        /// <summary>
        /// 签约支付 签约付款
        /// </summary>
        /// <param name="key"></param>
        /// <param name="merChantId"></param>
        /// <param name="posId"></param>
        /// <param name="branchId"></param>
        /// <param name="authNo">授权编号（卡号）</param>
        /// <param name="orderId"></param>
        /// <param name="amount"></param>
        /// <param name="proInfo"></param>
        /// <param name="userId"></param>
        /// <param name="password"></param>
        /// <param name="enableApiMode"></param>
        /// <param name="userCertFile"></param>
        /// <param name="userCertFilePassword"></param>
        /// <param name="outreachServerIP"></param>
        /// <param name="outreachServerPort"></param>
        /// <returns></returns>
        [OperationContract]
        CcbNoPswResponse NoPswPay(string key, string merChantId, string posId, string branchId, string authNo,
            string orderId,
            decimal amount, string proInfo, string userId, string password, bool enableApiMode, string userCertFile,
            string userCertFilePassword, string outreachServerIP, int outreachServerPort);

        /// <summary>
        /// 被扫缴费（B2C）
        /// </summary>
        /// <param name="key"></param>
        /// <param name="request"></param>
        /// <param name="userId"></param>
        /// <param name="password"></param>
        /// <param name="enableApiMode"></param>
        /// <param name="userCertFile"></param>
        /// <param name="userCertFilePassword"></param>
        /// <param name="outreachServerIP"></param>
        /// <param name="outreachServerPort"></param>
        /// <returns></returns>
        [OperationContract(Name = "B2CPayByModel")]
        CcbB2CResponse B2CPay(string key, CcbB2CRequest request, string userId, string password, bool enableApiMode,
            string userCertFile, string userCertFilePassword, string outreachServerIP, int outreachServerPort);

        /// <summary>
        /// 被扫缴费（B2C）
        /// </summary>
        /// <param name="key"></param>
        /// <param name="merChantId"></param>
        /// <param name="posId"></param>
        /// <param name="branchId"></param>
        /// <param name="qrcode">二维码信息（用户付款码）</param>
        /// <param name="orderId"></param>
        /// <param name="amount"></param>
        /// <param name="proInfo"></param>
        /// <param name="userId"></param>
        /// <param name="password"></param>
        /// <param name="enableApiMode"></param>
        /// <param name="userCertFile"></param>
        /// <param name="userCertFilePassword"></param>
        /// <param name="outreachServerIP"></param>
        /// <param name="outreachServerPort"></param>
        /// <returns></returns>
        [OperationContract]
        CcbB2CResponse B2CPay(string key, string merChantId, string posId, string branchId, string qrcode,
            string orderId,
            decimal amount, string proInfo, string userId, string password, bool enableApiMode, string userCertFile,
            string userCertFilePassword, string outreachServerIP, int outreachServerPort);

        /// <summary>
        /// 被扫缴费支付查询
        /// </summary>
        /// <param name="key"></param>
        /// <param name="request"></param>
        /// <returns></returns>
        [OperationContract(Name = "B2CQueryByModel")]
        CcbB2CResponse B2CQuery(string key, CcbB2CRequest request);

        /// <summary>
        /// 被扫缴费支付查询
        /// </summary>
        /// <param name="key"></param>
        /// <param name="merChantId"></param>
        /// <param name="posId"></param>
        /// <param name="branchId"></param>
        /// <param name="orderId">建行订单流水号（CCB_ORDERID）为空时此字段为必填项</param>
        /// <param name="queryTime"></param>
        /// <param name="qrcodeType"></param>
        /// <returns></returns>
        [OperationContract]
        CcbB2CResponse B2CQuery(string key, string merChantId, string posId, string branchId, string orderId,
            int queryTime, int qrcodeType);

        /// <summary>
        /// 被扫缴费撤销冲正
        /// </summary>
        /// <param name="key"></param>
        /// <param name="request"></param>
        /// <returns></returns>
        [OperationContract(Name = "B2CVoidPaymentByModel")]
        CcbB2CResponse B2CVoidPayment(string key, CcbB2CRequest request);

        /// <summary>
        /// 被扫缴费撤销冲正
        /// </summary>
        /// <param name="key"></param>
        /// <param name="merChantId"></param>
        /// <param name="posId"></param>
        /// <param name="branchId"></param>
        /// <param name="orderId">建行订单流水号（CCB_ORDERID）为空时此字段为必填项</param>
        /// <param name="qrcodeType"></param>
        /// <returns></returns>
        [OperationContract]
        CcbB2CResponse B2CVoidPayment(string key, string merChantId, string posId, string branchId, string orderId,
             int qrcodeType);

        /// <summary>
        /// C2B 获取支付URL
        /// </summary>
        /// <param name="key"></param>
        /// <param name="merChantId"></param>
        /// <param name="posId"></param>
        /// <param name="branchId"></param>
        /// <param name="orderId"></param>
        /// <param name="totalAmount"></param>
        /// <param name="returnType"></param>
        /// <param name="timeout"></param>
        /// <param name="remark1"></param>
        /// <param name="remark2"></param>
        /// <param name="proInfo"></param>
        /// <returns></returns>
        [OperationContract]
        CcbC2BResponse GetQrcode(string key, string merChantId, string posId, string branchId, string orderId,
            decimal totalAmount, int returnType = 3, int timeout = 5, string remark1 = null, string remark2 = null,
            string proInfo = "缴停车费");


        /// <summary>
        /// 外联平台连接
        /// </summary>
        /// <param name="request"></param>
        /// <returns></returns>
        [OperationContract(Name = "ConnectOutreachByModel")]
        CcbOutreachResponse ConnectOutreach(string outreachServerIP, int outreachServerPort, bool enableApiMode,string userCertFile, string userCertFilePassword,CcbOutreachRequest request);

        /// <summary>
        /// 外联平台连接
        /// </summary>
        /// <returns></returns>
        [OperationContract]
        CcbOutreachResponse ConnectOutreach(string outreachServerIP,int outreachServerPort, string requestSn, string custId, string userId, string password, bool enableApiMode,
        string userCertFile, string userCertFilePassword);

        /// <summary>
        /// 刷卡交易退款
        /// </summary>
        /// <param name="request"></param>
        /// <returns></returns>
        [OperationContract(Name = "RefundByModel")]
        CcbOutreachResponse Refund(string outreachServerIP, int outreachServerPort,bool enableApiMode, string userCertFile, string userCertFilePassword,
            CcbOutreachRequest request);

        /// <summary>
        /// 刷卡交易退款
        /// </summary>
        /// <returns></returns>
        [OperationContract]
        CcbOutreachResponse Refund(string outreachServerIP, int outreachServerPort,string requestSn, string custId, string userId, string password, bool enableApiMode,string userCertFile, string userCertFilePassword, decimal money, string orderNo, string refundCode);

        /// <summary>
        /// 查询交易
        /// </summary>
        /// <param name="request"></param>
        /// <returns></returns>
        [OperationContract(Name = "QueryByModel")]
        CcbOutreachResponse Query(string outreachServerIP, int outreachServerPort,bool enableApiMode,string userCertFile, string userCertFilePassword,
            CcbOutreachRequest request);

        /// <summary>
        /// 查询交易
        /// </summary>
        /// <returns></returns>
        [OperationContract]
        CcbOutreachResponse Query(string outreachServerIP,int outreachServerPort, string requestSn, string custId, string userId,
            string password, bool enableApiMode,string userCertFile, string userCertFilePassword, string orderNo);

    }
}
