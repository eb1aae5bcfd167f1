namespace ALROREN.Center.WSProxy {
    using System;
    using System.Collections.Generic;

    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    public class CAToneParkWebServiceClient : System.ServiceModel.ClientBase<CAToneParkWebService>, CAToneParkWebService {
        
        public CAToneParkWebServiceClient() {
        }
        
        public CAToneParkWebServiceClient(string endpointConfigurationName) : 
                base(endpointConfigurationName) {
        }
        
        public CAToneParkWebServiceClient(string endpointConfigurationName, string remoteAddress) : 
                base(endpointConfigurationName, remoteAddress) {
        }
        
        public CAToneParkWebServiceClient(string endpointConfigurationName, System.ServiceModel.EndpointAddress remoteAddress) : 
                base(endpointConfigurationName, remoteAddress) {
        }
        
        public CAToneParkWebServiceClient(System.ServiceModel.Channels.Binding binding, System.ServiceModel.EndpointAddress remoteAddress) : 
                base(binding, remoteAddress) {
        }
        
        public ALROREN.Center.WSModel.ResResult AddVisitorOrder(ALROREN.Center.WSModel.VisitorOrderModel visitorOrder) {
            return base.Channel.AddVisitorOrder(visitorOrder);
        }
        
        public ALROREN.Center.WSModel.ResResult UpdateBerthMap(int areaId, string mapNo, string mapName, byte[] imgData) {
            return base.Channel.UpdateBerthMap(areaId, mapNo, mapName, imgData);
        }
        
        public ALROREN.Center.WSModel.ResResult UploadParkLotInfo(ALROREN.Center.WSModel.ParkLotModel parkLot) {
            return base.Channel.UploadParkLotInfo(parkLot);
        }

        public ALROREN.Center.WSModel.ResResult UploadOutdoorDetectionDev(ALROREN.Center.WSModel.OutdoorDetectionDevModel dev)
        {
            return base.Channel.UploadOutdoorDetectionDev(dev);
        }

        public ALROREN.Center.WSModel.ResResult UploadInData(int areaId, int cardInId, string cardNo, string licensePlate, System.DateTime inDate, string bookingNo) {
            return base.Channel.UploadInData(areaId, cardInId, cardNo, licensePlate, inDate, bookingNo);
        }
        
        public ALROREN.Center.WSModel.ResResult UploadInData2(int areaId, int cardInId, string cardNo, string licensePlate, System.DateTime inDate, string bookingNo, int userId, string plateColor, int freeTime) {
            return base.Channel.UploadInData2(areaId, cardInId, cardNo, licensePlate, inDate, bookingNo, userId, plateColor, freeTime);
        }
        
        public ALROREN.Center.WSModel.ResResult UploadInData3(int areaId, int cardInId, string cardNo, string licensePlate, System.DateTime inDate, string bookingNo, int userId, int sourceType, string username, string mobile, string gatename) {
            return base.Channel.UploadInData3(areaId, cardInId, cardNo, licensePlate, inDate, bookingNo, userId, sourceType, username, mobile, gatename);
        }

        public ALROREN.Center.WSModel.ResResult UploadInData4(int areaId, int cardInId, string cardNo, string licensePlate, System.DateTime inDate, string bookingNo, int userId, int sourceType, string username, string mobile, string gatename,string userNo, string gateNo, string openMode, string openModeName , string plateColor,int freeTime)
        {
            return base.Channel.UploadInData4(areaId, cardInId, cardNo, licensePlate, inDate, bookingNo, userId, sourceType, username, mobile, gatename, userNo, gateNo, openMode, openModeName, plateColor, freeTime);
        }
        
        public ALROREN.Center.WSModel.ResResult UploadAbnormalOutData(int areaId, int deviceID, string deviceName, string licensePlate, string imgUrl, int openId, System.DateTime outDate) {
            return base.Channel.UploadAbnormalOutData(areaId, deviceID, deviceName, licensePlate, imgUrl, openId, outDate);
        }
        
        public ALROREN.Center.WSModel.ResResult UploadOutData(int areaId, int cardInId, System.DateTime outDate) {
            return base.Channel.UploadOutData(areaId, cardInId, outDate);
        }

        public ALROREN.Center.WSModel.ResResult UploadOutData2(ALROREN.Center.WSModel.OutInfo outInfo)
        {
            return base.Channel.UploadOutData2(outInfo);
        }
        
        public ALROREN.Center.WSModel.ResResult UploadParkInEvent(ALROREN.Center.WSModel.ParkInEventModel parkInEvent) {
            return base.Channel.UploadParkInEvent(parkInEvent);
        }
        
        public ALROREN.Center.WSModel.ResResult UploadParkOutEvent(ALROREN.Center.WSModel.ParkOutEventModel parkOutEvent) {
            return base.Channel.UploadParkOutEvent(parkOutEvent);
        }
        
        public ALROREN.Center.WSModel.ResResult SubmitParkChargeInfo(int areaId, ALROREN.Center.WSModel.PayType payType, string orderNo, double aeceivable, double amount, string sign, string inTime, System.DateTime chargeStartTime, System.DateTime chargeEndTime, string tradeNo, System.Nullable<System.DateTime> tradeTime) {
            return base.Channel.SubmitParkChargeInfo(areaId, payType, orderNo, aeceivable, amount, sign, inTime, chargeStartTime, chargeEndTime, tradeNo, tradeTime);
        }
        
        public ALROREN.Center.WSModel.ResResult CancelOrder(int areaId, string orderNo, string sign, string inTime) {
            return base.Channel.CancelOrder(areaId, orderNo, sign, inTime);
        }
        
        public ALROREN.Center.WSModel.ResResult GetUnifiedReceivablesQrcode(ALROREN.Center.WSModel.OrderModel order) {
            return base.Channel.GetUnifiedReceivablesQrcode(order);
        }
        
        public ALROREN.Center.WSModel.ResResult WxMicroPay(ALROREN.Center.WSModel.OrderModel order, string paymentCode) {
            return base.Channel.WxMicroPay(order, paymentCode);
        }
        
        public ALROREN.Center.WSModel.ResResult AlipayMicroPay(ALROREN.Center.WSModel.OrderModel order, string paymentCode) {
            return base.Channel.AlipayMicroPay(order, paymentCode);
        }

        public ALROREN.Center.WSModel.ResResult AllinPayMicroPay(ALROREN.Center.WSModel.OrderModel order, string paymentCode) {
            return base.Channel.AllinPayMicroPay(order, paymentCode);
        }

        public ALROREN.Center.WSModel.ResResult GetParkPayQrcode(int areaId) {
            return base.Channel.GetParkPayQrcode(areaId);
        }
        
        public ALROREN.Center.WSModel.ResResult UnifiedPayNoPsw(ALROREN.Center.WSModel.OrderModel order) {
            return base.Channel.UnifiedPayNoPsw(order);
        }
        
        public ALROREN.Center.WSModel.ResResult UnifiedPayNoPswRefund(int areaId, string orderNo) {
            return base.Channel.UnifiedPayNoPswRefund(areaId, orderNo);
        }
        
        public ALROREN.Center.WSModel.ResResult NoticeUnlockCar(int areaId, string licensePlate) {
            return base.Channel.NoticeUnlockCar(areaId, licensePlate);
        }
        
        public ALROREN.Center.WSModel.ResResult HeartBeat(int areaId) {
            return base.Channel.HeartBeat(areaId);
        }

        public ALROREN.Center.WSModel.ResResult HeartBeat2(ALROREN.Center.WSModel.CatHealthCheckReqPackage reqPackage)
        {
            return Channel.HeartBeat2(reqPackage);
        }

        public ALROREN.Center.WSModel.ResResult UpdateShakeDevice(int areaId, ALROREN.Center.WSModel.ShakeDeviceModel[] deviceList) {
            return base.Channel.UpdateShakeDevice(areaId, deviceList);
        }
        
        public ALROREN.Center.WSModel.ResResult UploadMonthlyCardOnlinePay(int areaId, System.Collections.Generic.List<ALROREN.Center.WSModel.MonthlyCardOnlinePayModel> monthlyCardOnlinePayModels) {
            return base.Channel.UploadMonthlyCardOnlinePay(areaId, monthlyCardOnlinePayModels);
        }
        
        public ALROREN.Center.WSModel.ResResult GetDynamicInQrcode(int areaId, int deviceId) {
            return base.Channel.GetDynamicInQrcode(areaId, deviceId);
        }
        
        public ALROREN.Center.WSModel.ResResult GetDynamicOutQrcode(int areaId, int deviceId) {
            return base.Channel.GetDynamicOutQrcode(areaId, deviceId);
        }
        
        public ALROREN.Center.WSModel.ResResult GetSelfFindCarQrcode(int areaId, int deviceId) {
            return base.Channel.GetSelfFindCarQrcode(areaId, deviceId);
        }
        
        public ALROREN.Center.WSModel.ResResult GetBusinessFixedQrcode(int areaId, string businessId, int tollDevId, int discountId) {
            return base.Channel.GetBusinessFixedQrcode(areaId, businessId, tollDevId, discountId);
        }
        
        public ALROREN.Center.WSModel.ResResult UploadInParkLocation(int areaId, string licensePlate, string parkLotNo, string parkLotName, System.DateTime inDate) {
            return base.Channel.UploadInParkLocation(areaId, licensePlate, parkLotNo, parkLotName, inDate);
        }
        
        public ALROREN.Center.WSModel.ResResult UploadOutParkLocation(int areaId, string licensePlate, string parkLotNo, string parkLotName, System.DateTime outDate) {
            return base.Channel.UploadOutParkLocation(areaId, licensePlate, parkLotNo, parkLotName, outDate);
        }

        public ALROREN.Center.WSModel.ResResult SendSms(int areaId, string areaName, string mobile, int smsType)
        {
            return base.Channel.SendSms(areaId, areaName, mobile, smsType);
        }

        public ALROREN.Center.WSModel.ResResult OpenEInvoice(ALROREN.Center.WSModel.EInvoiceModel einvoice)
        {
            return base.Channel.OpenEInvoice(einvoice);
        }

        public ALROREN.Center.WSModel.ResResult RequestIntercom(int areaId, string controllerNo)
        {
            return base.Channel.RequestIntercom(areaId,controllerNo);
        }

        //补传订单记录
        public ALROREN.Center.WSModel.ResResult PaymentRecordUpload(int areaId, List<ALROREN.Center.WSModel.OrderModel> orders) {
            return base.Channel.PaymentRecordUpload(areaId,orders);
        }

        public ALROREN.Center.WSModel.ResResult DodgingRecordUpload(int areaId, List<ALROREN.Center.WSModel.DodgingTollModel> orders) {
            return base.Channel.DodgingRecordUpload(areaId, orders);
        }

        public ALROREN.Center.WSModel.ResResult DodgingPayRecordUpload(int areaId, List<ALROREN.Center.WSModel.OrderModel> payRecords) {
            return base.Channel.DodgingPayRecordUpload(areaId, payRecords);
        }

    }
}
