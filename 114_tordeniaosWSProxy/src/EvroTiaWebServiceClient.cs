namespace tordenia.os.WSProxy {
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    public class EvroTiaWebServiceClient : System.ServiceModel.ClientBase<EvroTiaWebServiceSoap>, EvroTiaWebServiceSoap {
        
        public EvroTiaWebServiceClient() {
        }
        
        public EvroTiaWebServiceClient(string endpointConfigurationName) : 
                base(endpointConfigurationName) {
        }
        
        public EvroTiaWebServiceClient(string endpointConfigurationName, string remoteAddress) : 
                base(endpointConfigurationName, remoteAddress) {
        }
        
        public EvroTiaWebServiceClient(string endpointConfigurationName, System.ServiceModel.EndpointAddress remoteAddress) : 
                base(endpointConfigurationName, remoteAddress) {
        }
        
        public EvroTiaWebServiceClient(System.ServiceModel.Channels.Binding binding, System.ServiceModel.EndpointAddress remoteAddress) : 
                base(binding, remoteAddress) {
        }
        
        public string CurInHospPatient(string strxml) {
            return base.Channel.CurInHospPatient(strxml);
        }
        
        public string WorkerPaiBanInfo(string strxml) {
            return base.Channel.WorkerPaiBanInfo(strxml);
        }
    }
}
