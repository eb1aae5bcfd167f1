/*
 * Declares the WCF contract for the AllinPay channel: C2B and B2C payment, refund and query. Each
 * operation has two overloads, one taking a request model and one taking the same fields as
 * separate parameters. Both forms take the merchant private RSA key and the payment system's
 * public key last. Because the overloads share a method name, the model form gets its own
 * operation name.
 */
using System.ServiceModel;
using System.Xml.Serialization;
using tordenia.Util;
using tordenia.Util.AllinPay;

namespace tordenia.UmsService.AllinPay
{
	/// <summary>
	/// Each request and response type is registered twice, through XmlInclude for XmlSerializer and
	/// ServiceKnownType for the data-contract serializer. This lets the types resolve under
	/// whichever serializer the endpoint uses.
	/// </summary>
	[XmlInclude(typeof(AllinPayQueryRequest))]
	[XmlInclude(typeof(AllinPayQueryResponse))]
	[ServiceKnownType(typeof(AllinPayQueryRequest))]
	[ServiceKnownType(typeof(AllinPayQueryResponse))]
	[XmlInclude(typeof(AllinPayUnitorderPayRequest))]
	[XmlInclude(typeof(AllinPayUnitorderPayResponse))]
	[ServiceKnownType(typeof(AllinPayUnitorderPayRequest))]
	[ServiceKnownType(typeof(AllinPayUnitorderPayResponse))]
	[XmlInclude(typeof(AllinPayScanqrpayRequest))]
	[XmlInclude(typeof(AllinPayScanqrpayResponse))]
	[ServiceKnownType(typeof(AllinPayScanqrpayRequest))]
	[ServiceKnownType(typeof(AllinPayScanqrpayResponse))]
	[XmlInclude(typeof(AllinPayRefundRequest))]
	[XmlInclude(typeof(AllinPayRefundResponse))]
	[ServiceKnownType(typeof(AllinPayRefundRequest))]
	[ServiceKnownType(typeof(AllinPayRefundResponse))]
	[ServiceContract]
	public interface AllinPayService
	{
		#region C2B

		/// <summary>
		/// WCF needs unique operation names within a contract. The ByModel name keeps this overload
		/// apart from the flat form, which keeps the plain method name.
		/// </summary>
		[OperationContract(Name = "AllinPayC2BByModel")]
		AllinPayUnitorderPayResponse AllinPayC2B(AllinPayUnitorderPayRequest request, string privateRsaKey, string paySysPublicKey);

		/// <summary>
		/// The amount travels as the long trxamt, so callers pass an integer rather than a decimal.
		/// </summary>
		[OperationContract]
		AllinPayUnitorderPayResponse AllinPayC2B(string cusid, string appid, long trxamt, string reqsn, string paytype, string body, string notifyUrl, string privateRsaKey, string paySysPublicKey);

		#endregion

		#region B2C

		[OperationContract(Name = "AllinPayB2CByModel")]
		AllinPayScanqrpayResponse AllinPayB2C(AllinPayScanqrpayRequest request, string privateRsaKey, string paySysPublicKey);

		[OperationContract]
		AllinPayScanqrpayResponse AllinPayB2C(string cusid, string appid, long trxamt, string reqsn, string body, string notifyUrl, string authcode, Terminfo terminfo, string privateRsaKey, string paySysPublicKey);

		#endregion

		[OperationContract(Name = "RefundByModel")]
		AllinPayRefundResponse Refund(AllinPayRefundRequest request, string privateRsaKey, string paySysPublicKey);

		[OperationContract]
		AllinPayRefundResponse Refund(string cusid, string appid, long trxamt, string reqsn, string oldtrxid, string privateRsaKey, string paySysPublicKey);

		[OperationContract(Name = "QueryByModel")]
		AllinPayQueryResponse Query(AllinPayQueryRequest request, string privateRsaKey, string paySysPublicKey);

		[OperationContract]
		AllinPayQueryResponse Query(string cusid, string appid, string reqsn, string trxid, string privateRsaKey, string paySysPublicKey);
	}
}
