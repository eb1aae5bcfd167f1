namespace tordenia.CATone.WSProxy
{
    using System;
    using System.CodeDom.Compiler;
    using System.ServiceModel;
    
    
    [GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [ServiceContractAttribute(ConfigurationName="CAToneMsgWebService.MsgService")]
    public interface CAToneMsgWebService {
        
        [OperationContractAttribute(Action="http://tempuri.org/MsgService/GetMsg", ReplyAction="http://tempuri.org/MsgService/GetMsgResponse")]
        [ServiceKnownTypeAttribute(typeof(tordenia.CATone.WSModel.MsgModel))]
        tordenia.CATone.WSModel.ResResult GetMsg(long msgId);
        
        [OperationContractAttribute(Action="http://tempuri.org/MsgService/GetMsgBySourceKey", ReplyAction="http://tempuri.org/MsgService/GetMsgBySourceKeyResponse")]
        tordenia.CATone.WSModel.ResResult GetMsgBySourceKey(string sourceKey);
        
        [OperationContractAttribute(Action="http://tempuri.org/MsgService/GetNewMsgList", ReplyAction="http://tempuri.org/MsgService/GetNewMsgListResponse")]
        [ServiceKnownTypeAttribute(typeof(tordenia.CATone.WSModel.MsgModel))]
        tordenia.CATone.WSModel.ResResult GetNewMsgList(int userId, long afterMsgId=0);
        
        [OperationContractAttribute(Action="http://tempuri.org/MsgService/GetMsgList", ReplyAction="http://tempuri.org/MsgService/GetMsgListResponse")]
        [ServiceKnownTypeAttribute(typeof(tordenia.CATone.WSModel.MsgModel))]
        tordenia.CATone.WSModel.ResResult GetMsgList(int userId, long maxMsgId=0, tordenia.CATone.WSModel.DBQueryFormat queryFormat=null);
        
        [OperationContractAttribute(Action="http://tempuri.org/MsgService/GetPromptMsgList", ReplyAction="http://tempuri.org/MsgService/GetPromptMsgListResponse")]
        [ServiceKnownTypeAttribute(typeof(tordenia.CATone.WSModel.MsgModel))]
        tordenia.CATone.WSModel.ResResult GetPromptMsgList(int userId, tordenia.CATone.WSModel.DBQueryFormat queryFormat=null);
        
        [OperationContractAttribute(Action="http://tempuri.org/MsgService/SearchMsgList", ReplyAction="http://tempuri.org/MsgService/SearchMsgListResponse")]
        [ServiceKnownTypeAttribute(typeof(tordenia.CATone.WSModel.MsgModel))]
        tordenia.CATone.WSModel.ResResult SearchMsgList(int userId, tordenia.CATone.WSModel.MsgModel searchModel, tordenia.CATone.WSModel.DBQueryFormat queryFormat=null);
        
        [OperationContractAttribute(Action="http://tempuri.org/MsgService/GetSendedRequestMsgList", ReplyAction="http://tempuri.org/MsgService/GetSendedRequestMsgListResponse")]
        [ServiceKnownTypeAttribute(typeof(tordenia.CATone.WSModel.MsgModel))]
        tordenia.CATone.WSModel.ResResult GetSendedRequestMsgList(int userId, tordenia.CATone.WSModel.DBQueryFormat queryFormat);
        
        [OperationContractAttribute(Action="http://tempuri.org/MsgService/GetReceivedRequestMsgList", ReplyAction="http://tempuri.org/MsgService/GetReceivedRequestMsgListResponse")]
        [ServiceKnownTypeAttribute(typeof(tordenia.CATone.WSModel.MsgModel))]
        tordenia.CATone.WSModel.ResResult GetReceivedRequestMsgList(int userId, tordenia.CATone.WSModel.DBQueryFormat queryFormat);
        
        [OperationContractAttribute(Action="http://tempuri.org/MsgService/AddMsg", ReplyAction="http://tempuri.org/MsgService/AddMsgResponse")]
        [ServiceKnownTypeAttribute(typeof(tordenia.CATone.WSModel.MsgModel))]
        tordenia.CATone.WSModel.ResResult AddMsg(tordenia.CATone.WSModel.MsgModel model);
        
        [OperationContractAttribute(Action="http://tempuri.org/MsgService/UpdateMsgStatus", ReplyAction="http://tempuri.org/MsgService/UpdateMsgStatusResponse")]
        [ServiceKnownTypeAttribute(typeof(tordenia.CATone.WSModel.MsgModel))]
        tordenia.CATone.WSModel.ResResult UpdateMsgStatus(long msgId, tordenia.CATone.WSModel.CatMsgStatus status);
        
        [OperationContractAttribute(Action="http://tempuri.org/MsgService/UpdateMsgsStatus", ReplyAction="http://tempuri.org/MsgService/UpdateMsgsStatusResponse")]
        [ServiceKnownTypeAttribute(typeof(tordenia.CATone.WSModel.MsgModel))]
        tordenia.CATone.WSModel.ResResult UpdateMsgsStatus(string msgIds, tordenia.CATone.WSModel.CatMsgStatus status);
        
        [OperationContractAttribute(Action="http://tempuri.org/MsgService/DeleteMsg", ReplyAction="http://tempuri.org/MsgService/DeleteMsgResponse")]
        [ServiceKnownTypeAttribute(typeof(tordenia.CATone.WSModel.MsgModel))]
        tordenia.CATone.WSModel.ResResult DeleteMsg(long msgId);
        
        [OperationContractAttribute(Action="http://tempuri.org/MsgService/NoticeQrcodeScan", ReplyAction="http://tempuri.org/MsgService/NoticeQrcodeScanResponse")]
        tordenia.CATone.WSModel.ResResult NoticeQrcodeScan(int areaId, int qrcodeType, string noticeDeviceId);
        
        [OperationContractAttribute(Action="http://tempuri.org/MsgService/GetNewParkBookCount", ReplyAction="http://tempuri.org/MsgService/GetNewParkBookCountResponse")]
        [ServiceKnownTypeAttribute(typeof(tordenia.CATone.WSModel.MsgModel))]
        tordenia.CATone.WSModel.ResResult GetNewParkBookCount(int userId);
        
        [OperationContractAttribute(Action="http://tempuri.org/MsgService/GetNewMsgCount", ReplyAction="http://tempuri.org/MsgService/GetNewMsgCountResponse")]
        tordenia.CATone.WSModel.ResResult GetNewMsgCount(int userId);
        
        [OperationContractAttribute(Action="http://tempuri.org/MsgService/GetNewCommentCount", ReplyAction="http://tempuri.org/MsgService/GetNewCommentCountResponse")]
        [ServiceKnownTypeAttribute(typeof(tordenia.CATone.WSModel.MsgModel))]
        tordenia.CATone.WSModel.ResResult GetNewCommentCount(int userId);
        
        [OperationContractAttribute(Action="http://tempuri.org/MsgService/GetNewRequestCount", ReplyAction="http://tempuri.org/MsgService/GetNewRequestCountResponse")]
        [ServiceKnownTypeAttribute(typeof(tordenia.CATone.WSModel.MsgModel))]
        tordenia.CATone.WSModel.ResResult GetNewRequestCount(int userId);
        
        [OperationContractAttribute(Action="http://tempuri.org/MsgService/GetNewPromptMsgCount", ReplyAction="http://tempuri.org/MsgService/GetNewPromptMsgCountResponse")]
        [ServiceKnownTypeAttribute(typeof(tordenia.CATone.WSModel.MsgModel))]
        tordenia.CATone.WSModel.ResResult GetNewPromptMsgCount(int userId);
        
        [OperationContractAttribute(Action="http://tempuri.org/MsgService/GetNewNoticeCount", ReplyAction="http://tempuri.org/MsgService/GetNewNoticeCountResponse")]
        [ServiceKnownTypeAttribute(typeof(tordenia.CATone.WSModel.MsgModel))]
        tordenia.CATone.WSModel.ResResult GetNewNoticeCount(int userId);
        
        [OperationContractAttribute(Action="http://tempuri.org/MsgService/GetNewDiscountMsgCount", ReplyAction="http://tempuri.org/MsgService/GetNewDiscountMsgCountResponse")]
        [ServiceKnownTypeAttribute(typeof(tordenia.CATone.WSModel.MsgModel))]
        tordenia.CATone.WSModel.ResResult GetNewDiscountMsgCount(int userId);
        
        [OperationContractAttribute(Action="http://tempuri.org/MsgService/GetNewAppleMsgList", ReplyAction="http://tempuri.org/MsgService/GetNewAppleMsgListResponse")]
        tordenia.CATone.WSModel.ResResult GetNewAppleMsgList();
        
        [OperationContractAttribute(Action="http://tempuri.org/MsgService/UpdateAppleMsgStatus", ReplyAction="http://tempuri.org/MsgService/UpdateAppleMsgStatusResponse")]
        tordenia.CATone.WSModel.ResResult UpdateAppleMsgStatus(long msgId, tordenia.CATone.WSModel.CatMsgStatus status);
        
        [OperationContractAttribute(Action="http://tempuri.org/MsgService/GetTempMsgConfigByID", ReplyAction="http://tempuri.org/MsgService/GetTempMsgConfigByIDResponse")]
        [ServiceKnownTypeAttribute(typeof(tordenia.CATone.WSModel.TempMsgConfigModel))]
        tordenia.CATone.WSModel.ResResult GetTempMsgConfigByID(int tempId);
        
        [OperationContractAttribute(Action="http://tempuri.org/MsgService/GetTempMsgConfig", ReplyAction="http://tempuri.org/MsgService/GetTempMsgConfigResponse")]
        [ServiceKnownTypeAttribute(typeof(tordenia.CATone.WSModel.TempMsgConfigModel))]
        tordenia.CATone.WSModel.ResResult GetTempMsgConfig(int msgType, int platformType);
        
        [OperationContractAttribute(Action="http://tempuri.org/MsgService/GetTempMsgConfigList", ReplyAction="http://tempuri.org/MsgService/GetTempMsgConfigListResponse")]
        [ServiceKnownTypeAttribute(typeof(tordenia.CATone.WSModel.TempMsgConfigModel))]
        tordenia.CATone.WSModel.ResResult GetTempMsgConfigList();
        
        [OperationContractAttribute(Action="http://tempuri.org/MsgService/UpdatePlatformTempID", ReplyAction="http://tempuri.org/MsgService/UpdatePlatformTempIDResponse")]
        tordenia.CATone.WSModel.ResResult UpdatePlatformTempID(int tempId, string platformTempId);
        
        [OperationContractAttribute(Action="http://tempuri.org/MsgService/UpdateTempMsgField", ReplyAction="http://tempuri.org/MsgService/UpdateTempMsgFieldResponse")]
        tordenia.CATone.WSModel.ResResult UpdateTempMsgField(tordenia.CATone.WSModel.TempMsgConfigModel tempMsgConfig);
        
        [OperationContractAttribute(Action="http://tempuri.org/MsgService/UpdateTempMsgConfig", ReplyAction="http://tempuri.org/MsgService/UpdateTempMsgConfigResponse")]
        tordenia.CATone.WSModel.ResResult UpdateTempMsgConfig(tordenia.CATone.WSModel.TempMsgConfigModel tempMsgConfig);
    }
}
