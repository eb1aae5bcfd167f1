namespace tordenia.CATone.WSProxy {
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    public class CAToneCompanyWebServiceClient : System.ServiceModel.ClientBase<tordenia.CATone.WSProxy.CAToneCompanyWebService>, tordenia.CATone.WSProxy.CAToneCompanyWebService {
        
        public CAToneCompanyWebServiceClient() {
        }
        
        public CAToneCompanyWebServiceClient(string endpointConfigurationName) : 
                base(endpointConfigurationName) {
        }
        
        public CAToneCompanyWebServiceClient(string endpointConfigurationName, string remoteAddress) : 
                base(endpointConfigurationName, remoteAddress) {
        }
        
        public CAToneCompanyWebServiceClient(string endpointConfigurationName, System.ServiceModel.EndpointAddress remoteAddress) : 
                base(endpointConfigurationName, remoteAddress) {
        }
        
        public CAToneCompanyWebServiceClient(System.ServiceModel.Channels.Binding binding, System.ServiceModel.EndpointAddress remoteAddress) : 
                base(binding, remoteAddress) {
        }
        
        public tordenia.CATone.WSModel.ResResult GetCompanyListFromArea(int parkId) {
            return base.Channel.GetCompanyListFromArea(parkId);
        }
    }
}
