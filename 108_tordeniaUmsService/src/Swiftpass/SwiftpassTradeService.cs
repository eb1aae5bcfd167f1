/*
 * Declares C2B payment and refund, each as a request-model operation and as a ByAllParams
 * operation with explicit parameters.
 */
using System.ServiceModel;
using tordenia.Util;

namespace tordenia.UmsService.Swiftpass
{
	/// <summary>
	/// 威富通支付服务接口定义
	/// </summary>
	[ServiceContract]
	public interface SwiftpassTradeService
	{
		[OperationContract]
		SwiftpassC2BPayResponse C2BPay(SwiftpassC2BPayRequest request);
		/// <summary>
		/// Amounts are ints here, and the certificate ID, private key and platform public key come
		/// before the order fields.
		/// </summary>
		[OperationContract(Name = "C2BPayByAllParams")]
		SwiftpassC2BPayResponse C2BPay(string merCertId, string privateKey, string platPublicKey, string orderNo, int amount, System.DateTime orderTime, System.DateTime orderTimeoutDate, string body, string attach, string notifyUrl);
		[OperationContract]
		SwiftpassRefundResponse Refund(SwiftpassRefundRequest request);
		[OperationContract(Name = "RefundByAllParams")]
		SwiftpassRefundResponse Refund(string merCertId, string privateKey, string platPublicKey, string orderNo, string refundSeq, int payAmount, int refundAmount);
	}
}
