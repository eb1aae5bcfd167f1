/*
 * Declares the WCF contract for SandPay: C2B QR code, B2C pay, refund and query. Each pairs a
 * model method with a flat method of a different name, so no operation names need setting. Amounts
 * in the flat forms are doubles.
 */
using System.ServiceModel;
using tordenia.Util;

namespace tordenia.UmsService.SandPay
{
	[ServiceContract]
	public interface SandPayService
	{
		#region http协议提交

		/// <summary>
		/// Model methods take publicKey then privateKey, while flat methods take privateKey then
		/// pubSysKey. The key order is therefore reversed between the two forms.
		/// </summary>
		[OperationContract]
		SandPayResponse GetQrcode(SandPayRequest request, string publicKey, string privateKey);
		[OperationContract]
		SandPayResponse C2BPay(string appId, string storeNo, string notifyUrl, string txnOrderId, string txnOrderTime, string txnExpireTime, string txnOrderBody, double txnAmt, string areaId, string privateKey, string pubSysKey);
		[OperationContract]
		SandPayResponse B2CPay(SandPayRequest request, string publicKey, string privateKey);
		[OperationContract]
		SandPayResponse SandB2CPay(string appId, string storeNo, string payMerTranNo, double amount, string tranContent, string scanCodeText, string notifyUrl, string privateKey, string pubSysKey);
		[OperationContract]
		SandPayResponse Refund(SandPayRequest request, string publicKey, string privateKey);
		[OperationContract]
		SandPayResponse SandRefund(string appId, string storeNo, string txnOrderId, string origTxnOrderId, string origRespTxnTime, double txnAmt, string privateKey, string pubSysKey);
		[OperationContract]
		SandPayResponse SandQuery(string appId, string storeNo, string orderNo, string time, string privateKey, string pubSysKey);
		[OperationContract]
		SandPayResponse Query(SandPayRequest request, string publicKey, string privateKey);

		#endregion
	}
}
