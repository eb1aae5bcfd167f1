namespace tordenia.CATone.WSProxy
{
    using tordenia.CATone.WSModel;
    using System.ServiceModel;

    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    public class CAToneAcssInOutWebServiceClient : System.ServiceModel.ClientBase<CAToneAcssInOutWebService>, CAToneAcssInOutWebService
    {
        
        public CAToneAcssInOutWebServiceClient()
        {
        }
        
        public CAToneAcssInOutWebServiceClient(string endpointConfigurationName) : 
                base(endpointConfigurationName)
        {
        }
        
        public CAToneAcssInOutWebServiceClient(string endpointConfigurationName, string remoteAddress) : 
                base(endpointConfigurationName, remoteAddress)
        {
        }
        
        public CAToneAcssInOutWebServiceClient(string endpointConfigurationName, System.ServiceModel.EndpointAddress remoteAddress) : 
                base(endpointConfigurationName, remoteAddress)
        {
        }
        
        public CAToneAcssInOutWebServiceClient(System.ServiceModel.Channels.Binding binding, System.ServiceModel.EndpointAddress remoteAddress) : 
                base(binding, remoteAddress)
        {
        }
        
        public tordenia.CATone.WSModel.ResResult GetList(tordenia.CATone.WSModel.AcssInOutCondition condition, int rowCount, int pageNo)
        {
            return base.Channel.GetList(condition, rowCount, pageNo);
        }
        
        public bool Add(tordenia.CATone.WSModel.AcssInOutModel model)
        {
            return base.Channel.Add(model);
        }
        
        public tordenia.CATone.WSModel.ResResult Get(int autoId)
        {
            return base.Channel.Get(autoId);
        }
    }
}
