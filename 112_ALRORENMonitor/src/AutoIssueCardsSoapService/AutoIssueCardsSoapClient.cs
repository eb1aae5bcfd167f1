namespace ALROREN.Monitor.AutoIssueCardsSoapService {
    
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    public class AutoIssueCardsSoapClient : System.ServiceModel.ClientBase<AutoIssueCardsSoap>, AutoIssueCardsSoap {
        
        public AutoIssueCardsSoapClient() {
        }
        
        public AutoIssueCardsSoapClient(string endpointConfigurationName) : 
                base(endpointConfigurationName) {
        }
        
        public AutoIssueCardsSoapClient(string endpointConfigurationName, string remoteAddress) : 
                base(endpointConfigurationName, remoteAddress) {
        }
        
        public AutoIssueCardsSoapClient(string endpointConfigurationName, System.ServiceModel.EndpointAddress remoteAddress) : 
                base(endpointConfigurationName, remoteAddress) {
        }
        
        public AutoIssueCardsSoapClient(System.ServiceModel.Channels.Binding binding, System.ServiceModel.EndpointAddress remoteAddress) : 
                base(binding, remoteAddress) {
        }
        
        public bool IssueCards(int opType) {
            return base.Channel.IssueCards(opType);
        }
    }
}
