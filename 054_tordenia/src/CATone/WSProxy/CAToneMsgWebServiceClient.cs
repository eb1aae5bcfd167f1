namespace tordenia.CATone.WSProxy
{
    using tordenia.CATone.WSModel;
    using System.ServiceModel;

    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    public class CAToneMsgWebServiceClient : System.ServiceModel.ClientBase<CAToneMsgWebService>, CAToneMsgWebService
    {
        
        public CAToneMsgWebServiceClient()
        {
        }
        
        public CAToneMsgWebServiceClient(string endpointConfigurationName) : 
                base(endpointConfigurationName)
        {
        }
        
        public CAToneMsgWebServiceClient(string endpointConfigurationName, string remoteAddress) : 
                base(endpointConfigurationName, remoteAddress)
        {
        }
        
        public CAToneMsgWebServiceClient(string endpointConfigurationName, System.ServiceModel.EndpointAddress remoteAddress) : 
                base(endpointConfigurationName, remoteAddress)
        {
        }
        
        public CAToneMsgWebServiceClient(System.ServiceModel.Channels.Binding binding, System.ServiceModel.EndpointAddress remoteAddress) : 
                base(binding, remoteAddress)
        {
        }
        
        public tordenia.CATone.WSModel.ResResult GetMsg(long msgId)
        {
            return base.Channel.GetMsg(msgId);
        }
        
        public tordenia.CATone.WSModel.ResResult GetMsgBySourceKey(string sourceKey)
        {
            return base.Channel.GetMsgBySourceKey(sourceKey);
        }
        
        public tordenia.CATone.WSModel.ResResult GetNewMsgList(int userId, long afterMsgId = 0L)
        {
            return base.Channel.GetNewMsgList(userId, afterMsgId);
        }
        
        public tordenia.CATone.WSModel.ResResult GetMsgList(int userId, long maxMsgId = 0L, tordenia.CATone.WSModel.DBQueryFormat queryFormat = null)
        {
            return base.Channel.GetMsgList(userId, maxMsgId, queryFormat);
        }
        
        public tordenia.CATone.WSModel.ResResult GetPromptMsgList(int userId, tordenia.CATone.WSModel.DBQueryFormat queryFormat = null)
        {
            return base.Channel.GetPromptMsgList(userId, queryFormat);
        }
        
        public tordenia.CATone.WSModel.ResResult GetSendedRequestMsgList(int userId, tordenia.CATone.WSModel.DBQueryFormat queryFormat)
        {
            return base.Channel.GetSendedRequestMsgList(userId, queryFormat);
        }
        
        public tordenia.CATone.WSModel.ResResult GetReceivedRequestMsgList(int userId, tordenia.CATone.WSModel.DBQueryFormat queryFormat)
        {
            return base.Channel.GetReceivedRequestMsgList(userId, queryFormat);
        }
        
        public tordenia.CATone.WSModel.ResResult AddMsg(tordenia.CATone.WSModel.MsgModel model)
        {
            return base.Channel.AddMsg(model);
        }
        
        public tordenia.CATone.WSModel.ResResult UpdateMsgStatus(long msgId, tordenia.CATone.WSModel.CatMsgStatus status)
        {
            return base.Channel.UpdateMsgStatus(msgId, status);
        }
        
        public tordenia.CATone.WSModel.ResResult UpdateMsgsStatus(string msgIds, tordenia.CATone.WSModel.CatMsgStatus status)
        {
            return base.Channel.UpdateMsgsStatus(msgIds, status);
        }
        
        public tordenia.CATone.WSModel.ResResult DeleteMsg(long msgId)
        {
            return base.Channel.DeleteMsg(msgId);
        }
        
        public tordenia.CATone.WSModel.ResResult NoticeQrcodeScan(int areaId, int qrcodeType, string noticeDeviceId)
        {
            return base.Channel.NoticeQrcodeScan(areaId, qrcodeType, noticeDeviceId);
        }
        
        public tordenia.CATone.WSModel.ResResult SearchMsgList(int userId, tordenia.CATone.WSModel.MsgModel searchModel, tordenia.CATone.WSModel.DBQueryFormat queryFormat = null)
        {
            return base.Channel.SearchMsgList(userId, searchModel, queryFormat);
        }
        
        public tordenia.CATone.WSModel.ResResult GetNewMsgCount(int userId)
        {
            return base.Channel.GetNewMsgCount(userId);
        }
        
        public tordenia.CATone.WSModel.ResResult GetNewParkBookCount(int userId)
        {
            return base.Channel.GetNewParkBookCount(userId);
        }
        
        public tordenia.CATone.WSModel.ResResult GetNewCommentCount(int userId)
        {
            return base.Channel.GetNewCommentCount(userId);
        }
        
        public tordenia.CATone.WSModel.ResResult GetNewRequestCount(int userId)
        {
            return base.Channel.GetNewRequestCount(userId);
        }
        
        public tordenia.CATone.WSModel.ResResult GetNewPromptMsgCount(int userId)
        {
            return base.Channel.GetNewPromptMsgCount(userId);
        }
        
        public tordenia.CATone.WSModel.ResResult GetNewNoticeCount(int userId)
        {
            return base.Channel.GetNewNoticeCount(userId);
        }
        
        public tordenia.CATone.WSModel.ResResult GetNewDiscountMsgCount(int userId)
        {
            return base.Channel.GetNewDiscountMsgCount(userId);
        }
        
        public tordenia.CATone.WSModel.ResResult GetNewAppleMsgList()
        {
            return base.Channel.GetNewAppleMsgList();
        }
        
        public tordenia.CATone.WSModel.ResResult UpdateAppleMsgStatus(long msgId, tordenia.CATone.WSModel.CatMsgStatus status)
        {
            return base.Channel.UpdateAppleMsgStatus(msgId, status);
        }
        
        public tordenia.CATone.WSModel.ResResult GetTempMsgConfigByID(int tempId)
        {
            return base.Channel.GetTempMsgConfigByID(tempId);
        }
        
        public tordenia.CATone.WSModel.ResResult GetTempMsgConfig(int msgType, int platformType)
        {
            return base.Channel.GetTempMsgConfig(msgType, platformType);
        }
        
        public tordenia.CATone.WSModel.ResResult GetTempMsgConfigList()
        {
            return base.Channel.GetTempMsgConfigList();
        }
        
        public tordenia.CATone.WSModel.ResResult UpdatePlatformTempID(int tempId, string platformTempId)
        {
            return base.Channel.UpdatePlatformTempID(tempId, platformTempId);
        }
        
        public tordenia.CATone.WSModel.ResResult UpdateTempMsgField(tordenia.CATone.WSModel.TempMsgConfigModel tempMsgConfig)
        {
            return base.Channel.UpdateTempMsgField(tempMsgConfig);
        }
        
        public tordenia.CATone.WSModel.ResResult UpdateTempMsgConfig(tordenia.CATone.WSModel.TempMsgConfigModel tempMsgConfig)
        {
            return base.Channel.UpdateTempMsgConfig(tempMsgConfig);
        }
    }
}
