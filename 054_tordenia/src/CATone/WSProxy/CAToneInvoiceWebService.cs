namespace tordenia.CATone.WSProxy
{
    using System;
    
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ServiceModel.ServiceContractAttribute(ConfigurationName="CAToneInvoiceWebService.InvoiceService")]
    public interface CAToneInvoiceWebService {
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/InvoiceService/GetEInvoice", ReplyAction="http://tempuri.org/InvoiceService/GetEInvoiceResponse")]
        tordenia.CATone.WSModel.ResResult GetEInvoice(long einvoiceId);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/InvoiceService/GetEInvoiceByEInvoiceNo", ReplyAction="http://tempuri.org/InvoiceService/GetEInvoiceByEInvoiceNoResponse")]
        tordenia.CATone.WSModel.ResResult GetEInvoiceByEInvoiceNo(string ienvoiceNo);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/InvoiceService/GetEInvoiceList", ReplyAction="http://tempuri.org/InvoiceService/GetEInvoiceListResponse")]
        tordenia.CATone.WSModel.ResResult GetEInvoiceList(tordenia.CATone.WSModel.EInvoiceModel condition, tordenia.CATone.WSModel.DBQueryFormat queryFormat);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/InvoiceService/AddEInvoice", ReplyAction="http://tempuri.org/InvoiceService/AddEInvoiceResponse")]
        tordenia.CATone.WSModel.ResResult AddEInvoice(tordenia.CATone.WSModel.EInvoiceModel einvoice);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/InvoiceService/OpenEInvoice", ReplyAction="http://tempuri.org/InvoiceService/OpenEInvoiceResponse")]
        tordenia.CATone.WSModel.ResResult OpenEInvoice(tordenia.CATone.WSModel.EInvoiceModel einvoice);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/InvoiceService/OpenEinvoiceAndNotify", ReplyAction="http://tempuri.org/InvoiceService/OpenEinvoiceAndNotifyResponse")]
        tordenia.CATone.WSModel.ResResult OpenEinvoiceAndNotify(tordenia.CATone.WSModel.EInvoiceModel einvoiceModel);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/InvoiceService/UpdateEInvoiceNumber", ReplyAction="http://tempuri.org/InvoiceService/UpdateEInvoiceNumberResponse")]
        tordenia.CATone.WSModel.ResResult UpdateEInvoiceNumber(long einvoiceId, string einvoiceCode, string einvoiceNumber, int status);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/InvoiceService/UpdateEInvoiceOpenResult", ReplyAction="http://tempuri.org/InvoiceService/UpdateEInvoiceOpenResultResponse")]
        tordenia.CATone.WSModel.ResResult UpdateEInvoiceOpenResult(long einvoiceId);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/InvoiceService/SubmitEInvoiceOpenResult", ReplyAction="http://tempuri.org/InvoiceService/SubmitEInvoiceOpenResultResponse")]
        tordenia.CATone.WSModel.ResResult SubmitEInvoiceOpenResult(tordenia.CATone.WSModel.EInvoiceModel einvoice, tordenia.CATone.WSModel.AreaParamsModel areaParams);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/InvoiceService/GetEInvoiceBuyerHistory", ReplyAction="http://tempuri.org/InvoiceService/GetEInvoiceBuyerHistoryResponse")]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(tordenia.CATone.WSModel.EInvoiceBuyerHistoryModel))]
        tordenia.CATone.WSModel.ResResult GetEInvoiceBuyerHistory(long autoId);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/InvoiceService/GetEInvoiceBuyerHistoryListByUserID", ReplyAction="http://tempuri.org/InvoiceService/GetEInvoiceBuyerHistoryListByUserIDResponse")]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(tordenia.CATone.WSModel.EInvoiceBuyerHistoryModel))]
        tordenia.CATone.WSModel.ResResult GetEInvoiceBuyerHistoryListByUserID(int userId);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/InvoiceService/InvoiceRed", ReplyAction="http://tempuri.org/InvoiceService/InvoiceRedResponse")]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(tordenia.CATone.WSModel.RedEInvoiceModel))]
        tordenia.CATone.WSModel.ResResult InvoiceRed(tordenia.CATone.WSModel.EInvoiceModel eInvoice, tordenia.CATone.WSModel.AreaParamsModel areaParams);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/InvoiceService/GetRedEInvoiceList", ReplyAction="http://tempuri.org/InvoiceService/GetRedEInvoiceListResponse")]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(tordenia.CATone.WSModel.RedEInvoiceModel))]
        tordenia.CATone.WSModel.ResResult GetRedEInvoiceList(tordenia.CATone.WSModel.RedEInvoiceModel condition, tordenia.CATone.WSModel.DBQueryFormat queryFormat);
    }
}
