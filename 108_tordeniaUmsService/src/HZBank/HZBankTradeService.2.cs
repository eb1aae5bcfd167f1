/*
 * Declares the WCF contract for HZBank: QR code payment, refund and trade query. Each operation
 * has a model overload named …ByModel and a flat-parameter overload. Every operation takes an area
 * ID, the private-key file, its password and the public-key file. Both QR code forms and the flat
 * refund also need a certificate file password.
 */
using System.ServiceModel;
using System.Xml.Serialization;
using tordenia.Util;
using tordenia.Util.HZBank;

namespace tordenia.UmsService.HZBank
{
	/// <summary>
	/// Every request and response type is registered through both ServiceKnownType and XmlInclude,
	/// so either serializer can carry it.
	/// </summary>
	[ServiceContract]
	[ServiceKnownType(typeof(HZBankTradeQueryRequest))]
	[XmlInclude(typeof(HZBankTradeQueryResponse))]
	[ServiceKnownType(typeof(HZBankPayRequest))]
	[ServiceKnownType(typeof(HZBankPayResponse))]
	[ServiceKnownType(typeof(HZBankRefundRequest))]
	[ServiceKnownType(typeof(HZBankRefundResponse))]
	[ServiceKnownType(typeof(HZBankTradeQueryResponse))]
	[XmlInclude(typeof(HZBankPayRequest))]
	[XmlInclude(typeof(HZBankPayResponse))]
	[XmlInclude(typeof(HZBankRefundRequest))]
	[XmlInclude(typeof(HZBankRefundResponse))]
	[XmlInclude(typeof(HZBankTradeQueryRequest))]
	public interface HZBankTradeService
	{
		[OperationContract(Name = "GetQrcodeByModel")]
		HZBankPayResponse GetQrcode(HZBankPayRequest request, string areaId, string privateKeyFileName, string privateKeyPsw, string publicKeyFileName, string certFilePsw);

		/// <summary>
		/// Parameter order differs from the model overload here, because certFilePsw comes before
		/// the key files. Positional callers must follow this order.
		/// </summary>
		[OperationContract]
		HZBankPayResponse GetQrcode(string merId, string backEndUrl, string txnOrderId, string txnOrderTime, string txnOrderBody, string txnAmt, string areaId, string certFilePsw, string privateKeyFileName, string privateKeyPsw, string publicKeyFileName);

		[OperationContract(Name = "RefundByModel")]
		HZBankRefundResponse Refund(HZBankRefundRequest request, string areaId, string privateKeyFileName, string privateKeyPsw, string publicKeyFileName);

		[OperationContract]
		HZBankRefundResponse Refund(string aesWay, string merId, string txnOrderId, string txnOrderTime, string origTxnOrderId, string origRespTxnSsn, string origRespTxnTime, string txnAmt, string areaId, string certFilePsw, string privateKeyFileName, string privateKeyPsw, string publicKeyFileName);

		[OperationContract(Name = "QueryByModel")]
		HZBankTradeQueryResponse Query(HZBankTradeQueryRequest request, string areaId, string privateKeyFileName, string privateKeyPsw, string publicKeyFileName);

		/// <summary>
		/// Here txnOrderTime is a DateTime, while GetQrcode and the flat Refund take it as a
		/// string.
		/// </summary>
		[OperationContract]
		HZBankTradeQueryResponse Query(string merId, string txnOrderId, System.DateTime txnOrderTime, string origTxnOrderId, string areaId, string privateKeyFileName, string privateKeyPsw, string publicKeyFileName);
	}
}
