namespace tordenia.CATone.WSProxy
{
    
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ServiceModel.ServiceContractAttribute(ConfigurationName="CAToneIntercomRecordWebService.IntercomRecordService")]
    public interface CAToneIntercomRecordWebService
    {
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IntercomRecordService/GetIntercomRecord", ReplyAction="http://tempuri.org/IntercomRecordService/GetIntercomRecordResponse")]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(tordenia.CATone.WSModel.IntercomRecordModel))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(tordenia.CATone.WSModel.IntercomRequestModel))]
        tordenia.CATone.WSModel.ResResult GetIntercomRecord(long recordId);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IntercomRecordService/GetIntercomRecordList", ReplyAction="http://tempuri.org/IntercomRecordService/GetIntercomRecordListResponse")]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(tordenia.CATone.WSModel.IntercomRecordModel))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(tordenia.CATone.WSModel.IntercomRequestModel))]
        tordenia.CATone.WSModel.ResResult GetIntercomRecordList(tordenia.CATone.WSModel.IntercomRecordModel model, tordenia.CATone.WSModel.DBQueryFormat queryFormat);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IntercomRecordService/AddIntercomRecord", ReplyAction="http://tempuri.org/IntercomRecordService/AddIntercomRecordResponse")]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(tordenia.CATone.WSModel.IntercomRecordModel))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(tordenia.CATone.WSModel.IntercomRequestModel))]
        tordenia.CATone.WSModel.ResResult AddIntercomRecord(tordenia.CATone.WSModel.IntercomRecordModel model);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IntercomRecordService/UpdateIntercomRecordStatus", ReplyAction="http://tempuri.org/IntercomRecordService/UpdateIntercomRecordStatusResponse")]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(tordenia.CATone.WSModel.IntercomRecordModel))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(tordenia.CATone.WSModel.IntercomRequestModel))]
        tordenia.CATone.WSModel.ResResult UpdateIntercomRecordStatus(long recordId, int status);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IntercomRecordService/UpdateIntercomRecordRoomID", ReplyAction="http://tempuri.org/IntercomRecordService/UpdateIntercomRecordRoomIDResponse")]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(tordenia.CATone.WSModel.IntercomRecordModel))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(tordenia.CATone.WSModel.IntercomRequestModel))]
        tordenia.CATone.WSModel.ResResult UpdateIntercomRecordRoomID(long recordId, string roomId);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IntercomRecordService/UpdateIntercomRecordResponseUserID", ReplyAction="http://tempuri.org/IntercomRecordService/UpdateIntercomRecordResponseUserIDResponse")]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(tordenia.CATone.WSModel.IntercomRecordModel))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(tordenia.CATone.WSModel.IntercomRequestModel))]
        tordenia.CATone.WSModel.ResResult UpdateIntercomRecordResponseUserID(long recordId, string roomId, int status, int responseUserID);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IntercomRecordService/GetIntercomRequest", ReplyAction="http://tempuri.org/IntercomRecordService/GetIntercomRequestResponse")]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(tordenia.CATone.WSModel.IntercomRequestModel))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(tordenia.CATone.WSModel.IntercomRecordModel))]
        tordenia.CATone.WSModel.ResResult GetIntercomRequest(long requestId);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IntercomRecordService/GetIntercomRequestList", ReplyAction="http://tempuri.org/IntercomRecordService/GetIntercomRequestListResponse")]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(tordenia.CATone.WSModel.IntercomRequestModel))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(tordenia.CATone.WSModel.IntercomRecordModel))]
        tordenia.CATone.WSModel.ResResult GetIntercomRequestList(tordenia.CATone.WSModel.IntercomRequestModel model, tordenia.CATone.WSModel.DBQueryFormat queryFormat);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IntercomRecordService/AddIntercomRequest", ReplyAction="http://tempuri.org/IntercomRecordService/AddIntercomRequestResponse")]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(tordenia.CATone.WSModel.IntercomRequestModel))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(tordenia.CATone.WSModel.IntercomRecordModel))]
        tordenia.CATone.WSModel.ResResult AddIntercomRequest(tordenia.CATone.WSModel.IntercomRequestModel model);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IntercomRecordService/UpdateIntercomRequestStatus", ReplyAction="http://tempuri.org/IntercomRecordService/UpdateIntercomRequestStatusResponse")]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(tordenia.CATone.WSModel.IntercomRequestModel))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(tordenia.CATone.WSModel.IntercomRecordModel))]
        tordenia.CATone.WSModel.ResResult UpdateIntercomRequestStatus(long requestId, int status);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IntercomRecordService/UpdateIntercomRequestRoomID", ReplyAction="http://tempuri.org/IntercomRecordService/UpdateIntercomRequestRoomIDResponse")]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(tordenia.CATone.WSModel.IntercomRequestModel))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(tordenia.CATone.WSModel.IntercomRecordModel))]
        tordenia.CATone.WSModel.ResResult UpdateIntercomRequestRoomID(long requestId, string roomId);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IntercomRecordService/UpdateIntercomRequestResponseUserID", ReplyAction="http://tempuri.org/IntercomRecordService/UpdateIntercomRequestResponseUserIDResponse" +
            "")]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(tordenia.CATone.WSModel.IntercomRequestModel))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(tordenia.CATone.WSModel.IntercomRecordModel))]
        tordenia.CATone.WSModel.ResResult UpdateIntercomRequestResponseUserID(long requestId, string roomId, int status, int responseUserID);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IntercomRecordService/CallDevice", ReplyAction="http://tempuri.org/IntercomRecordService/CallDeviceResponse")]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(tordenia.CATone.WSModel.IntercomRequestModel))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(tordenia.CATone.WSModel.IntercomRecordModel))]
        tordenia.CATone.WSModel.ResResult CallDevice(int areaId, int caller, string deviceNo);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IntercomRecordService/RequestIntercom", ReplyAction="http://tempuri.org/IntercomRecordService/RequestIntercomResponse")]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(tordenia.CATone.WSModel.IntercomRequestModel))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(tordenia.CATone.WSModel.IntercomRecordModel))]
        tordenia.CATone.WSModel.ResResult RequestIntercom(long recordId, string roomId);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IntercomRecordService/UpdateIntercomRecord", ReplyAction="http://tempuri.org/IntercomRecordService/UpdateIntercomRecordResponse")]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(tordenia.CATone.WSModel.IntercomRequestModel))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(tordenia.CATone.WSModel.IntercomRecordModel))]
        tordenia.CATone.WSModel.ResResult UpdateIntercomRecord(long recordId, int status);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IntercomRecordService/ConnectIntercomRequest", ReplyAction="http://tempuri.org/IntercomRecordService/ConnectIntercomRequestResponse")]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(tordenia.CATone.WSModel.IntercomRequestModel))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(tordenia.CATone.WSModel.IntercomRecordModel))]
        tordenia.CATone.WSModel.ResResult ConnectIntercomRequest(long requestId, int userId);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IntercomRecordService/StopIntercom", ReplyAction="http://tempuri.org/IntercomRecordService/StopIntercomResponse")]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(tordenia.CATone.WSModel.IntercomRequestModel))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(tordenia.CATone.WSModel.IntercomRecordModel))]
        tordenia.CATone.WSModel.ResResult StopIntercom(long recordId);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IntercomRecordService/IgnoreIntercomRequest", ReplyAction="http://tempuri.org/IntercomRecordService/IgnoreIntercomRequestResponse")]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(tordenia.CATone.WSModel.IntercomRequestModel))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(tordenia.CATone.WSModel.IntercomRecordModel))]
        tordenia.CATone.WSModel.ResResult IgnoreIntercomRequest(int userId, long requestId);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IntercomRecordService/AllIgnoreIntercomRequest", ReplyAction="http://tempuri.org/IntercomRecordService/AllIgnoreIntercomRequestResponse")]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(tordenia.CATone.WSModel.IntercomRequestModel))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(tordenia.CATone.WSModel.IntercomRecordModel))]
        tordenia.CATone.WSModel.ResResult AllIgnoreIntercomRequest(tordenia.CATone.WSModel.IntercomRequestModel request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IntercomRecordService/ConsumeIntercomSubscribeRecords", ReplyAction="http://tempuri.org/IntercomRecordService/ConsumeIntercomSubscribeRecordsResponse")]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(tordenia.CATone.WSModel.IntercomSubscribeModel))]
        tordenia.CATone.WSModel.ResResult ConsumeIntercomSubscribeRecords(tordenia.CATone.WSModel.IntercomConsumeModel consumeInfo);
    }
}
