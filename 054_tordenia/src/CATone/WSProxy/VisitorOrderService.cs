namespace tordenia.CATone.WSProxy {
    using System;
    using System.CodeDom.Compiler;
    using System.ServiceModel;
    using tordenia.CATone.WSModel;
    
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ServiceModel.ServiceContractAttribute(ConfigurationName="VisitorOrderWebService.VisitorOrderService")]
    public interface VisitorOrderService {
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/VisitorOrderService/GetVisitorOrder", ReplyAction="http://tempuri.org/VisitorOrderService/GetVisitorOrderResponse")]
        tordenia.CATone.WSModel.ResResult GetVisitorOrder(long autoID);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/VisitorOrderService/GetVisitorOrderList", ReplyAction="http://tempuri.org/VisitorOrderService/GetVisitorOrderListResponse")]
        tordenia.CATone.WSModel.ResResult GetVisitorOrderList(int cUserID);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/VisitorOrderService/GetVisitorOrderListByConditions", ReplyAction="http://tempuri.org/VisitorOrderService/GetVisitorOrderListByConditionsResponse")]
        tordenia.CATone.WSModel.ResResult GetVisitorOrderListByConditions(tordenia.CATone.WSModel.VisitorOrderModel model, tordenia.CATone.WSModel.DBQueryFormat queryFormat = null);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/VisitorOrderService/AddVisitorOrderModel", ReplyAction="http://tempuri.org/VisitorOrderService/AddVisitorOrderModelResponse")]
        tordenia.CATone.WSModel.ResResult AddVisitorOrderModel(tordenia.CATone.WSModel.VisitorOrderModel model);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/VisitorOrderService/ConfirmVisitorOrder", ReplyAction="http://tempuri.org/VisitorOrderService/ConfirmVisitorOrderResponse")]
        tordenia.CATone.WSModel.ResResult ConfirmVisitorOrder(int msgId, long autoID, int orderStatus);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/VisitorOrderService/UpdataVisitorOrderByOrderNo", ReplyAction="http://tempuri.org/VisitorOrderService/UpdataVisitorOrderByOrderNoResponse")]
        tordenia.CATone.WSModel.ResResult UpdataVisitorOrderByOrderNo(string orderNo, int orderStatus);
    }
}
