/*
 * Declares the WCF contract for Pos C2B: signing data, getting a payment QR code, refund and
 * query, with every operation taking the key. Apart from Sign, each operation pairs a model
 * overload with a flat one. The flat form takes msgSrc, mid, tid, the bill number and the bill
 * date.
 */
using System.ServiceModel;
using System;
using tordenia.Util;
using tordenia.Util.PosC2B;
using Newtonsoft.Json;

namespace tordenia.UmsService.PosC2B
{
	[ServiceKnownType(typeof(PosC2BRefundRequest))]
	[ServiceKnownType(typeof(PosC2BQueryResponse))]
	[ServiceKnownType(typeof(PosC2BGetQrcodeRequest))]
	[ServiceKnownType(typeof(PosC2BQueryRequest))]
	[ServiceKnownType(typeof(PosC2BGetQrcodeResponse))]
	[ServiceKnownType(typeof(PosC2BRefundResponse))]
	[ServiceContract]
	public interface PosC2BTradeService
	{
		[OperationContract]
		PosC2BResponse Sign(string key, string data, string signType);
		/// <summary>
		/// The model form of GetQrcode is published under the operation name PayByModel, not
		/// GetQrcodeByModel, so clients must call it by that name.
		/// </summary>
		[OperationContract(Name = "PayByModel")]
		PosC2BResponse GetQrcode(string key, PosC2BRequest request);
		[OperationContract]
		PosC2BResponse GetQrcode(string msgSrc, string key, string mid, string tid, string billNo, DateTime billDate, int totalAmount, string billDesc, string notifyUrl, string returnUrl);
		[OperationContract(Name = "RefundByModel")]
		PosC2BResponse Refund(string key, PosC2BRequest request);
		[OperationContract]
		PosC2BResponse Refund(string msgSrc, string key, string mid, string tid, string billNo, DateTime billDate, int refundAmount, string refundDesc);
		[OperationContract(Name = "QueryByModel")]
		PosC2BResponse Query(string key, PosC2BRequest request);
		[OperationContract]
		PosC2BResponse Query(string msgSrc, string key, string mid, string tid, string billNo, DateTime billDate);
	}
}
