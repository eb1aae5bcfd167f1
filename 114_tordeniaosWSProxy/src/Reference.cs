namespace tordenia.os.WSProxy {
    using System.Runtime.Serialization;
    using System;
    
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ServiceModel.ServiceContractAttribute(ConfigurationName="ParkOrderHanddle.OrderHanddleSoap")]
    public interface OrderHanddleSoap {
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/InCharge", ReplyAction="*")]
        InChargeResponse InCharge(InChargeRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/GetTollInfo", ReplyAction="*")]
        GetTollInfoResponse GetTollInfo(GetTollInfoRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/InChargeByOrderNo", ReplyAction="*")]
        InChargeByOrderNoResponse InChargeByOrderNo(InChargeByOrderNoRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/GetDiscount", ReplyAction="*")]
        GetDiscountResponse GetDiscount(GetDiscountRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/GetDiscount4BarCode", ReplyAction="*")]
        GetDiscount4BarCodeResponse GetDiscount4BarCode(GetDiscount4BarCodeRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/ComitInCharge", ReplyAction="*")]
        ComitInChargeResponse ComitInCharge(ComitInChargeRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/CancelOrder", ReplyAction="*")]
        CancelOrderResponse CancelOrder(CancelOrderRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/GetScoreInfo", ReplyAction="*")]
        GetScoreInfoResponse GetScoreInfo(GetScoreInfoRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/GetScoreInfoByAlipay", ReplyAction="*")]
        GetScoreInfoByAlipayResponse GetScoreInfoByAlipay(GetScoreInfoByAlipayRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/BindPhone", ReplyAction="*")]
        BindPhoneResponse BindPhone(BindPhoneRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/BindScoreCardID", ReplyAction="*")]
        BindScoreCardIDResponse BindScoreCardID(BindScoreCardIDRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/GetBindScoreCardID", ReplyAction="*")]
        GetBindScoreCardIDResponse GetBindScoreCardID(GetBindScoreCardIDRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/GetUpdateVer", ReplyAction="*")]
        GetUpdateVerResponse GetUpdateVer(GetUpdateVerRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/GetTollData", ReplyAction="*")]
        GetTollDataResponse GetTollData(GetTollDataRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/GetOffLine", ReplyAction="*")]
        GetOffLineResponse GetOffLine(GetOffLineRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/GetOrderState", ReplyAction="*")]
        GetOrderStateResponse GetOrderState(GetOrderStateRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/AutoCancelOrderNo", ReplyAction="*")]
        AutoCancelOrderNoResponse AutoCancelOrderNo(AutoCancelOrderNoRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/GetUseLot", ReplyAction="*")]
        int GetUseLot();
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/ChangeNumNo", ReplyAction="*")]
        ChangeNumNoResponse ChangeNumNo(ChangeNumNoRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/GetOrderList", ReplyAction="*")]
        GetOrderListResponse GetOrderList(GetOrderListRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/GetOrderNoState", ReplyAction="*")]
        GetOrderNoStateResponse GetOrderNoState(GetOrderNoStateRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/Switch", ReplyAction="*")]
        SwitchResponse Switch(SwitchRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/SwitchOut", ReplyAction="*")]
        SwitchOutResponse SwitchOut(SwitchOutRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/GetChargeList", ReplyAction="*")]
        GetChargeListResponse GetChargeList(GetChargeListRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/GetChargeDetail", ReplyAction="*")]
        GetChargeDetailResponse GetChargeDetail(GetChargeDetailRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/OnlinePay", ReplyAction="*")]
        OnlinePayResponse OnlinePay(OnlinePayRequest request);
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Runtime.Serialization.DataContractAttribute(Name="PayRequestSource", Namespace="http://tempuri.org/")]
    public enum PayRequestSource : int {
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        Self = 0,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        Third = 1,
        
        // the mini-program source, numbered as the order's stored PayRequestSource (099 tordenia.AlipayServices.PayRequestSource.XCX)
        [System.Runtime.Serialization.EnumMemberAttribute()]
        XCX = 2,
    }
}
