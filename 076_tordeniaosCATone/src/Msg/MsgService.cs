using System.ServiceModel;
using tordenia.os.Common;
using tordenia.os.Util;

namespace tordenia.os.CATone.Msg
{
    /// <summary>
    /// Service contract for user messages, Apple push messages and template configuration. WCF does
    /// not allow two operations with one name, so DAO overloads appear here as separately named
    /// operations: GetMsg and GetMsgBySourceKey, GetTempMsgConfigByID and GetTempMsgConfig. The
    /// default values, 0 for afterMsgId and maxMsgId and null for queryFormat, are C# compile-time
    /// values. Service metadata does not publish them, so clients generated from it must supply
    /// every argument, while clients built on this interface get the defaults. UpdateMsgsStatus
    /// takes many message IDs packed into one string, and the implementation defines how they are
    /// split. GetNewMsgCount takes only a user ID, while the DAO method of that name also accepts a
    /// list of message types. Every operation returns its result wrapped in ResResult. The known
    /// types let the serializer recognise the message, Apple message and template models when they
    /// are sent in place of declared types.
    /// </summary>
    [ServiceContract]
    [ServiceKnownType(typeof(MsgModel))]
    [ServiceKnownType(typeof(AppleMsgModel))]
    [ServiceKnownType(typeof(TempMsgConfigModel))]
    [ServiceKnownType(typeof(TempMsgFieldModel))]
    public interface MsgService
    {
        #region 消息列表

        /// <summary>
        /// 获取消息
        /// </summary>
        /// <param name="msgId"></param>
        /// <returns></returns>
        [OperationContract]
        ResResult GetMsg(long msgId);

        /// <summary>
        /// 获取消息
        /// </summary>
        /// <param name="sourceKey"></param>
        /// <returns></returns>
        [OperationContract]
        ResResult GetMsgBySourceKey(string sourceKey);

        /// <summary>
        /// 获取新闻消息
        /// </summary>
        /// <returns></returns>
        [OperationContract]
        ResResult GetNewMsgList(int userId, long afterMsgId = 0);

        /// <summary>
        /// 获取通知消息
        /// </summary>
        /// <returns></returns>
        [OperationContract]
        ResResult GetMsgList(int userId, long maxMsgId = 0, DBQueryFormat queryFormat = null);

        /// <summary>
        /// 获取申请消息
        /// </summary>
        /// <returns></returns>
        [OperationContract]
        ResResult GetPromptMsgList(int userId, DBQueryFormat queryFormat = null);

        /// <summary>
        /// 发送的申请
        /// </summary>
        /// <param name="userId"></param>
        /// <param name="queryFormat"></param>
        /// <returns></returns>
        [OperationContract]
        ResResult GetSendedRequestMsgList(int userId, DBQueryFormat queryFormat = null);

        /// <summary>
        /// 收到的申请
        /// </summary>
        /// <param name="userId"></param>
        /// <param name="queryFormat"></param>
        /// <returns></returns>
        [OperationContract]
        ResResult GetReceivedRequestMsgList(int userId, DBQueryFormat queryFormat = null);

        /// <summary>
        /// 添加消息
        /// </summary>
        /// <param name="model"></param>
        /// <returns></returns>
        [OperationContract]
        ResResult AddMsg(MsgModel model);

        /// <summary>
        /// 修改消息状态
        /// </summary>
        /// <param name="msgId"></param>
        /// <param name="status"></param>
        /// <returns></returns>
        [OperationContract]
        ResResult UpdateMsgStatus(long msgId, CatMsgStatus status);

        /// <summary>
        /// 批量更改消息状态
        /// </summary>
        /// <param name="msgIds"></param>
        /// <param name="status"></param>
        /// <returns></returns>
        [OperationContract]
        ResResult UpdateMsgsStatus(string msgIds, CatMsgStatus status);

        /// <summary>
        /// 删除消息
        /// </summary>
        /// <param name="msgId"></param>
        /// <returns></returns>
        [OperationContract]
        ResResult DeleteMsg(long msgId);

        /// <summary>
        /// 通知二维码扫描
        /// </summary>
        /// <param name="areaId"></param>
        /// <param name="qrcodeType"></param>
        /// <param name="noticeDeviceId"></param>
        /// <returns></returns>
        [OperationContract]
        ResResult NoticeQrcodeScan(int areaId, int qrcodeType, string noticeDeviceId);


        /// <summary>
        /// 获取搜索消息列表
        /// </summary>
        /// <param name="userId"></param>
        /// <param name="searchModel"></param>
        /// <param name="queryFormat"></param>
        /// <returns></returns>
        [OperationContract]
        ResResult SearchMsgList(int userId, MsgModel searchModel, DBQueryFormat queryFormat = null);

        /// <summary>
        /// 获取新信息数
        /// </summary>
        /// <param name="userId"></param>
        /// <returns></returns>
        [OperationContract]
        ResResult GetNewMsgCount(int userId);

        /// <summary>
        /// 获取新停车记录数
        /// </summary>
        /// <param name="userId"></param>
        /// <returns></returns>
        [OperationContract]
        ResResult GetNewParkBookCount(int userId);

        /// <summary>
        /// 获取未读点评信息数
        /// </summary>
        /// <param name="userId"></param>
        /// <returns></returns>
        [OperationContract]
        ResResult GetNewCommentCount(int userId);

        /// <summary>
        /// 获取未读的申请消息数
        /// </summary>
        /// <param name="userId"></param>
        /// <returns></returns>
        [OperationContract]
        ResResult GetNewRequestCount(int userId);

        /// <summary>
        /// 获取未读的提示消息数
        /// </summary>
        /// <param name="userId"></param>
        /// <returns></returns>
        [OperationContract]
        ResResult GetNewPromptMsgCount(int userId);

        /// <summary>
        /// 获取未读通知消息数
        /// </summary>
        /// <param name="userId"></param>
        /// <returns></returns>
        [OperationContract]
        ResResult GetNewNoticeCount(int userId);
        
        /// <summary>
        /// 获取未可查看的优惠券消息数
        /// </summary>
        /// <param name="userId"></param>
        /// <returns></returns>
        [OperationContract]
        ResResult GetNewDiscountMsgCount(int userId);

        #endregion

        #region 推送苹果终端

        /// <summary>
        /// 获取推送苹果终端新闻消息列表
        /// </summary>
        /// <returns></returns>
        [OperationContract]
        ResResult GetNewAppleMsgList();

        /// <summary>
        /// 修改推送苹果终端的信息状态
        /// </summary>
        /// <returns></returns>
        [OperationContract]
        ResResult UpdateAppleMsgStatus(long msgId, CatMsgStatus status);

        #endregion

        #region  微信模板消息配置

        /// <summary>
        /// 获取微信平台模板消息配置
        /// </summary>
        /// <returns></returns>
        [OperationContract]
        ResResult GetTempMsgConfigByID(int tempId);

        /// <summary>
        /// 获取微信平台模板消息配置
        /// </summary>
        /// <returns></returns>
        [OperationContract]
        ResResult GetTempMsgConfig(int msgType, int platformType);

        /// <summary>
        /// 获取微信平台模板消息配置列表
        /// </summary>
        /// <returns></returns>
        [OperationContract]
        ResResult GetTempMsgConfigList();

        /// <summary>
        /// 修改平台模板ID
        /// </summary>
        /// <param name="tempId"></param>
        /// <param name="platformTempId"></param>
        /// <returns></returns>
        [OperationContract]
        ResResult UpdatePlatformTempID(int tempId, string platformTempId);

        /// <summary>
        /// 修改模板字段配置
        /// </summary>
        /// <param name="tempMsgConfig"></param>
        /// <returns></returns>
        [OperationContract]
        ResResult UpdateTempMsgField(TempMsgConfigModel tempMsgConfig);
        
        /// <summary>
        /// 修改模板配置
        /// </summary>
        /// <param name="tempMsgConfig"></param>
        /// <returns></returns>
        [OperationContract]
        ResResult UpdateTempMsgConfig(TempMsgConfigModel tempMsgConfig);

        #endregion
    }
}
