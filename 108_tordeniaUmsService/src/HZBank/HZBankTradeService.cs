using System.ServiceModel;
using System.Xml.Serialization;
using tordenia.Util;

namespace tordenia.UmsService.HZBank
{
    /// <summary>
    /// Model overloads are exposed as ...ByModel and flat overloads under the method name.
    /// Parameter order differs between the pairs. The flat GetQrcode puts certFilePsw before the
    /// key file names, while the model GetQrcode and the model Refund put it last. All of these
    /// are strings, so a misplaced argument compiles and fails only at run time. txnAmt is a
    /// string in fen, so 1 yuan is passed as "100". Time fields are strings in YYYYMMDDhhmmss form.
    /// </summary>
    [ServiceContract]
    [ServiceKnownType(typeof (HZBankPayRequest))]
    [ServiceKnownType(typeof (HZBankPayResponse))]
    [ServiceKnownType(typeof (HZBankRefundRequest))]
    [ServiceKnownType(typeof (HZBankRefundResponse))]
    [ServiceKnownType(typeof (HZBankTradeQueryRequest))]
    [ServiceKnownType(typeof (HZBankTradeQueryResponse))]
    [XmlInclude(typeof(HZBankPayRequest))]
    [XmlInclude(typeof(HZBankPayResponse))]
    [XmlInclude(typeof(HZBankRefundRequest))]
    [XmlInclude(typeof(HZBankRefundResponse))]
    [XmlInclude(typeof(HZBankTradeQueryRequest))]
    [XmlInclude(typeof(HZBankTradeQueryResponse))]
    public interface HZBankTradeService
    {
        /// <summary>
        /// 二维码生成。
        /// </summary>
        /// <param name="request"></param>
        /// <returns></returns>
        [OperationContract(Name = "GetQrcodeByModel")]
        HZBankPayResponse GetQrcode(HZBankPayRequest request, string areaId, string privateKeyFileName, string privateKeyPsw, string publicKeyFileName, string certFilePsw);

        /// <summary>
        /// 二维码生成。
        /// </summary>
        /// <param name="merId">浙商代收的商城柜机商户编码</param>
        /// <param name="backEndUrl">交易结果后台推送地址。</param>
        /// <param name="txnOrderId">订单号码,16-32位。</param>
        /// <param name="txnOrderTime">订单发送时间格式为YYYYMMDDhhmmss</param>
        /// <param name="txnOrderBody">订单描述</param>
        /// <param name="txnAmt">订单金额，单位：分</param>
        /// <param name="areaId"></param>
        /// <param name="privateKeyFileName"></param>
        /// <param name="privateKeyPsw"></param>
        /// <param name="publicKeyFileName"></param>
        /// <param name="certFilePsw"></param>
        /// <returns></returns>
        [OperationContract]
        HZBankPayResponse GetQrcode(string merId, string backEndUrl, string txnOrderId,string txnOrderTime,string txnOrderBody,string txnAmt,string areaId, string certFilePsw, string privateKeyFileName, string privateKeyPsw, string publicKeyFileName);


        /// <summary>
        /// 退款
        /// </summary>
        /// <param name="request"></param>
        /// <returns></returns>
        [OperationContract(Name = "RefundByModel")]
        HZBankRefundResponse Refund(HZBankRefundRequest request, string areaId, string privateKeyFileName,
            string privateKeyPsw, string publicKeyFileName, string certFilePsw);

        /// <summary>
        /// 退款
        /// </summary>
        /// <param name="aesWay">AES密钥对称加解密方式,默认ECB PKCSPADDING</param>
        /// <param name="merId">浙商代收的商城柜机商户编码。</param>
        /// <param name="txnOrderId">订单号码,16-32位</param>
        /// <param name="txnOrderTime">订单发送时间格式为YYYYMMDDhhmmss</param>
        /// <param name="origTxnOrderId">商城需要退款的订单的订单号</param>
        /// <param name="origRespTxnSsn">需要进行退款交易的原交易流水号</param>
        /// <param name="origRespTxnTime">退款交易原交易应答时间,yyyyMMddHHmmss原退款交易应答报文中的应答时间</param>
        /// <param name="txnAmt">退款金额，单位为分</param>
        /// <param name="areaId"></param>
        /// <param name="privateKeyFileName"></param>
        /// <param name="privateKeyPsw"></param>
        /// <param name="publicKeyFileName"></param>
        /// <returns></returns>
        [OperationContract]
        HZBankRefundResponse Refund(string aesWay, string merId, string txnOrderId, string txnOrderTime,
            string origTxnOrderId, string origRespTxnSsn, string origRespTxnTime, string txnAmt, string areaId,
            string certFilePsw, string privateKeyFileName, string privateKeyPsw, string publicKeyFileName);

        /// <summary>
        /// 查询
        /// </summary>
        /// <param name="request"></param>
        /// <returns></returns>
        [OperationContract(Name = "QueryByModel")]
        HZBankTradeQueryResponse Query(HZBankTradeQueryRequest request, string areaId, string privateKeyFileName,
            string privateKeyPsw, string publicKeyFileName);


        /// <summary>
        /// Unlike the other flat operations, this one takes txnOrderTime as a DateTime rather than
        /// a YYYYMMDDhhmmss string. Like the model Query, it has no certFilePsw parameter.
        /// </summary>
        [OperationContract]
        HZBankTradeQueryResponse Query(string merId, string txnOrderId, System.DateTime txnOrderTime,
            string origTxnOrderId, string areaId, string privateKeyFileName, string privateKeyPsw,
            string publicKeyFileName);

    }
}
