namespace tordenia.CATone.WSProxy
{
    using tordenia.CATone.WSModel;
    using System;
    using System.ServiceModel;

    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    public class CAToneDogInfoWebServiceClient : System.ServiceModel.ClientBase<CAToneDogInfoWebService>, CAToneDogInfoWebService
    {
        
        public CAToneDogInfoWebServiceClient()
        {
        }
        
        public CAToneDogInfoWebServiceClient(string endpointConfigurationName) : 
                base(endpointConfigurationName)
        {
        }
        
        public CAToneDogInfoWebServiceClient(string endpointConfigurationName, string remoteAddress) : 
                base(endpointConfigurationName, remoteAddress)
        {
        }
        
        public CAToneDogInfoWebServiceClient(string endpointConfigurationName, System.ServiceModel.EndpointAddress remoteAddress) : 
                base(endpointConfigurationName, remoteAddress)
        {
        }
        
        public CAToneDogInfoWebServiceClient(System.ServiceModel.Channels.Binding binding, System.ServiceModel.EndpointAddress remoteAddress) : 
                base(binding, remoteAddress)
        {
        }
        
        public tordenia.CATone.WSModel.ResResult GetDogInfo(long autoId)
        {
            return base.Channel.GetDogInfo(autoId);
        }
        
        public tordenia.CATone.WSModel.ResResult GetDogInfoByHardSerialNumber(string hardSerialNumber)
        {
            return base.Channel.GetDogInfoByHardSerialNumber(hardSerialNumber);
        }
        
        public tordenia.CATone.WSModel.ResResult GetDogInfoList(tordenia.CATone.WSModel.DogInfoModel condition, tordenia.CATone.WSModel.DBQueryFormat queryFormat)
        {
            return base.Channel.GetDogInfoList(condition, queryFormat);
        }
        
        public tordenia.CATone.WSModel.ResResult GetDogDelayList(tordenia.CATone.WSModel.DogDelayModel condition, tordenia.CATone.WSModel.DBQueryFormat queryFormat)
        {
            return base.Channel.GetDogDelayList(condition, queryFormat);
        }
        
        public tordenia.CATone.WSModel.ResResult AddDogInfo(tordenia.CATone.WSModel.DogInfoModel model)
        {
            return base.Channel.AddDogInfo(model);
        }
        
        public tordenia.CATone.WSModel.ResResult UpdateDogInfo(tordenia.CATone.WSModel.DogInfoModel model)
        {
            return base.Channel.UpdateDogInfo(model);
        }
        
        public tordenia.CATone.WSModel.ResResult DeleteExpireDogInfo()
        {
            return base.Channel.DeleteExpireDogInfo();
        }
        
        public tordenia.CATone.WSModel.ResResult DeleteDogInfo(long autoId, int operId)
        {
            return base.Channel.DeleteDogInfo(autoId, operId);
        }
        
        public tordenia.CATone.WSModel.ResResult DelayPark(long autoId, System.DateTime expiryDate, int operId)
        {
            return base.Channel.DelayPark(autoId, expiryDate, operId);
        }
    }
}
