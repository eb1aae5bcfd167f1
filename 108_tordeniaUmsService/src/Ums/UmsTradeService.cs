/*
 * Declares the WCF contract for Ums in three groups. The first is MOP password-free parking pay:
 * pre-query, pay, refund, park-in and park-out upload, and query. The second is online pay with
 * refund and query, and the third is Pos QR code pay, refund and query. Each operation pairs a
 * model overload, published under a …ByModel name, with a flat-parameter one. The MOP and online
 * groups use base request and response types, and the Pos group reuses the PosC2B types.
 */
using System;
using System.ServiceModel;
using System.Xml.Serialization;
using tordenia.Util;
using Newtonsoft.Json;

namespace tordenia.UmsService.Ums
{
	// The concrete NoPsw and Mop types are registered as known types, and the NoPsw ones also
	// through XmlInclude. This lets the serializers recognise them when they are passed in place
	// of declared types such as UmsNoPswPayRequestBase.
	[XmlInclude(typeof(UmsNoPswPayQueryRequest))]
	[XmlInclude(typeof(UmsNoPswPayQueryResponse))]
	[ServiceKnownType(typeof(UmsNoPswPayQueryRequest))]
	[ServiceKnownType(typeof(UmsNoPswPayQueryResponse))]
	[ServiceKnownType(typeof(MopC2BGetQrcodeResponse))]
	[ServiceKnownType(typeof(MopC2BGetQrcodeRequest))]
	[ServiceKnownType(typeof(MopC2BQueryResponse))]
	[XmlInclude(typeof(UmsNoPswPayRefundRequest))]
	[ServiceKnownType(typeof(UmsNoPswPayPreQueryResponse))]
	[ServiceKnownType(typeof(UmsNoPswPayRequest))]
	[ServiceKnownType(typeof(UmsNoPswPayResponse))]
	[ServiceKnownType(typeof(UmsNoPswPayParkInRequest))]
	[ServiceKnownType(typeof(UmsNoPswPayParkInResponse))]
	[ServiceKnownType(typeof(UmsNoPswPayParkOutRequest))]
	[ServiceKnownType(typeof(UmsNoPswPayParkOutResponse))]
	[ServiceKnownType(typeof(UmsNoPswPayCarQueryRequest))]
	[ServiceKnownType(typeof(UmsNoPswPayCarQueryResponse))]
	[ServiceKnownType(typeof(UmsNoPswPayRefundRequest))]
	[ServiceKnownType(typeof(UmsNoPswPayRefundResponse))]
	[ServiceKnownType(typeof(UmsNoPswPayPreQueryRequest))]
	[ServiceKnownType(typeof(MopC2BRefundRequest))]
	[ServiceKnownType(typeof(MopC2BRefundResponse))]
	[XmlInclude(typeof(UmsNoPswPayRefundResponse))]
	[ServiceKnownType(typeof(MopC2BQueryRequest))]
	[XmlInclude(typeof(UmsNoPswPayPreQueryRequest))]
	[XmlInclude(typeof(UmsNoPswPayPreQueryResponse))]
	[XmlInclude(typeof(UmsNoPswPayRequest))]
	[XmlInclude(typeof(UmsNoPswPayResponse))]
	[XmlInclude(typeof(UmsNoPswPayParkInRequest))]
	[XmlInclude(typeof(UmsNoPswPayParkInResponse))]
	[XmlInclude(typeof(UmsNoPswPayParkOutRequest))]
	[XmlInclude(typeof(UmsNoPswPayParkOutResponse))]
	[XmlInclude(typeof(UmsNoPswPayCarQueryRequest))]
	[XmlInclude(typeof(UmsNoPswPayCarQueryResponse))]
	[ServiceContract]
	public interface UmsTradeService
	{
		#region 速通付MOP

		// Every MOP operation takes the key first and is typed on UmsNoPswPayRequestBase and
		// UmsNoPswPayResponseBase.
		[OperationContract(Name = "NoPswPreQueryByModel")]
		UmsNoPswPayResponseBase NoPswPreQuery(string key, UmsNoPswPayRequestBase request);
		// Pre-query identifies the vehicle by merchant code, park code, park name and car number,
		// with no order number yet.
		[OperationContract]
		UmsNoPswPayResponseBase NoPswPreQuery(string key, string merCode, string parkCode, string parkName, string carNo);
		[OperationContract(Name = "NoPswPayByModel")]
		UmsNoPswPayResponseBase NoPswPay(string key, UmsNoPswPayRequestBase request);
		// The flat pay adds outTradeNo, the park-in and park-out times and a decimal amount to the
		// pre-query fields. The flat refund adds a refund reason on top of these.
		[OperationContract]
		UmsNoPswPayResponseBase NoPswPay(string key, string merCode, string parkCode, string parkName, string carNo, string outTradeNo, DateTime inTime, DateTime outTime, decimal amount);
		[OperationContract(Name = "NoPswRefundByModel")]
		UmsNoPswPayResponseBase NoPswRefund(string key, UmsNoPswPayRequestBase request);
		[OperationContract]
		UmsNoPswPayResponseBase NoPswRefund(string key, string merCode, string parkCode, string parkName, string carNo, string outTradeNo, DateTime inTime, DateTime outTime, decimal amount, string refundReason);
		[OperationContract(Name = "UploadParkInByModel")]
		UmsNoPswPayResponseBase UploadParkIn(string key, UmsNoPswPayRequestBase request);
		// Park-in and park-out uploads each carry refNo and a single time: inTime for entry and
		// outTime for exit.
		[OperationContract]
		UmsNoPswPayResponseBase UploadParkIn(string key, string merCode, string parkCode, string parkName, string refNo, string carNo, DateTime inTime);
		[OperationContract(Name = "UploadParkOutByModel")]
		UmsNoPswPayResponseBase UploadParkOut(string key, UmsNoPswPayRequestBase request);
		[OperationContract]
		UmsNoPswPayResponseBase UploadParkOut(string key, string merCode, string parkCode, string parkName, string refNo, string carNo, DateTime outTime);
		[OperationContract(Name = "NoPswQueryByModel")]
		UmsNoPswPayResponseBase NoPswQuery(string key, UmsNoPswPayRequestBase request);
		// The flat query looks up an order by merchant code, car number and outTradeNo only.
		[OperationContract]
		UmsNoPswPayResponseBase NoPswQuery(string key, string merCode, string carNo, string outTradeNo);

		#endregion

		#region 速通付线上

		// Online pay takes callBackUrl, bankCode and reserved01 in addition to the merchant code,
		// order number and decimal amount.
		[OperationContract(Name = "OnlinePayByModel")]
		UmsOnlinePayResponseBase OnlinePay(string key, UmsOnlinePayRequestBase request);
		[OperationContract]
		UmsOnlinePayResponseBase OnlinePay(string key, string merCode, string outTradeNo, decimal amount, string callBackUrl, string bankCode, string reserved01);
		[OperationContract(Name = "OnlineRefundByModel")]
		UmsOnlinePayResponseBase OnlineRefund(string key, UmsOnlinePayRequestBase request);
		// Online refund passes both the original amount and refundAmount, along with shoppingDate
		// and a refundNo.
		[OperationContract]
		UmsOnlinePayResponseBase OnlineRefund(string key, string merCode, string refundNo, string outTradeNo, DateTime shoppingDate, decimal amount, decimal refundAmount);
		// Unlike the other operations here, OnlineQuery takes no key; its flat form takes userId
		// and pwd instead.
		[OperationContract(Name = "OnlineQueryByModel")]
		UmsOnlinePayResponseBase OnlineQuery(UmsOnlinePayRequestBase request);
		[OperationContract]
		UmsOnlinePayResponseBase OnlineQuery(string merCode, string userId, string pwd, DateTime shoppingTime, string orderNo);

		#endregion

		#region 速通付二维码

		#region Pos二维码
		// These Pos QR operations take appid first, and in the flat forms it stands where
		// PosC2BTradeService takes msgSrc. Their types are written with the full
		// tordenia.UmsService.PosC2B namespace because that namespace has no using directive here.
		[OperationContract(Name = "GetQrcodeByModel")]
		tordenia.UmsService.PosC2B.PosC2BResponse GetQrcode(string appid, string key, tordenia.UmsService.PosC2B.PosC2BRequest request);
		[OperationContract]
		tordenia.UmsService.PosC2B.PosC2BResponse GetQrcode(string appid, string key, string mid, string tid, string billNo, DateTime billDate, int totalAmount, string billDesc, string notifyUrl, string returnUrl);
		[OperationContract(Name = "RefundByModel")]
		tordenia.UmsService.PosC2B.PosC2BResponse Refund(string appid, string key, tordenia.UmsService.PosC2B.PosC2BRequest request);
		// refundAmount and totalAmount are ints, as in PosC2BTradeService.
		[OperationContract]
		tordenia.UmsService.PosC2B.PosC2BResponse Refund(string appid, string key, string mid, string tid, string billNo, DateTime billDate, int refundAmount, string refundDesc);
		[OperationContract(Name = "QueryByModel")]
		tordenia.UmsService.PosC2B.PosC2BResponse Query(string appid, string key, tordenia.UmsService.PosC2B.PosC2BRequest request);
		[OperationContract]
		tordenia.UmsService.PosC2B.PosC2BResponse Query(string appid, string key, string mid, string tid, string billNo, DateTime billDate);
		#endregion

		#endregion
	}
}
