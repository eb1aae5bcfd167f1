/*
 * Defines the WCF contract for unified-order C2B payment, B2C scan payment, refund and query. Each
 * operation comes as a pair: one overload takes a request model and the other takes the fields as
 * separate arguments. Every overload also takes the application's private RSA key and then the
 * payment system's public key. WCF requires distinct operation names for overloads, so the model
 * forms are exposed as ...ByModel and the flat forms keep the method name. Removing a Name would
 * make the service host reject the contract at startup.
 */
using System.ServiceModel;
using System.Xml.Serialization;
using tordenia.Util;

namespace tordenia.UmsService.AllinPay
{
    /// <summary>
    /// The same eight request and response types are registered twice: XmlInclude serves
    /// XmlSerializer and ServiceKnownType serves DataContractSerializer, so either serializer can
    /// handle them. A new model type needs both attributes.
    /// </summary>
    [ServiceContract]
    [XmlInclude(typeof(AllinPayUnitorderPayRequest))]
    [XmlInclude(typeof(AllinPayUnitorderPayResponse))]
    [XmlInclude(typeof(AllinPayScanqrpayRequest))]
    [XmlInclude(typeof(AllinPayScanqrpayResponse))]
    [XmlInclude(typeof(AllinPayRefundRequest))]
    [XmlInclude(typeof(AllinPayRefundResponse))]
    [XmlInclude(typeof(AllinPayQueryRequest))]
    [XmlInclude(typeof(AllinPayQueryResponse))]
    [ServiceKnownType(typeof(AllinPayUnitorderPayRequest))]
    [ServiceKnownType(typeof(AllinPayUnitorderPayResponse))]
    [ServiceKnownType(typeof(AllinPayScanqrpayRequest))]
    [ServiceKnownType(typeof(AllinPayScanqrpayResponse))]
    [ServiceKnownType(typeof(AllinPayRefundRequest))]
    [ServiceKnownType(typeof(AllinPayRefundResponse))]
    [ServiceKnownType(typeof(AllinPayQueryRequest))]
    [ServiceKnownType(typeof(AllinPayQueryResponse))]
    public interface AllinPayService
    {
        /// <summary>
        /// 统一下单支付
        /// </summary>
        /// <param name="request"></param>
        /// <returns></returns>
        [OperationContract(Name = "AllinPayC2BByModel")]
        AllinPayUnitorderPayResponse AllinPayC2B(AllinPayUnitorderPayRequest request, string privateRsaKey, string paySysPublicKey);


        /// <summary>
        /// 支付通C2B支付
        /// </summary>
        /// <param name="cusid"></param>
        /// <param name="appid"></param>
        /// <param name="trxamt"></param>
        /// <param name="reqsn"></param>
        /// <param name="paytype"></param>
        /// <param name="body"></param>
        /// <param name="notifyUrl"></param>
        /// <param name="privateRsaKey"></param>
        /// <param name="paySysPublicKey"></param>
        /// <returns></returns>
        [OperationContract]
        AllinPayUnitorderPayResponse AllinPayC2B(
            string cusid, string appid, long trxamt, string reqsn, string paytype, string body,
            string notifyUrl, string privateRsaKey, string paySysPublicKey);


        /// <summary>
        /// 统一提交支付
        /// </summary>
        /// <param name="request"></param>
        /// <param name="privateRsaKey">应用私钥</param>
        /// <param name="paySysPublicKey">支付店家系统公钥</param>
        /// <returns></returns>
        [OperationContract(Name = "AllinPayB2CByModel")]
        AllinPayScanqrpayResponse AllinPayB2C(AllinPayScanqrpayRequest request, string privateRsaKey, string paySysPublicKey);

        /// <summary>
        /// 统一提交支付
        /// </summary>
        /// <param name="cusid"></param>
        /// <param name="appid"></param>
        /// <param name="trxamt"></param>
        /// <param name="reqsn"></param>
        /// <param name="body"></param>
        /// <param name="notifyUrl"></param>
        /// <param name="authcode">扫码枪条码付则必送，否则送空值。收款码生成接口authcode送空值</param>
        /// <param name="terminfo"></param>
        /// <param name="privateRsaKey"></param>
        /// <param name="paySysPublicKey"></param>
        /// <returns></returns>
        [OperationContract]
        AllinPayScanqrpayResponse AllinPayB2C(
            string cusid, string appid, long trxamt, string reqsn, string body,
            string notifyUrl, string authcode, Terminfo terminfo, string privateRsaKey, string paySysPublicKey);


        [OperationContract(Name = "RefundByModel")]
        AllinPayRefundResponse Refund(AllinPayRefundRequest request, string privateRsaKey, string paySysPublicKey);

        /// <summary>
        /// trxamt is a long here, as in the flat pay overloads. reqsn and oldtrxid are both
        /// strings, so swapping them still compiles and only fails at run time.
        /// </summary>
        [OperationContract]
        AllinPayRefundResponse Refund(string cusid, string appid, long trxamt, string reqsn, 
            string oldtrxid, string privateRsaKey, string paySysPublicKey);

        [OperationContract(Name = "QueryByModel")]
        AllinPayQueryResponse Query(AllinPayQueryRequest request, string privateRsaKey, string paySysPublicKey);

        /// <summary>
        /// reqsn and trxid sit side by side as strings, so their order must match the
        /// implementation; a swap still compiles.
        /// </summary>
        [OperationContract]
        AllinPayQueryResponse Query(string cusid, string appid, string reqsn, string trxid, string privateRsaKey, string paySysPublicKey);

    }
}
