/*
 * Declares the WCF contract for the Boc channel: C2B payment, pay-order query, trade-order query
 * and refund. Every operation takes the merchant certificate path, its password and its key. All
 * forms except the model form of BocC2BPay also take merCertId.
 */
using System.ServiceModel;

namespace tordenia.UmsService.Boc
{
	[ServiceContract]
	public interface BocTradeService
	{
		[OperationContract]
		BocC2BPayResponse BocC2BPay(string merCertPath, string merCertPassword, string merCertKey, BocC2BPayRequest request);
		/// <summary>
		/// It is named BocC2BPayByAllParams so its operation name does not clash with the model
		/// overload of BocC2BPay.
		/// </summary>
		[OperationContract(Name="BocC2BPayByAllParams")]
		BocC2BPayResponse BocC2BPay(string merCertId, string merCertPath, string merCertPassword, string merCertKey, string orderNo, decimal orderAmount, System.DateTime orderTime, string orderNote, string notifyUrl, System.DateTime orderTimeoutDate, string tradeType, string body, string subject);
		[OperationContract]
		BocPayQueryResponse QueryPayOrder(string merCertId, string merCertPath, string merCertPassword, string merCertKey, string orderNo);
		[OperationContract]
		BocTradeQueryResponse QueryTradeOrder(string merCertId, string merCertPath, string merCertPassword, string merCertKey, string orderNo);
		[OperationContract]
		BocRefundResponse Refund(string merCertId, string merCertPath, string merCertPassword, string merCertKey, string orderNo, string refundSeq, decimal refundAmount);
	}
}
