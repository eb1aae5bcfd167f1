namespace tordenia.CATone.WSProxy
{
    using tordenia.CATone.WSModel;
    using System.ServiceModel;

    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    public class CAToneAdWebServiceClient : System.ServiceModel.ClientBase<CAToneAdWebService>, CAToneAdWebService
    {
        
        public CAToneAdWebServiceClient()
        {
        }
        
        public CAToneAdWebServiceClient(string endpointConfigurationName) : 
                base(endpointConfigurationName)
        {
        }
        
        public CAToneAdWebServiceClient(string endpointConfigurationName, string remoteAddress) : 
                base(endpointConfigurationName, remoteAddress)
        {
        }
        
        public CAToneAdWebServiceClient(string endpointConfigurationName, System.ServiceModel.EndpointAddress remoteAddress) : 
                base(endpointConfigurationName, remoteAddress)
        {
        }
        
        public CAToneAdWebServiceClient(System.ServiceModel.Channels.Binding binding, System.ServiceModel.EndpointAddress remoteAddress) : 
                base(binding, remoteAddress)
        {
        }
        
        public tordenia.CATone.WSModel.ResResult InitParkInfo(tordenia.CATone.WSModel.AdVendorModel adVendor)
        {
            return base.Channel.InitParkInfo(adVendor);
        }
        
        public tordenia.CATone.WSModel.ResResult GetAdInfo(tordenia.CATone.WSModel.AdVendorModel adVendor, tordenia.CATone.WSModel.AdConfigModel adConfig)
        {
            return base.Channel.GetAdInfo(adVendor, adConfig);
        }
        
        public tordenia.CATone.WSModel.ResResult GetAdInfoList(tordenia.CATone.WSModel.AdConfigModel condition)
        {
            return base.Channel.GetAdInfoList(condition);
        }
        
        public tordenia.CATone.WSModel.ResResult UpdateAreaListToCache()
        {
            return base.Channel.UpdateAreaListToCache();
        }
    }
}
