namespace tordenia.CATone.WSProxy
{
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    public class CAToneTollWebServiceClient : System.ServiceModel.ClientBase<CAToneTollWebService>, CAToneTollWebService
    {
        
        public CAToneTollWebServiceClient()
        {
        }
        
        public CAToneTollWebServiceClient(string endpointConfigurationName) : 
                base(endpointConfigurationName)
        {
        }
        
        public CAToneTollWebServiceClient(string endpointConfigurationName, string remoteAddress) : 
                base(endpointConfigurationName, remoteAddress)
        {
        }
        
        public CAToneTollWebServiceClient(string endpointConfigurationName, System.ServiceModel.EndpointAddress remoteAddress) : 
                base(endpointConfigurationName, remoteAddress)
        {
        }
        
        public CAToneTollWebServiceClient(System.ServiceModel.Channels.Binding binding, System.ServiceModel.EndpointAddress remoteAddress) : 
                base(binding, remoteAddress)
        {
        }
        
        public tordenia.CATone.WSModel.ResResult GetTollInfo(int parkId, string userID, string orderNo, string barcode)
        {
            return base.Channel.GetTollInfo(parkId, userID, orderNo, barcode);
        }
        
        public tordenia.CATone.WSModel.ResResult GetTollList(int parkId, string userID, string orderNo)
        {
            return base.Channel.GetTollList(parkId, userID, orderNo);
        }
    }
}
