namespace tordenia.CATone.WSProxy {
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    public class CAToneControllerWebServiceClient : System.ServiceModel.ClientBase<tordenia.CATone.WSProxy.CAToneControllerWebService>, tordenia.CATone.WSProxy.CAToneControllerWebService {
        
        public CAToneControllerWebServiceClient() {
        }
        
        public CAToneControllerWebServiceClient(string endpointConfigurationName) : 
                base(endpointConfigurationName) {
        }
        
        public CAToneControllerWebServiceClient(string endpointConfigurationName, string remoteAddress) : 
                base(endpointConfigurationName, remoteAddress) {
        }
        
        public CAToneControllerWebServiceClient(string endpointConfigurationName, System.ServiceModel.EndpointAddress remoteAddress) : 
                base(endpointConfigurationName, remoteAddress) {
        }
        
        public CAToneControllerWebServiceClient(System.ServiceModel.Channels.Binding binding, System.ServiceModel.EndpointAddress remoteAddress) : 
                base(binding, remoteAddress) {
        }
        
        public tordenia.CATone.WSModel.ResResult GetControllerListAndSave(int areaId, int userId, int opFrom) {
            return base.Channel.GetControllerListAndSave(areaId, userId, opFrom);
        }
        
        public tordenia.CATone.WSModel.ResResult GetControllerList(int areaId) {
            return base.Channel.GetControllerList(areaId);
        }
        
        public tordenia.CATone.WSModel.ResResult GetInControllerList(int areaId) {
            return base.Channel.GetInControllerList(areaId);
        }
        
        public tordenia.CATone.WSModel.ResResult GetOutControllerList(int areaId) {
            return base.Channel.GetOutControllerList(areaId);
        }
        
        public tordenia.CATone.WSModel.ResResult OpenGate(int areaId, int deviceId, int opUserId) {
            return base.Channel.OpenGate(areaId, deviceId, opUserId);
        }
        
        public tordenia.CATone.WSModel.ResResult OpenGateByNo(int areaId, string deviceNo, int opUserId) {
            return base.Channel.OpenGateByNo(areaId, deviceNo, opUserId);
        }
    }
}
