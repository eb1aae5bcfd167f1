namespace tordenia.CATone.WSProxy
{
    
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    public class CAToneIntercomRecordWebServiceClient : System.ServiceModel.ClientBase<CAToneIntercomRecordWebService>, CAToneIntercomRecordWebService
    {
        
        public CAToneIntercomRecordWebServiceClient()
        {
        }
        
        public CAToneIntercomRecordWebServiceClient(string endpointConfigurationName) : 
                base(endpointConfigurationName)
        {
        }
        
        public CAToneIntercomRecordWebServiceClient(string endpointConfigurationName, string remoteAddress) : 
                base(endpointConfigurationName, remoteAddress)
        {
        }
        
        public CAToneIntercomRecordWebServiceClient(string endpointConfigurationName, System.ServiceModel.EndpointAddress remoteAddress) : 
                base(endpointConfigurationName, remoteAddress)
        {
        }
        
        public CAToneIntercomRecordWebServiceClient(System.ServiceModel.Channels.Binding binding, System.ServiceModel.EndpointAddress remoteAddress) : 
                base(binding, remoteAddress)
        {
        }
        
        public tordenia.CATone.WSModel.ResResult GetIntercomRecord(long recordId)
        {
            return base.Channel.GetIntercomRecord(recordId);
        }
        
        public tordenia.CATone.WSModel.ResResult GetIntercomRecordList(tordenia.CATone.WSModel.IntercomRecordModel model, tordenia.CATone.WSModel.DBQueryFormat queryFormat)
        {
            return base.Channel.GetIntercomRecordList(model, queryFormat);
        }
        
        public tordenia.CATone.WSModel.ResResult AddIntercomRecord(tordenia.CATone.WSModel.IntercomRecordModel model)
        {
            return base.Channel.AddIntercomRecord(model);
        }
        
        public tordenia.CATone.WSModel.ResResult UpdateIntercomRecordStatus(long recordId, int status)
        {
            return base.Channel.UpdateIntercomRecordStatus(recordId, status);
        }
        
        public tordenia.CATone.WSModel.ResResult UpdateIntercomRecordRoomID(long recordId, string roomId)
        {
            return base.Channel.UpdateIntercomRecordRoomID(recordId, roomId);
        }
        
        public tordenia.CATone.WSModel.ResResult UpdateIntercomRecordResponseUserID(long recordId, string roomId, int status, int responseUserID)
        {
            return base.Channel.UpdateIntercomRecordResponseUserID(recordId, roomId, status, responseUserID);
        }
        
        public tordenia.CATone.WSModel.ResResult GetIntercomRequest(long requestId)
        {
            return base.Channel.GetIntercomRequest(requestId);
        }
        
        public tordenia.CATone.WSModel.ResResult GetIntercomRequestList(tordenia.CATone.WSModel.IntercomRequestModel model, tordenia.CATone.WSModel.DBQueryFormat queryFormat)
        {
            return base.Channel.GetIntercomRequestList(model, queryFormat);
        }
        
        public tordenia.CATone.WSModel.ResResult AddIntercomRequest(tordenia.CATone.WSModel.IntercomRequestModel model)
        {
            return base.Channel.AddIntercomRequest(model);
        }
        
        public tordenia.CATone.WSModel.ResResult UpdateIntercomRequestStatus(long requestId, int status)
        {
            return base.Channel.UpdateIntercomRequestStatus(requestId, status);
        }
        
        public tordenia.CATone.WSModel.ResResult UpdateIntercomRequestRoomID(long requestId, string roomId)
        {
            return base.Channel.UpdateIntercomRequestRoomID(requestId, roomId);
        }
        
        public tordenia.CATone.WSModel.ResResult UpdateIntercomRequestResponseUserID(long requestId, string roomId, int status, int responseUserID)
        {
            return base.Channel.UpdateIntercomRequestResponseUserID(requestId, roomId, status, responseUserID);
        }
        
        public tordenia.CATone.WSModel.ResResult CallDevice(int areaId, int caller, string deviceNo)
        {
            return base.Channel.CallDevice(areaId, caller, deviceNo);
        }
        
        public tordenia.CATone.WSModel.ResResult RequestIntercom(long recordId, string roomId)
        {
            return base.Channel.RequestIntercom(recordId, roomId);
        }
        
        public tordenia.CATone.WSModel.ResResult UpdateIntercomRecord(long recordId, int status)
        {
            return base.Channel.UpdateIntercomRecord(recordId, status);
        }
        
        public tordenia.CATone.WSModel.ResResult ConnectIntercomRequest(long requestId, int userId)
        {
            return base.Channel.ConnectIntercomRequest(requestId, userId);
        }
        
        public tordenia.CATone.WSModel.ResResult StopIntercom(long recordId)
        {
            return base.Channel.StopIntercom(recordId);
        }
        
        public tordenia.CATone.WSModel.ResResult IgnoreIntercomRequest(int userId, long requestId)
        {
            return base.Channel.IgnoreIntercomRequest(userId, requestId);
        }
        
        public tordenia.CATone.WSModel.ResResult AllIgnoreIntercomRequest(tordenia.CATone.WSModel.IntercomRequestModel request)
        {
            return base.Channel.AllIgnoreIntercomRequest(request);
        }
        
        public tordenia.CATone.WSModel.ResResult ConsumeIntercomSubscribeRecords(tordenia.CATone.WSModel.IntercomConsumeModel consumeInfo)
        {
            return base.Channel.ConsumeIntercomSubscribeRecords(consumeInfo);
        }
    }
}
