/*
 * Declares the WCF service through which callers, identified by an area id, upload entries, exits,
 * lots and detection devices, settle and refund payments, fetch QR codes and third-party platform
 * data, send heartbeats, and request SMS or intercom actions. Every exposed operation returns
 * ResResult. The ServiceKnownType list names the model types that may travel inside a ResResult so
 * the serializer can handle them.
 */
using System;
using System.ServiceModel;
using System.Collections.Generic;
using System.Runtime.Serialization.Json;
using tordenia.os.CATone.Car;
using tordenia.os.CATone.Shake;
using tordenia.os.CATone.Sms;
using tordenia.os.CATone.Token;
using tordenia.os.CATone.User;
using tordenia.os.CATone.Order;
using tordenia.os.Common;
using tordenia.os.Park.Area;
using tordenia.os.Util;
using tordenia.os.WSProxy;
using tordenia.os.Park;
using System.Web;
using tordenia.os.Pub;
using tordenia.os.CATone.DetectionDev;
using tordenia.os.Park.BerthStatus;
using tordenia.os.CATone.Server;
using System.ServiceModel.Web;
using tordenia.os.Park.Invoice;
using OrderModel = tordenia.os.Park.Order.OrderModel;
using SimpleOrderModel = tordenia.os.Park.Order.SimpleOrderModel;
using tordenia.os.CATone.Card;
using tordenia.os.CATone.Coupon;
using tordenia.os.CATone.VisitorOrder;
using tordenia.os.CATone.IntercomRecord;
using tordenia.os.CATone.DodgingToll;
using tordenia.os.Pub.ThirdPlatform;

namespace tordenia.os.CATone
{
    [ServiceContract]
    [ServiceKnownType(typeof(SmsObserveTotalModel))]
    [ServiceKnownType(typeof(OrderModel))]
    [ServiceKnownType(typeof(SimpleOrderModel))]
    [ServiceKnownType(typeof(ParkLocationModel))]
    [ServiceKnownType(typeof(EInvoiceModel))]
    [ServiceKnownType(typeof(TokenModel))]
    [ServiceKnownType(typeof(VisitorOrderModel))]
    [ServiceKnownType(typeof(ThirdPlatformModel))]
    [ServiceKnownType(typeof(IntercomRequestModel))]
    [ServiceKnownType(typeof(ForwardResultModel))]
    [ServiceKnownType(typeof(MonthlyCardOnlinePayModel))]
    public interface ParkService
    {
        /// <summary>
        /// GetDiscountRuleDesc, GetParkChargeInfo and GetUnitPrice carry no OperationContract, so
        /// WCF does not publish them, and they can only be called on an implementation directly.
        /// </summary>
        string GetDiscountRuleDesc(int parkId, string type);
        string GetParkChargeInfo(int parkId);
        int GetUnitPrice(int parkId);
        [OperationContract]
        ResResult UpdateBerthMap(int areaId, string mapNo, string mapName, byte[] imgData);
        [OperationContract]
        ResResult UploadParkLotInfo(ParkLotModel parkLot);
        [OperationContract]
        ResResult UploadOutdoorDetectionDev(OutdoorDetectionDevModel dev);
        /// <summary>
        /// The UploadInData variants share their first six parameters, and later ones add user,
        /// source, gate and open-mode details. Only UploadInData2 gives plateColor and freeTime
        /// defaults, an empty string and 0.
        /// </summary>
        [OperationContract]
        ResResult UploadInData(int areaId, int cardInId, string cardNo, string licensePlate, DateTime inDate, string bookingNo);
        [OperationContract]
        ResResult UploadInData2(int areaId, int cardInId, string cardNo, string licensePlate, DateTime inDate, string bookingNo, int userId, string plateColor = "", int freeTime = 0);
        [OperationContract]
        ResResult UploadInData3(int areaId, int cardInId, string cardNo, string licensePlate, DateTime inDate, string bookingNo, int userId, int sourceType, string username, string mobile, string gatename);
        [OperationContract]
        ResResult UploadInData4(int areaId, int cardInId, string cardNo, string licensePlate, DateTime inDate, string bookingNo, int userId, int sourceType, string username, string mobile, string gatename, string userNo, string gateNo, string openMode, string openModeName, string plateColor, int freeTime);
        /// <summary>
        /// UploadOutData takes only the area, the entry id and the exit time, while UploadOutData2
        /// carries the whole exit as one OutInfo.
        /// </summary>
        [OperationContract]
        ResResult UploadOutData(int areaId, int cardInId, DateTime outDate);
        [OperationContract]
        ResResult UploadOutData2(OutInfo outInfo);
        [OperationContract]
        ResResult UploadParkInEvent(ParkInEventModel parkInEvent);
        [OperationContract]
        ResResult UploadParkOutEvent(ParkOutEventModel parkOutEvent);
        /// <summary>
        /// tradeNo and tradeTime are optional, defaulting to an empty string and null. inTime is
        /// passed as a string, while the charge period uses DateTime.
        /// </summary>
        [OperationContract]
        ResResult SubmitParkChargeInfo(int areaId, PayType payType, string orderNo, double aeceivable, double amount, string sign, string inTime, DateTime chargeStartTime, DateTime chargeEndTime, string tradeNo = "", DateTime? tradeTime = null);
        [OperationContract]
        ResResult CancelOrder(int areaId, string orderNo, string sign, string inTime);
        /// <summary>
        /// The payment operations below take an OrderModel, which through the alias is
        /// tordenia.os.Park.Order.OrderModel and is listed as a known type.
        /// </summary>
        [OperationContract]
        ResResult GetUnifiedReceivablesQrcode(OrderModel order);
        [OperationContract]
        ResResult WxMicroPay(OrderModel order, string paymentCode);
        [OperationContract]
        ResResult AlipayMicroPay(OrderModel order, string paymentCode);
        [OperationContract]
        ResResult GetParkPayQrcode(int areaId);
        [OperationContract]
        ResResult UnifiedPayNoPsw(OrderModel order);
        /// <summary>
        /// The no-password refund identifies the order by area, plate and order number and passes
        /// the amount as a decimal, unlike the double amounts of SubmitParkChargeInfo.
        /// </summary>
        [OperationContract]
        ResResult UnifiedPayNoPswRefund(int areaId, string licensePlate, string orderNo, decimal amount);
        [OperationContract]
        ResResult NoticeUnlockCar(int areaId, string licensePlate);
        /// <summary>
        /// HeartBeat sends only the area id, while HeartBeat2 sends a CatHealthCheckReqPackage
        /// instead.
        /// </summary>
        [OperationContract]
        ResResult HeartBeat(int areaId);
        [OperationContract]
        ResResult HeartBeat2(CatHealthCheckReqPackage reqPackage);
        [OperationContract]
        ResResult UpdateShakeDevice(int areaId, List<ShakeDeviceModel> deviceList);
        /// <summary>
        /// The dynamic entry, exit and self-find-car QR codes are requested per area and device id.
        /// The business fixed code adds business, toll device and discount ids.
        /// </summary>
        [OperationContract]
        ResResult GetDynamicInQrcode(int areaId, int deviceId);
        [OperationContract]
        ResResult GetDynamicOutQrcode(int areaId, int deviceId);
        [OperationContract]
        ResResult GetSelfFindCarQrcode(int areaId, int deviceId);
        [OperationContract]
        ResResult GetBusinessFixedQrcode(int areaId, string businessId, int tollDevId, int discountId);
        /// <summary>
        /// Entry and exit locations take the same parameters apart from the final date.
        /// </summary>
        [OperationContract]
        ResResult UploadInParkLocation(int areaId, string licensePlate, string parkLotNo, string parkLotName, DateTime inDate);
        [OperationContract]
        ResResult UploadOutParkLocation(int areaId, string licensePlate, string parkLotNo, string parkLotName, DateTime outDate);
        [OperationContract]
        ResResult OpenEInvoice(EInvoiceModel einvoice);
        [OperationContract]
        ResResult SendSms(int areaId, string areaName, string mobile, int smsType);
        [OperationContract]
        ResResult RequestIntercom(int areaId, string controllerNo);
        [OperationContract]
        ResResult GetThirdPlatform(int areaId);
        [OperationContract]
        ResResult GetThirdToken(int areaId);
        /// <summary>
        /// Forward takes a ForwardParameterModel, and ForwardResultModel is among the known types a
        /// ResResult may carry.
        /// </summary>
        [OperationContract]
        ResResult Forward(int areaId, ForwardParameterModel forwardParameter);
        [OperationContract]
        ResResult Push(int areaId, PushData pushData);
        /// <summary>
        /// The batch uploads below each take an area id and a list, so one call can submit many
        /// payment, dodging, monthly-card or dodging-payment records.
        /// </summary>
        [OperationContract]
        ResResult PaymentRecordUpload(int areaId, List<OrderModel> orders);
        [OperationContract]
        ResResult DodgingRecordUpload(int areaId, List<DodgingTollModel> orders);
        [OperationContract]
        ResResult UploadMonthlyCardOnlinePay(int areaId, List<MonthlyCardOnlinePayModel> monthlyCardOnlinePayModels);
        [OperationContract]
        ResResult DodgingPayRecordUpload(int areaId, List<OrderModel> payRecords);
        [OperationContract]
        ResResult AddVisitorOrder(VisitorOrderModel visitorOrder);
    }
}
