namespace tordenia.CATone.WSProxy
{
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    public class CAToneIntercomAdminDeviceWebServiceClient : System.ServiceModel.ClientBase<CAToneIntercomAdminDeviceWebService>, CAToneIntercomAdminDeviceWebService
    {
        
        public CAToneIntercomAdminDeviceWebServiceClient()
        {
        }
        
        public CAToneIntercomAdminDeviceWebServiceClient(string endpointConfigurationName) : 
                base(endpointConfigurationName)
        {
        }
        
        public CAToneIntercomAdminDeviceWebServiceClient(string endpointConfigurationName, string remoteAddress) : 
                base(endpointConfigurationName, remoteAddress)
        {
        }
        
        public CAToneIntercomAdminDeviceWebServiceClient(string endpointConfigurationName, System.ServiceModel.EndpointAddress remoteAddress) : 
                base(endpointConfigurationName, remoteAddress)
        {
        }
        
        public CAToneIntercomAdminDeviceWebServiceClient(System.ServiceModel.Channels.Binding binding, System.ServiceModel.EndpointAddress remoteAddress) : 
                base(binding, remoteAddress)
        {
        }
        
        public tordenia.CATone.WSModel.ResResult GetIntercomAdminDeviceList(int userId)
        {
            return base.Channel.GetIntercomAdminDeviceList(userId);
        }
        
        public tordenia.CATone.WSModel.ResResult AddIntercomAdminDevice(tordenia.CATone.WSModel.IntercomAdminDeviceModel model)
        {
            return base.Channel.AddIntercomAdminDevice(model);
        }
        
        public tordenia.CATone.WSModel.ResResult DeleteIntercomAdminDevice(int userId, int areaId, string deviceNo)
        {
            return base.Channel.DeleteIntercomAdminDevice(userId, areaId, deviceNo);
        }
        
        public tordenia.CATone.WSModel.ResResult DeleteIntercomAdminDeviceByID(long autoId)
        {
            return base.Channel.DeleteIntercomAdminDeviceByID(autoId);
        }
        
        public tordenia.CATone.WSModel.ResResult DeleteIntercomAdminDeviceByIDCollection(string autoIDs)
        {
            return base.Channel.DeleteIntercomAdminDeviceByIDCollection(autoIDs);
        }
    }
}
