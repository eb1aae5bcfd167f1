namespace tordenia.CATone.WSProxy {
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    public class CAToneGateInOutWebServiceClient : System.ServiceModel.ClientBase<tordenia.CATone.WSProxy.CAToneGateInOutWebService>, tordenia.CATone.WSProxy.CAToneGateInOutWebService {
        
        public CAToneGateInOutWebServiceClient() {
        }
        
        public CAToneGateInOutWebServiceClient(string endpointConfigurationName) : 
                base(endpointConfigurationName) {
        }
        
        public CAToneGateInOutWebServiceClient(string endpointConfigurationName, string remoteAddress) : 
                base(endpointConfigurationName, remoteAddress) {
        }
        
        public CAToneGateInOutWebServiceClient(string endpointConfigurationName, System.ServiceModel.EndpointAddress remoteAddress) : 
                base(endpointConfigurationName, remoteAddress) {
        }
        
        public CAToneGateInOutWebServiceClient(System.ServiceModel.Channels.Binding binding, System.ServiceModel.EndpointAddress remoteAddress) : 
                base(binding, remoteAddress) {
        }
        
        public tordenia.CATone.WSModel.ResResult GetList(tordenia.CATone.WSModel.GateInOutCondition condition, int rowCount, int pageNo) {
            return base.Channel.GetList(condition, rowCount, pageNo);
        }
        
        public int Add(tordenia.CATone.WSModel.GateInOutModel model) {
            return base.Channel.Add(model);
        }
        
        public tordenia.CATone.WSModel.ResResult Get(int autoId) {
            return base.Channel.Get(autoId);
        }
    }
}
