namespace tordenia.CATone.WSProxy
{
    using tordenia.CATone.WSModel;
    using System.ServiceModel;

    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    public class VisitorOrderServiceClient : System.ServiceModel.ClientBase<VisitorOrderService>, VisitorOrderService
    {
        
        public VisitorOrderServiceClient()
        {
        }
        
        public VisitorOrderServiceClient(string endpointConfigurationName) : 
                base(endpointConfigurationName)
        {
        }
        
        public VisitorOrderServiceClient(string endpointConfigurationName, string remoteAddress) : 
                base(endpointConfigurationName, remoteAddress)
        {
        }
        
        public VisitorOrderServiceClient(string endpointConfigurationName, System.ServiceModel.EndpointAddress remoteAddress) : 
                base(endpointConfigurationName, remoteAddress)
        {
        }
        
        public VisitorOrderServiceClient(System.ServiceModel.Channels.Binding binding, System.ServiceModel.EndpointAddress remoteAddress) : 
                base(binding, remoteAddress)
        {
        }
        
        public tordenia.CATone.WSModel.ResResult GetVisitorOrder(long autoID)
        {
            return base.Channel.GetVisitorOrder(autoID);
        }
        
        public tordenia.CATone.WSModel.ResResult GetVisitorOrderList(int cUserID)
        {
            return base.Channel.GetVisitorOrderList(cUserID);
        }
        
        public tordenia.CATone.WSModel.ResResult GetVisitorOrderListByConditions(tordenia.CATone.WSModel.VisitorOrderModel model, tordenia.CATone.WSModel.DBQueryFormat queryFormat = null)
        {
            return base.Channel.GetVisitorOrderListByConditions(model, queryFormat);
        }
        
        public tordenia.CATone.WSModel.ResResult AddVisitorOrderModel(tordenia.CATone.WSModel.VisitorOrderModel model)
        {
            return base.Channel.AddVisitorOrderModel(model);
        }
        
        public tordenia.CATone.WSModel.ResResult ConfirmVisitorOrder(int msgId, long autoID, int orderStatus)
        {
            return base.Channel.ConfirmVisitorOrder(msgId, autoID, orderStatus);
        }
        
        public tordenia.CATone.WSModel.ResResult UpdataVisitorOrderByOrderNo(string orderNo, int orderStatus)
        {
            return base.Channel.UpdataVisitorOrderByOrderNo(orderNo, orderStatus);
        }
    }
}
