namespace tordenia.CATone.WSProxy
{
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    public class DynamicCodeWebServiceClient : System.ServiceModel.ClientBase<DynamicCodeWebService>, DynamicCodeWebService
    {

        public DynamicCodeWebServiceClient()
        {
        }

        public DynamicCodeWebServiceClient(string endpointConfigurationName) :
                base(endpointConfigurationName)
        {
        }

        public DynamicCodeWebServiceClient(string endpointConfigurationName, string remoteAddress) :
                base(endpointConfigurationName, remoteAddress)
        {
        }

        public DynamicCodeWebServiceClient(string endpointConfigurationName, System.ServiceModel.EndpointAddress remoteAddress) :
                base(endpointConfigurationName, remoteAddress)
        {
        }

        public DynamicCodeWebServiceClient(System.ServiceModel.Channels.Binding binding, System.ServiceModel.EndpointAddress remoteAddress) :
                base(binding, remoteAddress)
        {
        }

        public tordenia.CATone.WSModel.ResResult GetDynamicCode(string dynamicCode)
        {
            return base.Channel.GetDynamicCode(dynamicCode);
        }

        public tordenia.CATone.WSModel.ResResult GetDynamicCodeList(tordenia.CATone.WSModel.DynamicCodeModel condition, tordenia.CATone.WSModel.DBQueryFormat queryFormat)
        {
            return base.Channel.GetDynamicCodeList(condition, queryFormat);
        }

        public tordenia.CATone.WSModel.ResResult AddDynamicCode(tordenia.CATone.WSModel.DynamicCodeModel model)
        {
            return base.Channel.AddDynamicCode(model);
        }

        public tordenia.CATone.WSModel.ResResult DeleteExpireDynamicCode()
        {
            return base.Channel.DeleteExpireDynamicCode();
        }
    }
}
