/*
 * Declares the WCF contract for Pos B2C: terminal activation, payment, reversal, void, refund and
 * query, each returning PosB2CResponse. Pay, Refund and Query pair a …ByModel overload with a flat
 * one that takes appId plus the merchant and terminal codes. Reversal and void exist only in flat
 * form, and activation only in model form.
 */
using System.ServiceModel;
using tordenia.Util;
using tordenia.Util.PosB2C;
using Newtonsoft.Json;

namespace tordenia.UmsService.PosB2C
{
	/// <summary>
	/// The concrete request and response types are registered as known types so the data-contract
	/// serializer accepts them in place of the declared types.
	/// </summary>
	[ServiceKnownType(typeof(PosB2CQueryRequest))]
	[ServiceKnownType(typeof(PosB2CPayRequest))]
	[ServiceKnownType(typeof(PosB2CVoidPaymentResponse))]
	[ServiceKnownType(typeof(PosB2CPayResponse))]
	[ServiceKnownType(typeof(PosB2CRefundRequest))]
	[ServiceKnownType(typeof(PosB2CRefundResponse))]
	[ServiceKnownType(typeof(PosB2CQueryResponse))]
	[ServiceContract]
	public interface PosB2CTradeService
	{
		[OperationContract]
		PosB2CResponse ActiveTerminal(PosB2CRequest request);
		[OperationContract(Name = "PayByModel")]
		PosB2CResponse Pay(PosB2CRequest request);
		/// <summary>
		/// transactionAmount is an int, so the amount is passed as an integer rather than a
		/// decimal.
		/// </summary>
		[OperationContract]
		PosB2CResponse Pay(string appId, string merchantCode, string terminalCode, string merchantOrderId, int transactionAmount, string payCode, string remark);
		[OperationContract]
		PosB2CResponse ReversePayment(string appId, string merchantCode, string terminalCode, string merchantOrderId, int transactionAmount);
		[OperationContract]
		PosB2CResponse VoidPayment(string appId, string merchantCode, string terminalCode, string originalOrderId);
		[OperationContract(Name = "RefundByModel")]
		PosB2CResponse Refund(PosB2CRequest request);
		[OperationContract]
		PosB2CResponse Refund(string appId, string merchantCode, string terminalCode, string merchantOrderId, string originalOrderId, string refundRequestId, int transactionAmount);
		[OperationContract(Name = "QueryByModel")]
		PosB2CResponse Query(PosB2CRequest request);
		[OperationContract]
		PosB2CResponse Query(string appId, string merchantCode, string terminalCode, string merchantOrderId, string originalOrderId);
	}
}
