namespace tordenia.CATone.WSProxy
{
    using tordenia.CATone.WSModel;
    using System.ServiceModel;

    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    public class CAToneDodgingTollWebServiceClient : System.ServiceModel.ClientBase<CAToneDodgingTollWebService>, CAToneDodgingTollWebService
    {
        
        public CAToneDodgingTollWebServiceClient()
        {
        }
        
        public CAToneDodgingTollWebServiceClient(string endpointConfigurationName) : 
                base(endpointConfigurationName)
        {
        }
        
        public CAToneDodgingTollWebServiceClient(string endpointConfigurationName, string remoteAddress) : 
                base(endpointConfigurationName, remoteAddress)
        {
        }
        
        public CAToneDodgingTollWebServiceClient(string endpointConfigurationName, System.ServiceModel.EndpointAddress remoteAddress) : 
                base(endpointConfigurationName, remoteAddress)
        {
        }
        
        public CAToneDodgingTollWebServiceClient(System.ServiceModel.Channels.Binding binding, System.ServiceModel.EndpointAddress remoteAddress) : 
                base(binding, remoteAddress)
        {
        }
        
        public tordenia.CATone.WSModel.ResResult GetDodgingTolls(tordenia.CATone.WSModel.DodgingTollModel condition)
        {
            return base.Channel.GetDodgingTolls(condition);
        }
    }
}
