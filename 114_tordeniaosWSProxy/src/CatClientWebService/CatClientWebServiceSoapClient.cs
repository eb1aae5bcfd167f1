namespace tordenia.os.WSProxy.CatClientWebService {
    using System;

    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    public partial class CatClientWebServiceSoapClient : System.ServiceModel.ClientBase<CatClientWebServiceSoap>, CatClientWebServiceSoap {
        
        public CatClientWebServiceSoapClient() {
        }
        
        public CatClientWebServiceSoapClient(string endpointConfigurationName) : 
                base(endpointConfigurationName) {
        }
        
        public CatClientWebServiceSoapClient(string endpointConfigurationName, string remoteAddress) : 
                base(endpointConfigurationName, remoteAddress) {
        }
        
        public CatClientWebServiceSoapClient(string endpointConfigurationName, System.ServiceModel.EndpointAddress remoteAddress) : 
                base(endpointConfigurationName, remoteAddress) {
        }
        
        public CatClientWebServiceSoapClient(System.ServiceModel.Channels.Binding binding, System.ServiceModel.EndpointAddress remoteAddress) : 
                base(binding, remoteAddress) {
        }

        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        WSModel.PushWxRecoveryInfoToCarownersResponse WSProxy.CatClientWebService.CatClientWebServiceSoap.PushWxRecoveryInfoToCarowners(WSModel.PushWxRecoveryInfoToCarownersRequest request) {
            return base.Channel.PushWxRecoveryInfoToCarowners(request);
        }

        public ResResult PushWxRecoveryInfoToCarowners(string appKey, string appSecret, int areaId, string plate, string inTime, string outTime, string amount, string remake, int openId, string orderNo) {
            WSModel.PushWxRecoveryInfoToCarownersRequest inValue = new WSModel.PushWxRecoveryInfoToCarownersRequest();
            inValue.Body = new WSModel.PushWxRecoveryInfoToCarownersRequestBody();
            inValue.Body.appKey = appKey;
            inValue.Body.appSecret = appSecret;
            inValue.Body.areaId = areaId;
            inValue.Body.plate = plate;
            inValue.Body.inTime = inTime;
            inValue.Body.outTime = outTime;
            inValue.Body.amount = amount;
            inValue.Body.remake = remake;
            inValue.Body.openId = openId;
            inValue.Body.orderNo = orderNo;
            WSModel.PushWxRecoveryInfoToCarownersResponse retVal = ((WSProxy.CatClientWebService.CatClientWebServiceSoap)(this)).PushWxRecoveryInfoToCarowners(inValue);
            return retVal.Body.PushWxRecoveryInfoToCarownersResult;
        }

        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        WSModel.UpdateBerthMapResponse WSProxy.CatClientWebService.CatClientWebServiceSoap.UpdateBerthMap(WSModel.UpdateBerthMapRequest request) {
            return base.Channel.UpdateBerthMap(request);
        }

        public ResResult UpdateBerthMap(string appKey, string appSecret, int areaId, string mapNo, string mapName, string mapPath, byte[] imgData) {
            WSModel.UpdateBerthMapRequest inValue = new WSModel.UpdateBerthMapRequest();
            inValue.Body = new WSModel.UpdateBerthMapRequestBody();
            inValue.Body.appKey = appKey;
            inValue.Body.appSecret = appSecret;
            inValue.Body.areaId = areaId;
            inValue.Body.mapNo = mapNo;
            inValue.Body.mapName = mapName;
            inValue.Body.mapPath = mapPath;
            inValue.Body.imgData = imgData;
            WSModel.UpdateBerthMapResponse retVal = ((WSProxy.CatClientWebService.CatClientWebServiceSoap)(this)).UpdateBerthMap(inValue);
            return retVal.Body.UpdateBerthMapResult;
        }

        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        WSModel.GetUnifiedReceivablesQrcodeResponse WSProxy.CatClientWebService.CatClientWebServiceSoap.GetUnifiedReceivablesQrcode(WSModel.GetUnifiedReceivablesQrcodeRequest request) {
            return base.Channel.GetUnifiedReceivablesQrcode(request);
        }

        public ResResult GetUnifiedReceivablesQrcode(string appKey, string appSecret, int areaId, string orderNo, decimal amount, string licensePlate) {
            WSModel.GetUnifiedReceivablesQrcodeRequest inValue = new WSModel.GetUnifiedReceivablesQrcodeRequest();
            inValue.Body = new WSModel.GetUnifiedReceivablesQrcodeRequestBody();
            inValue.Body.appKey = appKey;
            inValue.Body.appSecret = appSecret;
            inValue.Body.areaId = areaId;
            inValue.Body.orderNo = orderNo;
            inValue.Body.amount = amount;
            inValue.Body.licensePlate = licensePlate;
            WSModel.GetUnifiedReceivablesQrcodeResponse retVal = ((WSProxy.CatClientWebService.CatClientWebServiceSoap)(this)).GetUnifiedReceivablesQrcode(inValue);
            return retVal.Body.GetUnifiedReceivablesQrcodeResult;
        }

        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        WSModel.WxMicroPayResponse WSProxy.CatClientWebService.CatClientWebServiceSoap.WxMicroPay(WSModel.WxMicroPayRequest request) {
            return base.Channel.WxMicroPay(request);
        }
        
        public ResResult WxMicroPay(string appKey, string appSecret, int areaId, string orderNo, string paymentCode, 
                    decimal amount, string licensePlate) {
            WSModel.WxMicroPayRequest inValue = new WSModel.WxMicroPayRequest();
            inValue.Body = new WSModel.WxMicroPayRequestBody();
            inValue.Body.appKey = appKey;
            inValue.Body.appSecret = appSecret;
            inValue.Body.areaId = areaId;
            inValue.Body.orderNo = orderNo;
            inValue.Body.paymentCode = paymentCode;
            inValue.Body.amount = amount;
            inValue.Body.licensePlate = licensePlate;
            WSModel.WxMicroPayResponse retVal = ((WSProxy.CatClientWebService.CatClientWebServiceSoap)(this)).WxMicroPay(inValue);
            return retVal.Body.WxMicroPayResult;
        }

        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        WSModel.AlipayMicroPayResponse WSProxy.CatClientWebService.CatClientWebServiceSoap.AlipayMicroPay(WSModel.AlipayMicroPayRequest request) {
            return base.Channel.AlipayMicroPay(request);
        }
        
        public ResResult AlipayMicroPay(string appKey, string appSecret, int areaId, string orderNo, string paymentCode, 
                    decimal amount, string licensePlate) {
            WSModel.AlipayMicroPayRequest inValue = new WSModel.AlipayMicroPayRequest();
            inValue.Body = new WSModel.AlipayMicroPayRequestBody();
            inValue.Body.appKey = appKey;
            inValue.Body.appSecret = appSecret;
            inValue.Body.areaId = areaId;
            inValue.Body.orderNo = orderNo;
            inValue.Body.paymentCode = paymentCode;
            inValue.Body.amount = amount;
            inValue.Body.licensePlate = licensePlate;
            WSModel.AlipayMicroPayResponse retVal = ((WSProxy.CatClientWebService.CatClientWebServiceSoap)(this)).AlipayMicroPay(inValue);
            return retVal.Body.AlipayMicroPayResult;
        }

        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        WSModel.PosMicroPayResponse WSProxy.CatClientWebService.CatClientWebServiceSoap.PosMicroPay(WSModel.PosMicroPayRequest request) {
            return base.Channel.PosMicroPay(request);
        }
        
        public ResResult PosMicroPay(string appKey, string appSecret, int areaId, string orderNo, string paymentCode, 
                    decimal amount, string licensePlate) {
            WSModel.PosMicroPayRequest inValue = new WSModel.PosMicroPayRequest();
            inValue.Body = new WSModel.PosMicroPayRequestBody();
            inValue.Body.appKey = appKey;
            inValue.Body.appSecret = appSecret;
            inValue.Body.areaId = areaId;
            inValue.Body.orderNo = orderNo;
            inValue.Body.paymentCode = paymentCode;
            inValue.Body.amount = amount;
            inValue.Body.licensePlate = licensePlate;
            WSModel.PosMicroPayResponse retVal = ((WSProxy.CatClientWebService.CatClientWebServiceSoap)(this)).PosMicroPay(inValue);
            return retVal.Body.PosMicroPayResult;
        }

        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        WSModel.CcbMicroPayResponse WSProxy.CatClientWebService.CatClientWebServiceSoap.CcbMicroPay(WSModel.CcbMicroPayRequest request) {
            return base.Channel.CcbMicroPay(request);
        }
        
        public ResResult CcbMicroPay(string appKey, string appSecret, int areaId, string orderNo, string paymentCode, 
                    decimal amount, string licensePlate) {
            WSModel.CcbMicroPayRequest inValue = new WSModel.CcbMicroPayRequest();
            inValue.Body = new WSModel.CcbMicroPayRequestBody();
            inValue.Body.appKey = appKey;
            inValue.Body.appSecret = appSecret;
            inValue.Body.areaId = areaId;
            inValue.Body.orderNo = orderNo;
            inValue.Body.paymentCode = paymentCode;
            inValue.Body.amount = amount;
            inValue.Body.licensePlate = licensePlate;
            WSModel.CcbMicroPayResponse retVal = ((WSProxy.CatClientWebService.CatClientWebServiceSoap)(this)).CcbMicroPay(inValue);
            return retVal.Body.CcbMicroPayResult;
        }

        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        WSModel.BcmMicroPayResponse WSProxy.CatClientWebService.CatClientWebServiceSoap.BcmMicroPay(WSModel.BcmMicroPayRequest request) {
            return base.Channel.BcmMicroPay(request);
        }
        
        public ResResult BcmMicroPay(string appKey, string appSecret, int areaId, string orderNo, string paymentCode, 
                    decimal amount, string licensePlate) {
            WSModel.BcmMicroPayRequest inValue = new WSModel.BcmMicroPayRequest();
            inValue.Body = new WSModel.BcmMicroPayRequestBody();
            inValue.Body.appKey = appKey;
            inValue.Body.appSecret = appSecret;
            inValue.Body.areaId = areaId;
            inValue.Body.orderNo = orderNo;
            inValue.Body.paymentCode = paymentCode;
            inValue.Body.amount = amount;
            inValue.Body.licensePlate = licensePlate;
            WSModel.BcmMicroPayResponse retVal = ((WSProxy.CatClientWebService.CatClientWebServiceSoap)(this)).BcmMicroPay(inValue);
            return retVal.Body.BcmMicroPayResult;
        }

        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        WSModel.CmbMicroPayResponse WSProxy.CatClientWebService.CatClientWebServiceSoap.CmbMicroPay(WSModel.CmbMicroPayRequest request) {
            return base.Channel.CmbMicroPay(request);
        }
        
        public ResResult CmbMicroPay(string appKey, string appSecret, int areaId, string orderNo, string paymentCode, 
                    decimal amount, string licensePlate) {
            WSModel.CmbMicroPayRequest inValue = new WSModel.CmbMicroPayRequest();
            inValue.Body = new WSModel.CmbMicroPayRequestBody();
            inValue.Body.appKey = appKey;
            inValue.Body.appSecret = appSecret;
            inValue.Body.areaId = areaId;
            inValue.Body.orderNo = orderNo;
            inValue.Body.paymentCode = paymentCode;
            inValue.Body.amount = amount;
            inValue.Body.licensePlate = licensePlate;
            WSModel.CmbMicroPayResponse retVal = ((WSProxy.CatClientWebService.CatClientWebServiceSoap)(this)).CmbMicroPay(inValue);
            return retVal.Body.CmbMicroPayResult;
        }

        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        WSModel.AllinPayMicroPayResponse WSProxy.CatClientWebService.CatClientWebServiceSoap.AllinPayMicroPay(WSModel.AllinPayMicroPayRequest request) {
            return base.Channel.AllinPayMicroPay(request);
        }
        
        public ResResult AllinPayMicroPay(string appKey, string appSecret, int areaId, string orderNo, string paymentCode, 
                    decimal amount, string licensePlate) {
            WSModel.AllinPayMicroPayRequest inValue = new WSModel.AllinPayMicroPayRequest();
            inValue.Body = new WSModel.AllinPayMicroPayRequestBody();
            inValue.Body.appKey = appKey;
            inValue.Body.appSecret = appSecret;
            inValue.Body.areaId = areaId;
            inValue.Body.orderNo = orderNo;
            inValue.Body.paymentCode = paymentCode;
            inValue.Body.amount = amount;
            inValue.Body.licensePlate = licensePlate;
            WSModel.AllinPayMicroPayResponse retVal = ((WSProxy.CatClientWebService.CatClientWebServiceSoap)(this)).AllinPayMicroPay(inValue);
            return retVal.Body.AllinPayMicroPayResult;
        }

        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        WSModel.UnifiedPayNoPswResponse WSProxy.CatClientWebService.CatClientWebServiceSoap.UnifiedPayNoPsw(WSModel.UnifiedPayNoPswRequest request) {
            return base.Channel.UnifiedPayNoPsw(request);
        }
        
        public ResResult UnifiedPayNoPsw(string appKey, string appSecret, int areaId, 
                    string licensePlate, string orderNo, decimal amount, System.DateTime inDate, System.DateTime outDate, System.DateTime cDate, 
                    string parkingId, string plateColor, string deviceId, int timeout=6000) {
            WSModel.UnifiedPayNoPswRequest inValue = new WSModel.UnifiedPayNoPswRequest();
            inValue.Body = new WSModel.UnifiedPayNoPswRequestBody();
            inValue.Body.appKey = appKey;
            inValue.Body.appSecret = appSecret;
            inValue.Body.areaId = areaId;
            inValue.Body.licensePlate = licensePlate;
            inValue.Body.orderNo = orderNo;
            inValue.Body.amount = amount;
            inValue.Body.inDate = inDate;
            inValue.Body.outDate = outDate;
            inValue.Body.cDate = cDate;
            inValue.Body.parkingId = parkingId;
            inValue.Body.plateColor = plateColor;
            inValue.Body.cDate = cDate;
            inValue.Body.deviceId = deviceId;
            WSModel.UnifiedPayNoPswResponse retVal = ((WSProxy.CatClientWebService.CatClientWebServiceSoap)(this)).UnifiedPayNoPsw(inValue);
            return retVal.Body.UnifiedPayNoPswResult;
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        WSModel.WxPayParkInResponse WSProxy.CatClientWebService.CatClientWebServiceSoap.WxPayParkIn(WSModel.WxPayParkInRequest request) {
            return base.Channel.WxPayParkIn(request);
        }

        public ResResult WxPayParkIn(int AreaId, string inParkNo, string parkName, string licensePlate, string plateColor, System.DateTime dtStart, int freeTime)
        {
            WSModel.WxPayParkInRequest inValue = new WSModel.WxPayParkInRequest();
            inValue.Body = new WSModel.WxPayParkInRequestBody();
            inValue.Body.areaId = AreaId;
            inValue.Body.inParkNo = inParkNo;
            inValue.Body.parkName = parkName;
            inValue.Body.licensePlate = licensePlate;
            inValue.Body.plateColor = plateColor;
            inValue.Body.dtStart = dtStart;
            inValue.Body.freeTime = freeTime;
            WSModel.WxPayParkInResponse retVal = ((WSProxy.CatClientWebService.CatClientWebServiceSoap)(this)).WxPayParkIn(inValue);
            return retVal.Body.WxPayParkInResult;
        }
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        WSModel.UnifiedPayNoPswRefundResponse WSProxy.CatClientWebService.CatClientWebServiceSoap.UnifiedPayNoPswRefund(WSModel.UnifiedPayNoPswRefundRequest request) {
            return base.Channel.UnifiedPayNoPswRefund(request);
        }
        
        public ResResult UnifiedPayNoPswRefund(string appKey, string appSecret, int areaId, string licensePlate, string orderNo, decimal amount, int timeout) {
            WSModel.UnifiedPayNoPswRefundRequest inValue = new WSModel.UnifiedPayNoPswRefundRequest();
            inValue.Body = new WSModel.UnifiedPayNoPswRefundRequestBody();
            inValue.Body.appKey = appKey;
            inValue.Body.appSecret = appSecret;
            inValue.Body.areaId = areaId;
            inValue.Body.licensePlate = licensePlate;
            inValue.Body.orderNo = orderNo;
            inValue.Body.amount = amount;
            inValue.Body.timeout = timeout;
            WSModel.UnifiedPayNoPswRefundResponse retVal = ((WSProxy.CatClientWebService.CatClientWebServiceSoap)(this)).UnifiedPayNoPswRefund(inValue);
            return retVal.Body.UnifiedPayNoPswRefundResult;
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        WSModel.UnifiedRefundResponse WSProxy.CatClientWebService.CatClientWebServiceSoap.UnifiedRefund(WSModel.UnifiedRefundRequest request) {
            return base.Channel.UnifiedRefund(request);
        }
        
        public ResResult UnifiedRefund(string appKey, string appSecret, int areaId, string orderNo, decimal refundAccount, 
                    string refundDesc, int userId, bool forced) {
            WSModel.UnifiedRefundRequest inValue = new WSModel.UnifiedRefundRequest();
            inValue.Body = new WSModel.UnifiedRefundRequestBody();
            inValue.Body.appKey = appKey;
            inValue.Body.appSecret = appSecret;
            inValue.Body.areaId = areaId;
            inValue.Body.orderNo = orderNo;
            inValue.Body.refundAccount = refundAccount;
            inValue.Body.refundDesc = refundDesc;
            inValue.Body.userId = userId;
            inValue.Body.forced = forced;
            WSModel.UnifiedRefundResponse retVal = ((WSProxy.CatClientWebService.CatClientWebServiceSoap)(this)).UnifiedRefund(inValue);
            return retVal.Body.UnifiedRefundResult;
        }

        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        WSModel.GetDynamicInQrcodeResponse WSProxy.CatClientWebService.CatClientWebServiceSoap.GetDynamicInQrcode(WSModel.GetDynamicInQrcodeRequest request) {
            return base.Channel.GetDynamicInQrcode(request);
        }
        
        public ResResult GetDynamicInQrcode(string appKey, string appSecret, int areaId, int deviceId, string rnd) {
            WSModel.GetDynamicInQrcodeRequest inValue = new WSModel.GetDynamicInQrcodeRequest();
            inValue.Body = new WSModel.GetDynamicInQrcodeRequestBody();
            inValue.Body.appKey = appKey;
            inValue.Body.appSecret = appSecret;
            inValue.Body.areaId = areaId;
            inValue.Body.deviceId = deviceId;
            inValue.Body.rnd = rnd;
            WSModel.GetDynamicInQrcodeResponse retVal = ((WSProxy.CatClientWebService.CatClientWebServiceSoap)(this)).GetDynamicInQrcode(inValue);
            return retVal.Body.GetDynamicInQrcodeResult;
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        WSModel.GetDynamicOutQrcodeResponse WSProxy.CatClientWebService.CatClientWebServiceSoap.GetDynamicOutQrcode(WSModel.GetDynamicOutQrcodeRequest request) {
            return base.Channel.GetDynamicOutQrcode(request);
        }
        
        public ResResult GetDynamicOutQrcode(string appKey, string appSecret, int areaId, int deviceId, string rnd) {
            WSModel.GetDynamicOutQrcodeRequest inValue = new WSModel.GetDynamicOutQrcodeRequest();
            inValue.Body = new WSModel.GetDynamicOutQrcodeRequestBody();
            inValue.Body.appKey = appKey;
            inValue.Body.appSecret = appSecret;
            inValue.Body.areaId = areaId;
            inValue.Body.deviceId = deviceId;
            inValue.Body.rnd = rnd;
            WSModel.GetDynamicOutQrcodeResponse retVal = ((WSProxy.CatClientWebService.CatClientWebServiceSoap)(this)).GetDynamicOutQrcode(inValue);
            return retVal.Body.GetDynamicOutQrcodeResult;
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        WSModel.GetParkPayQrcodeResponse WSProxy.CatClientWebService.CatClientWebServiceSoap.GetParkPayQrcode(WSModel.GetParkPayQrcodeRequest request) {
            return base.Channel.GetParkPayQrcode(request);
        }
        
        public ResResult GetParkPayQrcode(string appKey, string appSecret, int areaId) {
            WSModel.GetParkPayQrcodeRequest inValue = new WSModel.GetParkPayQrcodeRequest();
            inValue.Body = new WSModel.GetParkPayQrcodeRequestBody();
            inValue.Body.appKey = appKey;
            inValue.Body.appSecret = appSecret;
            inValue.Body.areaId = areaId;
            WSModel.GetParkPayQrcodeResponse retVal = ((WSProxy.CatClientWebService.CatClientWebServiceSoap)(this)).GetParkPayQrcode(inValue);
            return retVal.Body.GetParkPayQrcodeResult;
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        WSModel.GetSelfFindCarQrcodeResponse WSProxy.CatClientWebService.CatClientWebServiceSoap.GetSelfFindCarQrcode(WSModel.GetSelfFindCarQrcodeRequest request) {
            return base.Channel.GetSelfFindCarQrcode(request);
        }
        
        public ResResult GetSelfFindCarQrcode(string appKey, string appSecret, int areaId, int deviceId) {
            WSModel.GetSelfFindCarQrcodeRequest inValue = new WSModel.GetSelfFindCarQrcodeRequest();
            inValue.Body = new WSModel.GetSelfFindCarQrcodeRequestBody();
            inValue.Body.appKey = appKey;
            inValue.Body.appSecret = appSecret;
            inValue.Body.areaId = areaId;
            inValue.Body.deviceId = deviceId;
            WSModel.GetSelfFindCarQrcodeResponse retVal = ((WSProxy.CatClientWebService.CatClientWebServiceSoap)(this)).GetSelfFindCarQrcode(inValue);
            return retVal.Body.GetSelfFindCarQrcodeResult;
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        WSModel.GetBusinessFixedQrcodeResponse WSProxy.CatClientWebService.CatClientWebServiceSoap.GetBusinessFixedQrcode(WSModel.GetBusinessFixedQrcodeRequest request) {
            return base.Channel.GetBusinessFixedQrcode(request);
        }
        
        public ResResult GetBusinessFixedQrcode(string appKey, string appSecret, int areaId, string businessId, int tollDevId, int discountId) {
            WSModel.GetBusinessFixedQrcodeRequest inValue = new WSModel.GetBusinessFixedQrcodeRequest();
            inValue.Body = new WSModel.GetBusinessFixedQrcodeRequestBody();
            inValue.Body.appKey = appKey;
            inValue.Body.appSecret = appSecret;
            inValue.Body.areaId = areaId;
            inValue.Body.businessId = businessId;
            inValue.Body.tollDevId = tollDevId;
            inValue.Body.discountId = discountId;
            WSModel.GetBusinessFixedQrcodeResponse retVal = ((WSProxy.CatClientWebService.CatClientWebServiceSoap)(this)).GetBusinessFixedQrcode(inValue);
            return retVal.Body.GetBusinessFixedQrcodeResult;
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        public WSModel.SendParkInTemplateMsgResponse SendParkInTemplateMsg(WSModel.SendParkInTemplateMsgRequest request) {
            return base.Channel.SendParkInTemplateMsg(request);
        }
        
        public ResResult SendParkInTemplateMsg(string appKey, string appSecret, int areaId, int userID, long cardInId, System.DateTime lastParkInDate, string licensePlate, string plateColor, int freeTime) {
            WSModel.SendParkInTemplateMsgRequest inValue = new WSModel.SendParkInTemplateMsgRequest();
            inValue.Body = new WSModel.SendParkInTemplateMsgRequestBody();
            inValue.Body.appKey = appKey;
            inValue.Body.appSecret = appSecret;
            inValue.Body.areaId = areaId;
            inValue.Body.userID = userID;
            inValue.Body.cardInId = cardInId;
            inValue.Body.lastParkInDate = lastParkInDate;
            inValue.Body.licensePlate = licensePlate;
            inValue.Body.plateColor = plateColor;
            inValue.Body.freeTime = freeTime;
            WSModel.SendParkInTemplateMsgResponse retVal = ((WSProxy.CatClientWebService.CatClientWebServiceSoap)(this)).SendParkInTemplateMsg(inValue);
            return retVal.Body.SendParkInTemplateMsgResult;
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        public WSModel.SendParkOutTemplateMsgResponse SendParkOutTemplateMsg(WSModel.SendParkOutTemplateMsgRequest request) {
            return base.Channel.SendParkOutTemplateMsg(request);
        }
        
        public ResResult SendParkOutTemplateMsg(string appKey, string appSecret, int areaId, int userID, long cardInId, 
                    System.DateTime inDate, System.DateTime outDate, string licensePlate) {
            WSModel.SendParkOutTemplateMsgRequest inValue = new WSModel.SendParkOutTemplateMsgRequest();
            inValue.Body = new WSModel.SendParkOutTemplateMsgRequestBody();
            inValue.Body.appKey = appKey;
            inValue.Body.appSecret = appSecret;
            inValue.Body.areaId = areaId;
            inValue.Body.userID = userID;
            inValue.Body.cardInId = cardInId;
            inValue.Body.inDate = inDate;
            inValue.Body.outDate = outDate;
            inValue.Body.licensePlate = licensePlate;
            WSModel.SendParkOutTemplateMsgResponse retVal = ((WSProxy.CatClientWebService.CatClientWebServiceSoap)(this)).SendParkOutTemplateMsg(inValue);
            return retVal.Body.SendParkOutTemplateMsgResult;
        }
        
        public WSModel.SendParkLocationTemplateMsgResponse SendParkLocationTemplateMsg(WSModel.SendParkLocationTemplateMsgRequest request) {
            return base.Channel.SendParkLocationTemplateMsg(request);
        }
        
        public ResResult SendParkLocationTemplateMsg(string appKey, string appSecret, int areaId, int userID, string licensePlate, 
                    string parkLotName, System.Nullable<System.DateTime> inDate, System.Nullable<System.DateTime> outDate) {
            WSModel.SendParkLocationTemplateMsgRequest inValue = new WSModel.SendParkLocationTemplateMsgRequest();
            inValue.Body = new WSModel.SendParkLocationTemplateMsgRequestBody();
            inValue.Body.appKey = appKey;
            inValue.Body.appSecret = appSecret;
            inValue.Body.areaId = areaId;
            inValue.Body.userID = userID;
            inValue.Body.licensePlate = licensePlate;
            inValue.Body.parkLotName = parkLotName;
            inValue.Body.inDate = inDate;
            inValue.Body.outDate = outDate;
            WSModel.SendParkLocationTemplateMsgResponse retVal = ((WSProxy.CatClientWebService.CatClientWebServiceSoap)(this)).SendParkLocationTemplateMsg(inValue);
            return retVal.Body.SendParkLocationTemplateMsgResult;
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        public WSModel.SendAcssInTemplateMsgResponse SendAcssInTemplateMsg(WSModel.SendAcssInTemplateMsgRequest request) {
            return base.Channel.SendAcssInTemplateMsg(request);
        }
        
        public ResResult SendAcssInTemplateMsg(string appKey, string appSecret, int areaId, int userID, string userName, long cardInId, 
                    System.DateTime inDate, string mobile, string gatename, int autoId) {
            WSModel.SendAcssInTemplateMsgRequest inValue = new WSModel.SendAcssInTemplateMsgRequest();
            inValue.Body = new WSModel.SendAcssInTemplateMsgRequestBody();
            inValue.Body.appKey = appKey;
            inValue.Body.appSecret = appSecret;
            inValue.Body.areaId = areaId;
            inValue.Body.userID = userID;
            inValue.Body.userName = userName;
            inValue.Body.cardInId = cardInId;
            inValue.Body.inDate = inDate;
            inValue.Body.mobile = mobile;
            inValue.Body.gatename = gatename;
            inValue.Body.autoId = autoId;
            WSModel.SendAcssInTemplateMsgResponse retVal = ((WSProxy.CatClientWebService.CatClientWebServiceSoap)(this)).SendAcssInTemplateMsg(inValue);
            return retVal.Body.SendAcssInTemplateMsgResult;
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        public WSModel.SendAcssOutTemplateMsgResponse SendAcssOutTemplateMsg(WSModel.SendAcssOutTemplateMsgRequest request) {
            return base.Channel.SendAcssOutTemplateMsg(request);
        }
        
        public ResResult SendAcssOutTemplateMsg(string appKey, string appSecret, int areaId, int userID, string userName, long cardInId, 
                    System.DateTime outDate, string mobile, string gatename, int autoId) {
            WSModel.SendAcssOutTemplateMsgRequest inValue = new WSModel.SendAcssOutTemplateMsgRequest();
            inValue.Body = new WSModel.SendAcssOutTemplateMsgRequestBody();
            inValue.Body.appKey = appKey;
            inValue.Body.appSecret = appSecret;
            inValue.Body.areaId = areaId;
            inValue.Body.userID = userID;
            inValue.Body.userName = userName;
            inValue.Body.cardInId = cardInId;
            inValue.Body.outDate = outDate;
            inValue.Body.mobile = mobile;
            inValue.Body.gatename = gatename;
            inValue.Body.autoId = autoId;
            WSModel.SendAcssOutTemplateMsgResponse retVal = ((WSProxy.CatClientWebService.CatClientWebServiceSoap)(this)).SendAcssOutTemplateMsg(inValue);
            return retVal.Body.SendAcssOutTemplateMsgResult;
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        WSModel.SendEInvoiceOpenTemplateMsgResponse WSProxy.CatClientWebService.CatClientWebServiceSoap.SendEInvoiceOpenTemplateMsg(WSModel.SendEInvoiceOpenTemplateMsgRequest request) {
            return base.Channel.SendEInvoiceOpenTemplateMsg(request);
        }
        
        public ResResult SendEInvoiceOpenTemplateMsg(string appKey, string appSecret, int areaId, int userID, long einvoiceID, 
                    System.DateTime openDate, string invoiceCode, string invoiceNumber, string xfmc, string gfmc, 
                    decimal amount, string licensePlate) {
            WSModel.SendEInvoiceOpenTemplateMsgRequest inValue = new WSModel.SendEInvoiceOpenTemplateMsgRequest();
            inValue.Body = new WSModel.SendEInvoiceOpenTemplateMsgRequestBody();
            inValue.Body.appKey = appKey;
            inValue.Body.appSecret = appSecret;
            inValue.Body.areaId = areaId;
            inValue.Body.userID = userID;
            inValue.Body.einvoiceID = einvoiceID;
            inValue.Body.openDate = openDate;
            inValue.Body.invoiceCode = invoiceCode;
            inValue.Body.invoiceNumber = invoiceNumber;
            inValue.Body.xfmc = xfmc;
            inValue.Body.gfmc = gfmc;
            inValue.Body.amount = amount;
            inValue.Body.licensePlate = licensePlate;
            WSModel.SendEInvoiceOpenTemplateMsgResponse retVal = ((WSProxy.CatClientWebService.CatClientWebServiceSoap)(this)).SendEInvoiceOpenTemplateMsg(inValue);
            return retVal.Body.SendEInvoiceOpenTemplateMsgResult;
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        WSModel.SendEInvoiceOpenRemindNumberMsgResponse WSProxy.CatClientWebService.CatClientWebServiceSoap.SendEInvoiceOpenRemindNumberMsg(WSModel.SendEInvoiceOpenRemindNumberMsgRequest request) {
            return base.Channel.SendEInvoiceOpenRemindNumberMsg(request);
        }
        
        public ResResult SendEInvoiceOpenRemindNumberMsg(string appKey, string appSecret, int areaId, string areaName, int userId, 
                    int remainNumber, System.DateTime sendDate, string openEinvoiceAccount) {
            WSModel.SendEInvoiceOpenRemindNumberMsgRequest inValue = new WSModel.SendEInvoiceOpenRemindNumberMsgRequest();
            inValue.Body = new WSModel.SendEInvoiceOpenRemindNumberMsgRequestBody();
            inValue.Body.appKey = appKey;
            inValue.Body.appSecret = appSecret;
            inValue.Body.areaId = areaId;
            inValue.Body.areaName = areaName;
            inValue.Body.userId = userId;
            inValue.Body.remainNumber = remainNumber;
            inValue.Body.sendDate = sendDate;
            inValue.Body.openEinvoiceAccount = openEinvoiceAccount;
            WSModel.SendEInvoiceOpenRemindNumberMsgResponse retVal = ((WSProxy.CatClientWebService.CatClientWebServiceSoap)(this)).SendEInvoiceOpenRemindNumberMsg(inValue);
            return retVal.Body.SendEInvoiceOpenRemindNumberMsgResult;
        }

        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        WSModel.UpdateAreaCacheResponse WSProxy.CatClientWebService.CatClientWebServiceSoap.UpdateAreaCache(WSModel.UpdateAreaCacheRequest request) {
            return base.Channel.UpdateAreaCache(request);
        }
        
        public ResResult UpdateAreaCache(string appKey, string appSecret, int areaId) {
            WSModel.UpdateAreaCacheRequest inValue = new WSModel.UpdateAreaCacheRequest();
            inValue.Body = new WSModel.UpdateAreaCacheRequestBody();
            inValue.Body.appKey = appKey;
            inValue.Body.appSecret = appSecret;
            inValue.Body.areaId = areaId;
            WSModel.UpdateAreaCacheResponse retVal = ((WSProxy.CatClientWebService.CatClientWebServiceSoap)(this)).UpdateAreaCache(inValue);
            return retVal.Body.UpdateAreaCacheResult;
        }
    }
}
