namespace ALROREN.Center.WSProxy {
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ServiceModel.ServiceContractAttribute(ConfigurationName="EllaZaParkWebService.ParkService")]
    public interface EllaZaParkWebService {
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/ParkService/AddVisitorOrder", ReplyAction="http://tempuri.org/ParkService/AddVisitorOrderResponse")]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(ALROREN.Center.WSModel.VisitorOrderModel))]
        ALROREN.Center.WSModel.ResResult AddVisitorOrder(ALROREN.Center.WSModel.VisitorOrderModel visitorOrder);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/ParkService/UpdateBerthMap", ReplyAction="http://tempuri.org/ParkService/UpdateBerthMapResponse")]
        ALROREN.Center.WSModel.ResResult UpdateBerthMap(int areaId, string mapNo, string mapName, byte[] imgData);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/ParkService/UploadParkLotInfo", ReplyAction="http://tempuri.org/ParkService/UploadParkLotInfoResponse")]
        ALROREN.Center.WSModel.ResResult UploadParkLotInfo(ALROREN.Center.WSModel.ParkLotModel parkLot);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/ParkService/UploadOutdoorDetectionDev", ReplyAction="http://tempuri.org/ParkService/UploadOutdoorDetectionDevResponse")]
        ALROREN.Center.WSModel.ResResult UploadOutdoorDetectionDev(ALROREN.Center.WSModel.OutdoorDetectionDevModel dev);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/ParkService/UploadInData", ReplyAction="http://tempuri.org/ParkService/UploadInDataResponse")]
        ALROREN.Center.WSModel.ResResult UploadInData(int areaId, int cardInId, string cardNo, string licensePlate, System.DateTime inDate, string bookingNo);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/ParkService/UploadInData2", ReplyAction="http://tempuri.org/ParkService/UploadInData2Response")]
        ALROREN.Center.WSModel.ResResult UploadInData2(int areaId, int cardInId, string cardNo, string licensePlate, System.DateTime inDate, string bookingNo, int userId, string plateColor, int freeTime);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/ParkService/UploadInData3", ReplyAction="http://tempuri.org/ParkService/UploadInData3Response")]
        ALROREN.Center.WSModel.ResResult UploadInData3(int areaId, int cardInId, string cardNo, string licensePlate, System.DateTime inDate, string bookingNo, int userId, int sourceType, string username, string mobile, string gatename);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/ParkService/UploadInData4", ReplyAction="http://tempuri.org/ParkService/UploadInData4Response")]
        ALROREN.Center.WSModel.ResResult UploadInData4(int areaId, int cardInId, string cardNo, string licensePlate, System.DateTime inDate, string bookingNo, int userId, int sourceType, string username, string mobile, string gatename, string userNo, string gateNo, string openMode, string openModeName, string plateColor, int freeTime);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/ParkService/UploadAbnormalOutData", ReplyAction="http://tempuri.org/ParkService/UploadAbnormalOutDataResponse")]
        ALROREN.Center.WSModel.ResResult UploadAbnormalOutData(int areaId, int deviceID, string deviceName, string licensePlate, string imgUrl, int openId, System.DateTime outDate);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/ParkService/UploadOutData", ReplyAction="http://tempuri.org/ParkService/UploadOutDataResponse")]
        ALROREN.Center.WSModel.ResResult UploadOutData(int areaId, int cardInId, System.DateTime outDate);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/ParkService/UploadOutData2", ReplyAction="http://tempuri.org/ParkService/UploadOutData2Response")]
        ALROREN.Center.WSModel.ResResult UploadOutData2(ALROREN.Center.WSModel.OutInfo outInfo);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/ParkService/UploadParkInEvent", ReplyAction="http://tempuri.org/ParkService/UploadParkInEventResponse")]
        ALROREN.Center.WSModel.ResResult UploadParkInEvent(ALROREN.Center.WSModel.ParkInEventModel parkInEvent);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/ParkService/UploadParkOutEvent", ReplyAction="http://tempuri.org/ParkService/UploadParkOutEventResponse")]
        ALROREN.Center.WSModel.ResResult UploadParkOutEvent(ALROREN.Center.WSModel.ParkOutEventModel parkOutEvent);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/ParkService/SubmitParkChargeInfo", ReplyAction="http://tempuri.org/ParkService/SubmitParkChargeInfoResponse")]
        ALROREN.Center.WSModel.ResResult SubmitParkChargeInfo(int areaId, ALROREN.Center.WSModel.PayType payType, string orderNo, double aeceivable, double amount, string sign, string inTime, System.DateTime chargeStartTime, System.DateTime chargeEndTime, string tradeNo, System.Nullable<System.DateTime> tradeTime);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/ParkService/CancelOrder", ReplyAction="http://tempuri.org/ParkService/CancelOrderResponse")]
        ALROREN.Center.WSModel.ResResult CancelOrder(int areaId, string orderNo, string sign, string inTime);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/ParkService/GetUnifiedReceivablesQrcode", ReplyAction="http://tempuri.org/ParkService/GetUnifiedReceivablesQrcodeResponse")]
        ALROREN.Center.WSModel.ResResult GetUnifiedReceivablesQrcode(ALROREN.Center.WSModel.OrderModel order);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/ParkService/WxMicroPay", ReplyAction="http://tempuri.org/ParkService/WxMicroPayResponse")]
        ALROREN.Center.WSModel.ResResult WxMicroPay(ALROREN.Center.WSModel.OrderModel order, string paymentCode);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/ParkService/AlipayMicroPay", ReplyAction="http://tempuri.org/ParkService/AlipayMicroPayResponse")]
        ALROREN.Center.WSModel.ResResult AlipayMicroPay(ALROREN.Center.WSModel.OrderModel order, string paymentCode);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/ParkService/AllinPayMicroPay", ReplyAction="http://tempuri.org/ParkService/AllinPayMicroPayResponse")]
        ALROREN.Center.WSModel.ResResult AllinPayMicroPay(ALROREN.Center.WSModel.OrderModel order, string paymentCode);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/ParkService/GetParkPayQrcode", ReplyAction="http://tempuri.org/ParkService/GetParkPayQrcodeResponse")]
        ALROREN.Center.WSModel.ResResult GetParkPayQrcode(int areaId);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/ParkService/UnifiedPayNoPsw", ReplyAction="http://tempuri.org/ParkService/UnifiedPayNoPswResponse")]
        ALROREN.Center.WSModel.ResResult UnifiedPayNoPsw(ALROREN.Center.WSModel.OrderModel order);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/ParkService/UnifiedPayNoPswRefund", ReplyAction="http://tempuri.org/ParkService/UnifiedPayNoPswRefundResponse")]
        ALROREN.Center.WSModel.ResResult UnifiedPayNoPswRefund(int areaId, string orderNo);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/ParkService/NoticeUnlockCar", ReplyAction="http://tempuri.org/ParkService/NoticeUnlockCarResponse")]
        ALROREN.Center.WSModel.ResResult NoticeUnlockCar(int areaId, string licensePlate);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/ParkService/HeartBeat", ReplyAction="http://tempuri.org/ParkService/HeartBeatResponse")]
        ALROREN.Center.WSModel.ResResult HeartBeat(int areaId);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/ParkService/HeartBeat2", ReplyAction="http://tempuri.org/ParkService/HeartBeat2Response")]
        ALROREN.Center.WSModel.ResResult HeartBeat2(ALROREN.Center.WSModel.CatHealthCheckReqPackage reqPackage);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/ParkService/UpdateShakeDevice", ReplyAction="http://tempuri.org/ParkService/UpdateShakeDeviceResponse")]
        ALROREN.Center.WSModel.ResResult UpdateShakeDevice(int areaId, ALROREN.Center.WSModel.ShakeDeviceModel[] deviceList);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/ParkService/UploadMonthlyCardOnlinePay", ReplyAction="http://tempuri.org/ParkService/UploadMonthlyCardOnlinePayResponse")]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(ALROREN.Center.WSModel.MonthlyCardOnlinePayModel))]
        ALROREN.Center.WSModel.ResResult UploadMonthlyCardOnlinePay(int areaId, System.Collections.Generic.List<ALROREN.Center.WSModel.MonthlyCardOnlinePayModel> monthlyCardOnlinePayModels);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/ParkService/GetDynamicInQrcode", ReplyAction="http://tempuri.org/ParkService/GetDynamicInQrcodeResponse")]
        ALROREN.Center.WSModel.ResResult GetDynamicInQrcode(int areaId, int deviceId);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/ParkService/GetDynamicOutQrcode", ReplyAction="http://tempuri.org/ParkService/GetDynamicOutQrcodeResponse")]
        ALROREN.Center.WSModel.ResResult GetDynamicOutQrcode(int areaId, int deviceId);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/ParkService/GetSelfFindCarQrcode", ReplyAction="http://tempuri.org/ParkService/GetSelfFindCarQrcodeResponse")]
        ALROREN.Center.WSModel.ResResult GetSelfFindCarQrcode(int areaId, int deviceId);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/ParkService/GetBusinessFixedQrcode", ReplyAction="http://tempuri.org/ParkService/GetBusinessFixedQrcodeResponse")]
        ALROREN.Center.WSModel.ResResult GetBusinessFixedQrcode(int areaId, string businessId, int tollDevId, int discountId);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/ParkService/UploadInParkLocation", ReplyAction="http://tempuri.org/ParkService/UploadInParkLocationResponse")]
        ALROREN.Center.WSModel.ResResult UploadInParkLocation(int areaId, string licensePlate, string parkLotNo, string parkLotName, System.DateTime inDate);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/ParkService/UploadOutParkLocation", ReplyAction="http://tempuri.org/ParkService/UploadOutParkLocationResponse")]
        ALROREN.Center.WSModel.ResResult UploadOutParkLocation(int areaId, string licensePlate, string parkLotNo, string parkLotName, System.DateTime outDate);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/ParkService/SendSms", ReplyAction="http://tempuri.org/ParkService/SendSmsResponse")]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(ALROREN.Center.WSModel.SmsObserveTotalModel))]
        ALROREN.Center.WSModel.ResResult SendSms(int areaId, string areaName, string mobile, int smsType);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/ParkService/OpenEInvoice", ReplyAction="http://tempuri.org/ParkService/OpenEInvoiceResponse")]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(ALROREN.Center.WSModel.EInvoiceModel))]
        ALROREN.Center.WSModel.ResResult OpenEInvoice(ALROREN.Center.WSModel.EInvoiceModel einvoice);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/ParkService/RequestIntercom", ReplyAction="http://tempuri.org/ParkService/RequestIntercomResponse")]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(ALROREN.Center.WSModel.IntercomRequestModel))]
        ALROREN.Center.WSModel.ResResult RequestIntercom(int areaId, string controllerNo);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/ParkService/PaymentRecordUpload", ReplyAction="http://tempuri.org/ParkService/PaymentRecordUploadResponse")]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(ALROREN.Center.WSModel.IntercomRequestModel))]
        ALROREN.Center.WSModel.ResResult PaymentRecordUpload(int areaId, System.Collections.Generic.List<ALROREN.Center.WSModel.OrderModel> orders);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/ParkService/DodgingRecordUpload", ReplyAction="http://tempuri.org/ParkService/DodgingRecordUploadResponse")]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(ALROREN.Center.WSModel.DodgingTollModel))]
        ALROREN.Center.WSModel.ResResult DodgingRecordUpload(int areaId, System.Collections.Generic.List<ALROREN.Center.WSModel.DodgingTollModel> orders);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/ParkService/DodgingPayRecordUpload", ReplyAction="http://tempuri.org/ParkService/DodgingPayRecordUploadResponse")]
        ALROREN.Center.WSModel.ResResult DodgingPayRecordUpload(int areaId, System.Collections.Generic.List<ALROREN.Center.WSModel.OrderModel> payRecords);
    }
}
