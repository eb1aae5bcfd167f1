namespace tordenia.os.WSProxy {
    using System.Runtime.Serialization;
    using System;
    
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    public partial class GetChargeDetailRequest {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Name="GetChargeDetail", Namespace="http://tempuri.org/", Order=0)]
        public tordenia.os.WSProxy.GetChargeDetailRequestBody Body;
        
        public GetChargeDetailRequest() {
        }
        
        public GetChargeDetailRequest(tordenia.os.WSProxy.GetChargeDetailRequestBody Body) {
            this.Body = Body;
        }
    }
    
    [System.Runtime.Serialization.DataContractAttribute(Namespace="http://tempuri.org/")]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    public partial class GetChargeDetailRequestBody {
        
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=0)]
        public string orderNo;
        
        public GetChargeDetailRequestBody() {
        }
        
        public GetChargeDetailRequestBody(string orderNo) {
            this.orderNo = orderNo;
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    public partial class GetChargeDetailResponse {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Name="GetChargeDetailResponse", Namespace="http://tempuri.org/", Order=0)]
        public tordenia.os.WSProxy.GetChargeDetailResponseBody Body;
        
        public GetChargeDetailResponse() {
        }
        
        public GetChargeDetailResponse(tordenia.os.WSProxy.GetChargeDetailResponseBody Body) {
            this.Body = Body;
        }
    }
    
    [System.Runtime.Serialization.DataContractAttribute(Namespace="http://tempuri.org/")]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    public partial class OnlinePayRequestBody {
        
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=0)]
        public string orderNo;
        
        [System.Runtime.Serialization.DataMemberAttribute(Order=1)]
        public PayRequestSource payRequestSource;
        
        public OnlinePayRequestBody() {
        }
        
        public OnlinePayRequestBody(string orderNo, PayRequestSource payRequestSource) {
            this.orderNo = orderNo;
            this.payRequestSource = payRequestSource;
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    public partial class OnlinePayResponse {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Name="OnlinePayResponse", Namespace="http://tempuri.org/", Order=0)]
        public tordenia.os.WSProxy.OnlinePayResponseBody Body;
        
        public OnlinePayResponse() {
        }
        
        public OnlinePayResponse(tordenia.os.WSProxy.OnlinePayResponseBody Body) {
            this.Body = Body;
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    public partial class OrderHanddleSoapClient : System.ServiceModel.ClientBase<tordenia.os.WSProxy.OrderHanddleSoap>, tordenia.os.WSProxy.OrderHanddleSoap {
        
        public OrderHanddleSoapClient() {
        }
        
        public OrderHanddleSoapClient(string endpointConfigurationName) : 
                base(endpointConfigurationName) {
        }
        
        public OrderHanddleSoapClient(string endpointConfigurationName, string remoteAddress) : 
                base(endpointConfigurationName, remoteAddress) {
        }
        
        public OrderHanddleSoapClient(string endpointConfigurationName, System.ServiceModel.EndpointAddress remoteAddress) : 
                base(endpointConfigurationName, remoteAddress) {
        }
        
        public OrderHanddleSoapClient(System.ServiceModel.Channels.Binding binding, System.ServiceModel.EndpointAddress remoteAddress) : 
                base(binding, remoteAddress) {
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        tordenia.os.WSProxy.InChargeResponse tordenia.os.WSProxy.OrderHanddleSoap.InCharge(tordenia.os.WSProxy.InChargeRequest request) {
            return base.Channel.InCharge(request);
        }
        
        public string InCharge(string BarCode, int VoucherType, string PhoneNumber, string WSNo, int Ver, int SourceFlag, int OperID) {
            tordenia.os.WSProxy.InChargeRequest inValue = new tordenia.os.WSProxy.InChargeRequest();
            inValue.Body = new tordenia.os.WSProxy.InChargeRequestBody();
            inValue.Body.BarCode = BarCode;
            inValue.Body.VoucherType = VoucherType;
            inValue.Body.PhoneNumber = PhoneNumber;
            inValue.Body.WSNo = WSNo;
            inValue.Body.Ver = Ver;
            inValue.Body.SourceFlag = SourceFlag;
            inValue.Body.OperID = OperID;
            tordenia.os.WSProxy.InChargeResponse retVal = ((tordenia.os.WSProxy.OrderHanddleSoap)(this)).InCharge(inValue);
            return retVal.Body.InChargeResult;
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        tordenia.os.WSProxy.GetTollInfoResponse tordenia.os.WSProxy.OrderHanddleSoap.GetTollInfo(tordenia.os.WSProxy.GetTollInfoRequest request) {
            return base.Channel.GetTollInfo(request);
        }
        
        public string GetTollInfo(string Voucher, string OrderNo) {
            tordenia.os.WSProxy.GetTollInfoRequest inValue = new tordenia.os.WSProxy.GetTollInfoRequest();
            inValue.Body = new tordenia.os.WSProxy.GetTollInfoRequestBody();
            inValue.Body.Voucher = Voucher;
            inValue.Body.OrderNo = OrderNo;
            tordenia.os.WSProxy.GetTollInfoResponse retVal = ((tordenia.os.WSProxy.OrderHanddleSoap)(this)).GetTollInfo(inValue);
            return retVal.Body.GetTollInfoResult;
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        tordenia.os.WSProxy.InChargeByOrderNoResponse tordenia.os.WSProxy.OrderHanddleSoap.InChargeByOrderNo(tordenia.os.WSProxy.InChargeByOrderNoRequest request) {
            return base.Channel.InChargeByOrderNo(request);
        }
        
        public string InChargeByOrderNo(string OrderNo) {
            tordenia.os.WSProxy.InChargeByOrderNoRequest inValue = new tordenia.os.WSProxy.InChargeByOrderNoRequest();
            inValue.Body = new tordenia.os.WSProxy.InChargeByOrderNoRequestBody();
            inValue.Body.OrderNo = OrderNo;
            tordenia.os.WSProxy.InChargeByOrderNoResponse retVal = ((tordenia.os.WSProxy.OrderHanddleSoap)(this)).InChargeByOrderNo(inValue);
            return retVal.Body.InChargeByOrderNoResult;
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        tordenia.os.WSProxy.GetDiscountResponse tordenia.os.WSProxy.OrderHanddleSoap.GetDiscount(tordenia.os.WSProxy.GetDiscountRequest request) {
            return base.Channel.GetDiscount(request);
        }
        
        public string GetDiscount(int autoID, int address, string orderNo, int operID) {
            tordenia.os.WSProxy.GetDiscountRequest inValue = new tordenia.os.WSProxy.GetDiscountRequest();
            inValue.Body = new tordenia.os.WSProxy.GetDiscountRequestBody();
            inValue.Body.autoID = autoID;
            inValue.Body.address = address;
            inValue.Body.orderNo = orderNo;
            inValue.Body.operID = operID;
            tordenia.os.WSProxy.GetDiscountResponse retVal = ((tordenia.os.WSProxy.OrderHanddleSoap)(this)).GetDiscount(inValue);
            return retVal.Body.GetDiscountResult;
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        tordenia.os.WSProxy.GetDiscount4BarCodeResponse tordenia.os.WSProxy.OrderHanddleSoap.GetDiscount4BarCode(tordenia.os.WSProxy.GetDiscount4BarCodeRequest request) {
            return base.Channel.GetDiscount4BarCode(request);
        }
        
        public string GetDiscount4BarCode(int autoID, int address, string orderNo, int operID, string barCode) {
            tordenia.os.WSProxy.GetDiscount4BarCodeRequest inValue = new tordenia.os.WSProxy.GetDiscount4BarCodeRequest();
            inValue.Body = new tordenia.os.WSProxy.GetDiscount4BarCodeRequestBody();
            inValue.Body.autoID = autoID;
            inValue.Body.address = address;
            inValue.Body.orderNo = orderNo;
            inValue.Body.operID = operID;
            inValue.Body.barCode = barCode;
            tordenia.os.WSProxy.GetDiscount4BarCodeResponse retVal = ((tordenia.os.WSProxy.OrderHanddleSoap)(this)).GetDiscount4BarCode(inValue);
            return retVal.Body.GetDiscount4BarCodeResult;
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        tordenia.os.WSProxy.ComitInChargeResponse tordenia.os.WSProxy.OrderHanddleSoap.ComitInCharge(tordenia.os.WSProxy.ComitInChargeRequest request) {
            return base.Channel.ComitInCharge(request);
        }
        
        public string ComitInCharge(string OrderNo, int PayType, double Aeceivable, double Amount, string Sign, string InTime, string Trade_No, System.Nullable<System.DateTime> Trade_Time, string Alipay, bool IsSendMsg, string source) {
            tordenia.os.WSProxy.ComitInChargeRequest inValue = new tordenia.os.WSProxy.ComitInChargeRequest();
            inValue.Body = new tordenia.os.WSProxy.ComitInChargeRequestBody();
            inValue.Body.OrderNo = OrderNo;
            inValue.Body.PayType = PayType;
            inValue.Body.Aeceivable = Aeceivable;
            inValue.Body.Amount = Amount;
            inValue.Body.Sign = Sign;
            inValue.Body.InTime = InTime;
            inValue.Body.Trade_No = Trade_No;
            inValue.Body.Trade_Time = Trade_Time;
            inValue.Body.Alipay = Alipay;
            inValue.Body.IsSendMsg = IsSendMsg;
            inValue.Body.source = source;
            tordenia.os.WSProxy.ComitInChargeResponse retVal = ((tordenia.os.WSProxy.OrderHanddleSoap)(this)).ComitInCharge(inValue);
            return retVal.Body.ComitInChargeResult;
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        tordenia.os.WSProxy.CancelOrderResponse tordenia.os.WSProxy.OrderHanddleSoap.CancelOrder(tordenia.os.WSProxy.CancelOrderRequest request) {
            return base.Channel.CancelOrder(request);
        }
        
        public string CancelOrder(string OrderNo, string Sign, string InTime, bool IsAutoCancel) {
            tordenia.os.WSProxy.CancelOrderRequest inValue = new tordenia.os.WSProxy.CancelOrderRequest();
            inValue.Body = new tordenia.os.WSProxy.CancelOrderRequestBody();
            inValue.Body.OrderNo = OrderNo;
            inValue.Body.Sign = Sign;
            inValue.Body.InTime = InTime;
            inValue.Body.IsAutoCancel = IsAutoCancel;
            tordenia.os.WSProxy.CancelOrderResponse retVal = ((tordenia.os.WSProxy.OrderHanddleSoap)(this)).CancelOrder(inValue);
            return retVal.Body.CancelOrderResult;
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        tordenia.os.WSProxy.GetScoreInfoResponse tordenia.os.WSProxy.OrderHanddleSoap.GetScoreInfo(tordenia.os.WSProxy.GetScoreInfoRequest request) {
            return base.Channel.GetScoreInfo(request);
        }
        
        public string GetScoreInfo(string VipCard, string OrderNo) {
            tordenia.os.WSProxy.GetScoreInfoRequest inValue = new tordenia.os.WSProxy.GetScoreInfoRequest();
            inValue.Body = new tordenia.os.WSProxy.GetScoreInfoRequestBody();
            inValue.Body.VipCard = VipCard;
            inValue.Body.OrderNo = OrderNo;
            tordenia.os.WSProxy.GetScoreInfoResponse retVal = ((tordenia.os.WSProxy.OrderHanddleSoap)(this)).GetScoreInfo(inValue);
            return retVal.Body.GetScoreInfoResult;
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        tordenia.os.WSProxy.GetScoreInfoByAlipayResponse tordenia.os.WSProxy.OrderHanddleSoap.GetScoreInfoByAlipay(tordenia.os.WSProxy.GetScoreInfoByAlipayRequest request) {
            return base.Channel.GetScoreInfoByAlipay(request);
        }
        
        public string GetScoreInfoByAlipay(string VipCard, string OrderNo, string Alipay, string Mobile) {
            tordenia.os.WSProxy.GetScoreInfoByAlipayRequest inValue = new tordenia.os.WSProxy.GetScoreInfoByAlipayRequest();
            inValue.Body = new tordenia.os.WSProxy.GetScoreInfoByAlipayRequestBody();
            inValue.Body.VipCard = VipCard;
            inValue.Body.OrderNo = OrderNo;
            inValue.Body.Alipay = Alipay;
            inValue.Body.Mobile = Mobile;
            tordenia.os.WSProxy.GetScoreInfoByAlipayResponse retVal = ((tordenia.os.WSProxy.OrderHanddleSoap)(this)).GetScoreInfoByAlipay(inValue);
            return retVal.Body.GetScoreInfoByAlipayResult;
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        tordenia.os.WSProxy.BindPhoneResponse tordenia.os.WSProxy.OrderHanddleSoap.BindPhone(tordenia.os.WSProxy.BindPhoneRequest request) {
            return base.Channel.BindPhone(request);
        }
        
        public string BindPhone(string CarNumber, string PhoneNumber, string VIPCardID) {
            tordenia.os.WSProxy.BindPhoneRequest inValue = new tordenia.os.WSProxy.BindPhoneRequest();
            inValue.Body = new tordenia.os.WSProxy.BindPhoneRequestBody();
            inValue.Body.CarNumber = CarNumber;
            inValue.Body.PhoneNumber = PhoneNumber;
            inValue.Body.VIPCardID = VIPCardID;
            tordenia.os.WSProxy.BindPhoneResponse retVal = ((tordenia.os.WSProxy.OrderHanddleSoap)(this)).BindPhone(inValue);
            return retVal.Body.BindPhoneResult;
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        tordenia.os.WSProxy.BindScoreCardIDResponse tordenia.os.WSProxy.OrderHanddleSoap.BindScoreCardID(tordenia.os.WSProxy.BindScoreCardIDRequest request) {
            return base.Channel.BindScoreCardID(request);
        }
        
        public string BindScoreCardID(string alipay, string mobile, string scoreCardID, int accountType) {
            tordenia.os.WSProxy.BindScoreCardIDRequest inValue = new tordenia.os.WSProxy.BindScoreCardIDRequest();
            inValue.Body = new tordenia.os.WSProxy.BindScoreCardIDRequestBody();
            inValue.Body.alipay = alipay;
            inValue.Body.mobile = mobile;
            inValue.Body.scoreCardID = scoreCardID;
            inValue.Body.accountType = accountType;
            tordenia.os.WSProxy.BindScoreCardIDResponse retVal = ((tordenia.os.WSProxy.OrderHanddleSoap)(this)).BindScoreCardID(inValue);
            return retVal.Body.BindScoreCardIDResult;
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        tordenia.os.WSProxy.GetBindScoreCardIDResponse tordenia.os.WSProxy.OrderHanddleSoap.GetBindScoreCardID(tordenia.os.WSProxy.GetBindScoreCardIDRequest request) {
            return base.Channel.GetBindScoreCardID(request);
        }
        
        public string GetBindScoreCardID(string Alipay) {
            tordenia.os.WSProxy.GetBindScoreCardIDRequest inValue = new tordenia.os.WSProxy.GetBindScoreCardIDRequest();
            inValue.Body = new tordenia.os.WSProxy.GetBindScoreCardIDRequestBody();
            inValue.Body.Alipay = Alipay;
            tordenia.os.WSProxy.GetBindScoreCardIDResponse retVal = ((tordenia.os.WSProxy.OrderHanddleSoap)(this)).GetBindScoreCardID(inValue);
            return retVal.Body.GetBindScoreCardIDResult;
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        tordenia.os.WSProxy.GetUpdateVerResponse tordenia.os.WSProxy.OrderHanddleSoap.GetUpdateVer(tordenia.os.WSProxy.GetUpdateVerRequest request) {
            return base.Channel.GetUpdateVer(request);
        }
        
        public string GetUpdateVer(int Ver) {
            tordenia.os.WSProxy.GetUpdateVerRequest inValue = new tordenia.os.WSProxy.GetUpdateVerRequest();
            inValue.Body = new tordenia.os.WSProxy.GetUpdateVerRequestBody();
            inValue.Body.Ver = Ver;
            tordenia.os.WSProxy.GetUpdateVerResponse retVal = ((tordenia.os.WSProxy.OrderHanddleSoap)(this)).GetUpdateVer(inValue);
            return retVal.Body.GetUpdateVerResult;
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        tordenia.os.WSProxy.GetTollDataResponse tordenia.os.WSProxy.OrderHanddleSoap.GetTollData(tordenia.os.WSProxy.GetTollDataRequest request) {
            return base.Channel.GetTollData(request);
        }
        
        public string GetTollData(int TollAddr1, int TollAddr2, int TollAddr3, int DiscountID1, int DiscountID2, int DiscountID3, string OrderNo) {
            tordenia.os.WSProxy.GetTollDataRequest inValue = new tordenia.os.WSProxy.GetTollDataRequest();
            inValue.Body = new tordenia.os.WSProxy.GetTollDataRequestBody();
            inValue.Body.TollAddr1 = TollAddr1;
            inValue.Body.TollAddr2 = TollAddr2;
            inValue.Body.TollAddr3 = TollAddr3;
            inValue.Body.DiscountID1 = DiscountID1;
            inValue.Body.DiscountID2 = DiscountID2;
            inValue.Body.DiscountID3 = DiscountID3;
            inValue.Body.OrderNo = OrderNo;
            tordenia.os.WSProxy.GetTollDataResponse retVal = ((tordenia.os.WSProxy.OrderHanddleSoap)(this)).GetTollData(inValue);
            return retVal.Body.GetTollDataResult;
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        tordenia.os.WSProxy.GetOffLineResponse tordenia.os.WSProxy.OrderHanddleSoap.GetOffLine(tordenia.os.WSProxy.GetOffLineRequest request) {
            return base.Channel.GetOffLine(request);
        }
        
        public string GetOffLine(string OrderNo) {
            tordenia.os.WSProxy.GetOffLineRequest inValue = new tordenia.os.WSProxy.GetOffLineRequest();
            inValue.Body = new tordenia.os.WSProxy.GetOffLineRequestBody();
            inValue.Body.OrderNo = OrderNo;
            tordenia.os.WSProxy.GetOffLineResponse retVal = ((tordenia.os.WSProxy.OrderHanddleSoap)(this)).GetOffLine(inValue);
            return retVal.Body.GetOffLineResult;
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        tordenia.os.WSProxy.GetOrderStateResponse tordenia.os.WSProxy.OrderHanddleSoap.GetOrderState(tordenia.os.WSProxy.GetOrderStateRequest request) {
            return base.Channel.GetOrderState(request);
        }
        
        public string GetOrderState(string OrderNo) {
            tordenia.os.WSProxy.GetOrderStateRequest inValue = new tordenia.os.WSProxy.GetOrderStateRequest();
            inValue.Body = new tordenia.os.WSProxy.GetOrderStateRequestBody();
            inValue.Body.OrderNo = OrderNo;
            tordenia.os.WSProxy.GetOrderStateResponse retVal = ((tordenia.os.WSProxy.OrderHanddleSoap)(this)).GetOrderState(inValue);
            return retVal.Body.GetOrderStateResult;
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        tordenia.os.WSProxy.AutoCancelOrderNoResponse tordenia.os.WSProxy.OrderHanddleSoap.AutoCancelOrderNo(tordenia.os.WSProxy.AutoCancelOrderNoRequest request) {
            return base.Channel.AutoCancelOrderNo(request);
        }
        
        public string AutoCancelOrderNo(string OrderNo) {
            tordenia.os.WSProxy.AutoCancelOrderNoRequest inValue = new tordenia.os.WSProxy.AutoCancelOrderNoRequest();
            inValue.Body = new tordenia.os.WSProxy.AutoCancelOrderNoRequestBody();
            inValue.Body.OrderNo = OrderNo;
            tordenia.os.WSProxy.AutoCancelOrderNoResponse retVal = ((tordenia.os.WSProxy.OrderHanddleSoap)(this)).AutoCancelOrderNo(inValue);
            return retVal.Body.AutoCancelOrderNoResult;
        }
        
        public int GetUseLot() {
            return base.Channel.GetUseLot();
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        tordenia.os.WSProxy.ChangeNumNoResponse tordenia.os.WSProxy.OrderHanddleSoap.ChangeNumNo(tordenia.os.WSProxy.ChangeNumNoRequest request) {
            return base.Channel.ChangeNumNo(request);
        }
        
        public string ChangeNumNo(string NumNo, string OrderNo) {
            tordenia.os.WSProxy.ChangeNumNoRequest inValue = new tordenia.os.WSProxy.ChangeNumNoRequest();
            inValue.Body = new tordenia.os.WSProxy.ChangeNumNoRequestBody();
            inValue.Body.NumNo = NumNo;
            inValue.Body.OrderNo = OrderNo;
            tordenia.os.WSProxy.ChangeNumNoResponse retVal = ((tordenia.os.WSProxy.OrderHanddleSoap)(this)).ChangeNumNo(inValue);
            return retVal.Body.ChangeNumNoResult;
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        tordenia.os.WSProxy.GetOrderListResponse tordenia.os.WSProxy.OrderHanddleSoap.GetOrderList(tordenia.os.WSProxy.GetOrderListRequest request) {
            return base.Channel.GetOrderList(request);
        }
        
        public string GetOrderList(int PageSize, int PageIndex, string Alipay) {
            tordenia.os.WSProxy.GetOrderListRequest inValue = new tordenia.os.WSProxy.GetOrderListRequest();
            inValue.Body = new tordenia.os.WSProxy.GetOrderListRequestBody();
            inValue.Body.PageSize = PageSize;
            inValue.Body.PageIndex = PageIndex;
            inValue.Body.Alipay = Alipay;
            tordenia.os.WSProxy.GetOrderListResponse retVal = ((tordenia.os.WSProxy.OrderHanddleSoap)(this)).GetOrderList(inValue);
            return retVal.Body.GetOrderListResult;
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        tordenia.os.WSProxy.GetOrderNoStateResponse tordenia.os.WSProxy.OrderHanddleSoap.GetOrderNoState(tordenia.os.WSProxy.GetOrderNoStateRequest request) {
            return base.Channel.GetOrderNoState(request);
        }
        
        public int GetOrderNoState(string CardID) {
            tordenia.os.WSProxy.GetOrderNoStateRequest inValue = new tordenia.os.WSProxy.GetOrderNoStateRequest();
            inValue.Body = new tordenia.os.WSProxy.GetOrderNoStateRequestBody();
            inValue.Body.CardID = CardID;
            tordenia.os.WSProxy.GetOrderNoStateResponse retVal = ((tordenia.os.WSProxy.OrderHanddleSoap)(this)).GetOrderNoState(inValue);
            return retVal.Body.GetOrderNoStateResult;
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        tordenia.os.WSProxy.SwitchResponse tordenia.os.WSProxy.OrderHanddleSoap.Switch(tordenia.os.WSProxy.SwitchRequest request) {
            return base.Channel.Switch(request);
        }
        
        public tordenia.CATone.WSModel.ResultInfo Switch(ushort address, ushort localAddress, string sign, string signTime) {
            tordenia.os.WSProxy.SwitchRequest inValue = new tordenia.os.WSProxy.SwitchRequest();
            inValue.Body = new tordenia.os.WSProxy.SwitchRequestBody();
            inValue.Body.address = address;
            inValue.Body.localAddress = localAddress;
            inValue.Body.sign = sign;
            inValue.Body.signTime = signTime;
            tordenia.os.WSProxy.SwitchResponse retVal = ((tordenia.os.WSProxy.OrderHanddleSoap)(this)).Switch(inValue);
            return retVal.Body.SwitchResult;
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        tordenia.os.WSProxy.SwitchOutResponse tordenia.os.WSProxy.OrderHanddleSoap.SwitchOut(tordenia.os.WSProxy.SwitchOutRequest request) {
            return base.Channel.SwitchOut(request);
        }
        
        public tordenia.CATone.WSModel.ResultInfo SwitchOut(string workStationNo, string controllerNo, tordenia.os.WSProxy.Pay_Order order, string sign, string signTime) {
            tordenia.os.WSProxy.SwitchOutRequest inValue = new tordenia.os.WSProxy.SwitchOutRequest();
            inValue.Body = new tordenia.os.WSProxy.SwitchOutRequestBody();
            inValue.Body.workStationNo = workStationNo;
            inValue.Body.controllerNo = controllerNo;
            inValue.Body.order = order;
            inValue.Body.sign = sign;
            inValue.Body.signTime = signTime;
            tordenia.os.WSProxy.SwitchOutResponse retVal = ((tordenia.os.WSProxy.OrderHanddleSoap)(this)).SwitchOut(inValue);
            return retVal.Body.SwitchOutResult;
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        tordenia.os.WSProxy.GetChargeListResponse tordenia.os.WSProxy.OrderHanddleSoap.GetChargeList(tordenia.os.WSProxy.GetChargeListRequest request) {
            return base.Channel.GetChargeList(request);
        }
        
        public string GetChargeList(string operId, string workDate) {
            tordenia.os.WSProxy.GetChargeListRequest inValue = new tordenia.os.WSProxy.GetChargeListRequest();
            inValue.Body = new tordenia.os.WSProxy.GetChargeListRequestBody();
            inValue.Body.operId = operId;
            inValue.Body.workDate = workDate;
            tordenia.os.WSProxy.GetChargeListResponse retVal = ((tordenia.os.WSProxy.OrderHanddleSoap)(this)).GetChargeList(inValue);
            return retVal.Body.GetChargeListResult;
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        tordenia.os.WSProxy.GetChargeDetailResponse tordenia.os.WSProxy.OrderHanddleSoap.GetChargeDetail(tordenia.os.WSProxy.GetChargeDetailRequest request) {
            return base.Channel.GetChargeDetail(request);
        }
        
        public string GetChargeDetail(string orderNo) {
            tordenia.os.WSProxy.GetChargeDetailRequest inValue = new tordenia.os.WSProxy.GetChargeDetailRequest();
            inValue.Body = new tordenia.os.WSProxy.GetChargeDetailRequestBody();
            inValue.Body.orderNo = orderNo;
            tordenia.os.WSProxy.GetChargeDetailResponse retVal = ((tordenia.os.WSProxy.OrderHanddleSoap)(this)).GetChargeDetail(inValue);
            return retVal.Body.GetChargeDetailResult;
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        tordenia.os.WSProxy.OnlinePayResponse tordenia.os.WSProxy.OrderHanddleSoap.OnlinePay(tordenia.os.WSProxy.OnlinePayRequest request) {
            return base.Channel.OnlinePay(request);
        }
        
        public string OnlinePay(string orderNo, tordenia.os.WSProxy.PayRequestSource payRequestSource) {
            tordenia.os.WSProxy.OnlinePayRequest inValue = new tordenia.os.WSProxy.OnlinePayRequest();
            inValue.Body = new tordenia.os.WSProxy.OnlinePayRequestBody();
            inValue.Body.orderNo = orderNo;
            inValue.Body.payRequestSource = payRequestSource;
            tordenia.os.WSProxy.OnlinePayResponse retVal = ((tordenia.os.WSProxy.OrderHanddleSoap)(this)).OnlinePay(inValue);
            return retVal.Body.OnlinePayResult;
        }
    }
}

namespace Wcf.TelneViaWebService {
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ServiceModel.ServiceContractAttribute(Namespace="http://service.geweb.com", ConfigurationName="TelneViaWebService.parkingPortType")]
    public interface parkingPortType {

        [System.ServiceModel.OperationContractAttribute(Action="urn:CancelParkingFee", ReplyAction="urn:CancelParkingFeeResponse")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        [return: System.ServiceModel.MessageParameterAttribute(Name="return")]
        Wcf.TelneViaWebService.CancelParkingFeeResponse CancelParkingFee(Wcf.TelneViaWebService.CancelParkingFeeRequest request);

        [System.ServiceModel.OperationContractAttribute(Action="urn:DllGetCardParktime", ReplyAction="urn:DllGetCardParktimeResponse")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        [return: System.ServiceModel.MessageParameterAttribute(Name="return")]
        Wcf.TelneViaWebService.DllGetCardParktimeResponse DllGetCardParktime(Wcf.TelneViaWebService.DllGetCardParktimeRequest request);

        [System.ServiceModel.OperationContractAttribute(Action="urn:ProcParkingFee", ReplyAction="urn:ProcParkingFeeResponse")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        [return: System.ServiceModel.MessageParameterAttribute(Name="return")]
        Wcf.TelneViaWebService.ProcParkingFeeResponse ProcParkingFee(Wcf.TelneViaWebService.ProcParkingFeeRequest request);
    }
}
