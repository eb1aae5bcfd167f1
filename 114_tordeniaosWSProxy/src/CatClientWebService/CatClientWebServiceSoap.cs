namespace tordenia.os.WSProxy.CatClientWebService {
    using System;
    using tordenia.os.WSModel;
    
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ServiceModel.ServiceContractAttribute(Namespace="http://app.tordenia.cn/", ConfigurationName="CatClientWebService.CatClientServiceSoap")]
    public interface CatClientWebServiceSoap {
        
        [System.ServiceModel.OperationContractAttribute(Action="http://app.tordenia.cn/PushWxRecoveryInfoToCarowners", ReplyAction="*")]
        PushWxRecoveryInfoToCarownersResponse PushWxRecoveryInfoToCarowners(PushWxRecoveryInfoToCarownersRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://app.tordenia.cn/UpdateBerthMap", ReplyAction="*")]
        UpdateBerthMapResponse UpdateBerthMap(UpdateBerthMapRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://app.tordenia.cn/GetUnifiedReceivablesQrcode", ReplyAction="*")]
        GetUnifiedReceivablesQrcodeResponse GetUnifiedReceivablesQrcode(GetUnifiedReceivablesQrcodeRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://app.tordenia.cn/WxMicroPay", ReplyAction="*")]
        WxMicroPayResponse WxMicroPay(WxMicroPayRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://app.tordenia.cn/AlipayMicroPay", ReplyAction="*")]
        AlipayMicroPayResponse AlipayMicroPay(AlipayMicroPayRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://app.tordenia.cn/PosMicroPay", ReplyAction="*")]
        PosMicroPayResponse PosMicroPay(PosMicroPayRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://app.tordenia.cn/CcbMicroPay", ReplyAction="*")]
        CcbMicroPayResponse CcbMicroPay(CcbMicroPayRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://app.tordenia.cn/BcmMicroPay", ReplyAction="*")]
        BcmMicroPayResponse BcmMicroPay(BcmMicroPayRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://app.tordenia.cn/AllinPayMicroPay", ReplyAction="*")]
        AllinPayMicroPayResponse AllinPayMicroPay(AllinPayMicroPayRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://app.tordenia.cn/CmbMicroPay", ReplyAction="*")]
        CmbMicroPayResponse CmbMicroPay(CmbMicroPayRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://app.tordenia.cn/UnifiedPayNoPsw", ReplyAction="*")]
        UnifiedPayNoPswResponse UnifiedPayNoPsw(UnifiedPayNoPswRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://app.tordenia.cn/WxPayParkIn", ReplyAction="*")]
        WxPayParkInResponse WxPayParkIn(WxPayParkInRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://app.tordenia.cn/UnifiedPayNoPswRefund", ReplyAction="*")]
        UnifiedPayNoPswRefundResponse UnifiedPayNoPswRefund(UnifiedPayNoPswRefundRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://app.tordenia.cn/UnifiedRefund", ReplyAction="*")]
        UnifiedRefundResponse UnifiedRefund(UnifiedRefundRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://app.tordenia.cn/GetDynamicInQrcode", ReplyAction="*")]
        GetDynamicInQrcodeResponse GetDynamicInQrcode(GetDynamicInQrcodeRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://app.tordenia.cn/GetDynamicOutQrcode", ReplyAction="*")]
        GetDynamicOutQrcodeResponse GetDynamicOutQrcode(GetDynamicOutQrcodeRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://app.tordenia.cn/GetParkPayQrcode", ReplyAction="*")]
        GetParkPayQrcodeResponse GetParkPayQrcode(GetParkPayQrcodeRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://app.tordenia.cn/GetSelfFindCarQrcode", ReplyAction="*")]
        GetSelfFindCarQrcodeResponse GetSelfFindCarQrcode(GetSelfFindCarQrcodeRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://app.tordenia.cn/GetBusinessFixedQrcode", ReplyAction="*")]
        GetBusinessFixedQrcodeResponse GetBusinessFixedQrcode(GetBusinessFixedQrcodeRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://app.tordenia.cn/SendParkInTemplateMsg", ReplyAction="*")]
        SendParkInTemplateMsgResponse SendParkInTemplateMsg(SendParkInTemplateMsgRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://app.tordenia.cn/SendAcssInTemplateMsg", ReplyAction="*")]
        SendAcssInTemplateMsgResponse SendAcssInTemplateMsg(SendAcssInTemplateMsgRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://app.tordenia.cn/SendAcssOutTemplateMsg", ReplyAction="*")]
        SendAcssOutTemplateMsgResponse SendAcssOutTemplateMsg(SendAcssOutTemplateMsgRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://app.tordenia.cn/SendParkOutTemplateMsg", ReplyAction="*")]
        SendParkOutTemplateMsgResponse SendParkOutTemplateMsg(SendParkOutTemplateMsgRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://app.tordenia.cn/SendParkLocationTemplateMsg", ReplyAction="*")]
        SendParkLocationTemplateMsgResponse SendParkLocationTemplateMsg(SendParkLocationTemplateMsgRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://app.tordenia.cn/SendEInvoiceOpenTemplateMsg", ReplyAction="*")]
        SendEInvoiceOpenTemplateMsgResponse SendEInvoiceOpenTemplateMsg(SendEInvoiceOpenTemplateMsgRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://app.tordenia.cn/SendEInvoiceOpenRemindNumberMsg", ReplyAction="*")]
        SendEInvoiceOpenRemindNumberMsgResponse SendEInvoiceOpenRemindNumberMsg(SendEInvoiceOpenRemindNumberMsgRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://app.tordenia.cn/SendVisitorMsg", ReplyAction="*")]
        SendVisitorMsgResponse SendVisitorMsg(SendVisitorMsgRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://app.tordenia.cn/UpdateAreaCache", ReplyAction="*")]
        UpdateAreaCacheResponse UpdateAreaCache(UpdateAreaCacheRequest request);
    }
}
