namespace tordenia.CATone.WSProxy {
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    public class CAToneThirdWebServiceClient : System.ServiceModel.ClientBase<tordenia.CATone.WSProxy.CAToneThirdWebService>, tordenia.CATone.WSProxy.CAToneThirdWebService {
        
        public CAToneThirdWebServiceClient() {
        }
        
        public CAToneThirdWebServiceClient(string endpointConfigurationName) : 
                base(endpointConfigurationName) {
        }
        
        public CAToneThirdWebServiceClient(string endpointConfigurationName, string remoteAddress) : 
                base(endpointConfigurationName, remoteAddress) {
        }
        
        public CAToneThirdWebServiceClient(string endpointConfigurationName, System.ServiceModel.EndpointAddress remoteAddress) : 
                base(endpointConfigurationName, remoteAddress) {
        }
        
        public CAToneThirdWebServiceClient(System.ServiceModel.Channels.Binding binding, System.ServiceModel.EndpointAddress remoteAddress) : 
                base(binding, remoteAddress) {
        }
        
        public tordenia.CATone.WSModel.ResResult GetDiscountSet(int areaId, string platformNo, string mobile) {
            return base.Channel.GetDiscountSet(areaId, platformNo, mobile);
        }
    }
}
