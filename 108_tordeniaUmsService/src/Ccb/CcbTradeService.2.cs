/*
 * Declares the WCF contract for the Ccb channel in three groups. The first is password-free pay
 * with a pre-query. The second covers B2C scan pay with query and void, plus C2B QR code creation.
 * The third holds the outreach functions (connect, refund, query), which are addressed by an
 * outreach server IP and port. Most operations pair a model overload with a flat-parameter one,
 * and several take the outreach user, password, API-mode switch and certificate file alongside the
 * key.
 */
using System.ServiceModel;
using System.Xml.Serialization;
using tordenia.Util;
using tordenia.Util.Ccb;
using Newtonsoft.Json;

namespace tordenia.UmsService.Ccb
{
    /// <summary>
    /// The outreach and C2B URL types are registered through both XmlInclude and ServiceKnownType,
    /// so either serializer accepts them.
    /// </summary>
    [XmlInclude(typeof(CcbOutreachQueryResponse))]
    [XmlInclude(typeof(CcbOutreachRefundRequestBody))]
    [XmlInclude(typeof(CcbOutreachRefundResponse))]
    [ServiceKnownType(typeof(CcbC2BGetQrUrlResponse))]
    [ServiceKnownType(typeof(CcbOutreachConnectRequestBody))]
    [ServiceKnownType(typeof(CcbOutreachConnectResponse))]
    [ServiceKnownType(typeof(CcbOutreachQueryRequestBody))]
    [XmlInclude(typeof(CcbOutreachConnectResponse))]
    [XmlInclude(typeof(CcbOutreachQueryRequestBody))]
    [XmlInclude(typeof(CcbOutreachConnectRequestBody))]
    [XmlInclude(typeof(CcbC2BGetQrUrlResponse))]
    [XmlInclude(typeof(CcbC2BGetPayUrlResponse))]
    [ServiceKnownType(typeof(CcbOutreachRefundRequestBody))]
    [ServiceKnownType(typeof(CcbOutreachQueryResponse))]
    [ServiceKnownType(typeof(CcbC2BGetPayUrlResponse))]
    [ServiceKnownType(typeof(CcbOutreachRefundResponse))]
    [ServiceContract]
    public interface CcbTradeService
	{
        #region 免密支付

        /// <summary>
        /// The model overload carries the ByModel name because WCF operation names must be unique.
        /// The flat overload below keeps the plain name NoPswPreQuery.
        /// </summary>
        [OperationContract(Name = "NoPswPreQueryByModel")]
        CcbNoPswResponse NoPswPreQuery(string key, CcbNoPswRequest request);

        [OperationContract]
        CcbNoPswResponse NoPswPreQuery(string key, string merChantId, string posId, string branchId, string authNo);

        /// <summary>
        /// Unlike pre-query, pay also takes the outreach login (userId, password), enableApiMode,
        /// the user certificate file and its password, and the outreach server address. A payment
        /// call therefore needs both the key and the outreach settings.
        /// </summary>
        [OperationContract(Name = "NoPswPayByModel")]
        CcbNoPswResponse NoPswPay(string key, CcbNoPswRequest request, string userId, string password, bool enableApiMode, string userCertFile, string userCertFilePassword, string outreachServerIP, int outreachServerPort);

        [OperationContract]
        CcbNoPswResponse NoPswPay(string key, string merChantId, string posId, string branchId, string authNo, string orderId, decimal amount, string proInfo, string userId, string password, bool enableApiMode, string userCertFile, string userCertFilePassword, string outreachServerIP, int outreachServerPort);

        #endregion

        #region B2C、C2B

        [OperationContract(Name = "B2CPayByModel")]
        CcbB2CResponse B2CPay(string key, CcbB2CRequest request, string userId, string password, bool enableApiMode, string userCertFile, string userCertFilePassword, string outreachServerIP, int outreachServerPort);

        [OperationContract]
        CcbB2CResponse B2CPay(string key, string merChantId, string posId, string branchId, string qrcode, string orderId, decimal amount, string proInfo, string userId, string password, bool enableApiMode, string userCertFile, string userCertFilePassword, string outreachServerIP, int outreachServerPort);

        /// <summary>
        /// B2CQuery and B2CVoidPayment take only the key and the request, without the outreach
        /// settings that B2CPay needs.
        /// </summary>
        [OperationContract(Name = "B2CQueryByModel")]
        CcbB2CResponse B2CQuery(string key, CcbB2CRequest request);

        [OperationContract]
        CcbB2CResponse B2CQuery(string key, string merChantId, string posId, string branchId, string orderId, int queryTime, int qrcodeType);

        [OperationContract(Name = "B2CVoidPaymentByModel")]
        CcbB2CResponse B2CVoidPayment(string key, CcbB2CRequest request);

        [OperationContract]
        CcbB2CResponse B2CVoidPayment(string key, string merChantId, string posId, string branchId, string orderId, int qrcodeType);

        /// <summary>
        /// The optional parameters default to returnType 3, timeout 5, null for both remarks, and a
        /// parking-fee description for proInfo. C# callers of the interface that omit them get
        /// these values. The method name is unique, so no operation name is set.
        /// </summary>
        [OperationContract]
        CcbC2BResponse GetQrcode(string key, string merChantId, string posId, string branchId, string orderId, decimal totalAmount, int returnType = 3, int timeout = 5, string remark1 = null, string remark2 = null, string proInfo = "缴停车费");

        #endregion

        #region 外联功能

        /// <summary>
        /// ConnectOutreach, Refund and Query share one outreach shape. Each starts with the server
        /// IP and port, the API-mode switch and the certificate file. The rest is either a request
        /// model or requestSn, custId, userId and password plus the operation's own fields.
        /// </summary>
        [OperationContract(Name = "ConnectOutreachByModel")]
        CcbOutreachResponse ConnectOutreach(string outreachServerIP, int outreachServerPort, bool enableApiMode, string userCertFile, string userCertFilePassword, CcbOutreachRequest request);

        [OperationContract]
        CcbOutreachResponse ConnectOutreach(string outreachServerIP, int outreachServerPort, string requestSn, string custId, string userId, string password, bool enableApiMode, string userCertFile, string userCertFilePassword);

        [OperationContract(Name = "RefundByModel")]
        CcbOutreachResponse Refund(string outreachServerIP, int outreachServerPort, bool enableApiMode, string userCertFile, string userCertFilePassword, CcbOutreachRequest request);

        /// <summary>
        /// The flat refund adds the money, the order number and the refund code to the common
        /// outreach parameters.
        /// </summary>
        [OperationContract]
        CcbOutreachResponse Refund(string outreachServerIP, int outreachServerPort, string requestSn, string custId, string userId, string password, bool enableApiMode, string userCertFile, string userCertFilePassword, decimal money, string orderNo, string refundCode);

        [OperationContract(Name = "QueryByModel")]
        CcbOutreachResponse Query(string outreachServerIP, int outreachServerPort, bool enableApiMode, string userCertFile, string userCertFilePassword, CcbOutreachRequest request);

        [OperationContract]
        CcbOutreachResponse Query(string outreachServerIP, int outreachServerPort, string requestSn, string custId, string userId, string password, bool enableApiMode, string userCertFile, string userCertFilePassword, string orderNo);

        #endregion
    }
}
