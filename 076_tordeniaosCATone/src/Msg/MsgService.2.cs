using System.ServiceModel;
using tordenia.os.Common;
using tordenia.os.Util;

namespace tordenia.os.CATone.Msg
{
    /// <summary>
    /// 消息服务接口
    /// </summary>
    [ServiceContract]
    [ServiceKnownType(typeof(MsgModel))]
    [ServiceKnownType(typeof(AppleMsgModel))]
    [ServiceKnownType(typeof(TempMsgFieldModel))]
    [ServiceKnownType(typeof(TempMsgConfigModel))]
    public interface MsgService
    {
        /// <summary>
        /// 获取消息
        /// </summary>
        /// <param name="msgId">消息ID</param>
        [OperationContract]
        ResResult GetMsg(long msgId);

        /// <summary>
        /// 根据消息来源关联ID获取消息
        /// </summary>
        /// <param name="sourceKey">消息来源关联ID</param>
        [OperationContract]
        ResResult GetMsgBySourceKey(string sourceKey);

        /// <summary>
        /// 获取未读消息，指定ID，则获取指定ID之后的消息
        /// </summary>
        /// <param name="userId">接收用户ID</param>
        /// <param name="afterMsgId">参照消息ID</param>
        [OperationContract]
        ResResult GetNewMsgList(int userId, long afterMsgId = 0);

        /// <summary>
        /// 获取消息历史
        /// </summary>
        /// <param name="userId">接收用户ID</param>
        /// <param name="maxMsgId">参照消息ID</param>
        /// <param name="queryFormat">查询格式，传null则获取所有</param>
        [OperationContract]
        ResResult GetMsgList(int userId, long maxMsgId = 0, DBQueryFormat queryFormat = null);

        /// <summary>
        /// 获取提示信息
        /// </summary>
        /// <param name="userId">接收用户ID</param>
        /// <param name="queryFormat">查询格式，传null则获取所有</param>
        /// <returns></returns>
        [OperationContract]
        ResResult GetPromptMsgList(int userId, DBQueryFormat queryFormat = null);

        /// <summary>
        /// 获取已发出的请求消息记录
        /// </summary>
        /// <param name="userId">发出请求用户ID</param>
        /// <param name="queryFormat">查询格式</param>
        [OperationContract]
        ResResult GetSendedRequestMsgList(int userId, DBQueryFormat queryFormat = null);

        /// <summary>
        /// 获取已收到的请求消息记录
        /// </summary>
        /// <param name="userId">接收请求用户ID</param>
        /// <param name="queryFormat">查询格式</param>
        [OperationContract]
        ResResult GetReceivedRequestMsgList(int userId, DBQueryFormat queryFormat = null);

        /// <summary>
        /// 添加消息
        /// </summary>
        /// <param name="model"></param>
        [OperationContract]
        ResResult AddMsg(MsgModel model);

        /// <summary>
        /// 修改消息状态
        /// </summary>
        /// <param name="msgId">消息ID</param>
        /// <param name="status">消息状态</param>
        [OperationContract]
        ResResult UpdateMsgStatus(long msgId, CatMsgStatus status);

        /// <summary>
        /// 批量修改消息消息状态
        /// </summary>
        /// <param name="msgIds">消息ID列表（ID用英文逗号分隔）</param>
        /// <param name="status">消息状态</param>
        [OperationContract]
        ResResult UpdateMsgsStatus(string msgIds, CatMsgStatus status);

        /// <summary>
        /// 删除消息
        /// </summary>
        /// <param name="msgId">消息ID</param>
        [OperationContract]
        ResResult DeleteMsg(long msgId);

        /// <summary>
        /// 二维码扫描通知
        /// </summary>
        /// <param name="areaId">区域ID</param>
        /// <param name="qrcodeType">二维码类型(1月租扫码入场，2临停二维码扫码入场)</param>
        /// <param name="noticeDeviceId">扫码设备ID</param>
        [OperationContract]
        ResResult NoticeQrcodeScan(int areaId, int qrcodeType, string noticeDeviceId);

        /// <summary>
        /// 搜索消息
        /// </summary>
        /// <param name="userId">接收用户ID</param>
        /// <param name="searchModel">搜索信息</param>
        /// <param name="queryFormat">查询格式，传null则获取所有</param>
        [OperationContract]
        ResResult SearchMsgList(int userId, MsgModel searchModel, DBQueryFormat queryFormat = null);

        /// <summary>
        /// 获取未读消息数量
        /// </summary>
        /// <param name="userId">用户ID</param>
        [OperationContract]
        ResResult GetNewMsgCount(int userId);

        /// <summary>
        /// 获取车位预约未读消息数量
        /// </summary>
        /// <param name="userId">用户ID</param>
        [OperationContract]
        ResResult GetNewParkBookCount(int userId);

        /// <summary>
        /// 获取动态评论未读消息数量
        /// </summary>
        /// <param name="userId">用户ID</param>
        [OperationContract]
        ResResult GetNewCommentCount(int userId);

        /// <summary>
        /// 获取请求未读消息数量
        /// </summary>
        /// <param name="userId">用户ID</param>
        [OperationContract]
        ResResult GetNewRequestCount(int userId);

        /// <summary>
        /// 获取提示未读消息数量
        /// </summary>
        /// <param name="userId">用户ID</param>
        [OperationContract]
        ResResult GetNewPromptMsgCount(int userId);

        /// <summary>
        /// 获取公告未读消息数量
        /// </summary>
        [OperationContract]
        ResResult GetNewNoticeCount(int userId);

        /// <summary>
        /// 获取优惠消息未读消息数量
        /// </summary>
        /// <param name="userId">用户ID</param>
        [OperationContract]
        ResResult GetNewDiscountMsgCount(int userId);

        /// <summary>
        /// 获取未读苹果消息
        /// </summary>
        [OperationContract]
        ResResult GetNewAppleMsgList();

        /// <summary>
        /// 更新苹果消息状态
        /// </summary>
        /// <param name="msgId">消息ID</param>
        /// <param name="status">状态</param>
        [OperationContract]
        ResResult UpdateAppleMsgStatus(long msgId, CatMsgStatus status);

        /// <summary>
        /// 获取模板配置
        /// </summary>
        /// <param name="tempId">模板ID</param>
        [OperationContract]
        ResResult GetTempMsgConfigByID(int tempId);

        /// <summary>
        /// 获取模板配置
        /// </summary>
        /// <param name="msgType">消息类型</param>
        /// <param name="platformType">平台类型</param>
        [OperationContract]
        ResResult GetTempMsgConfig(int msgType, int platformType);

        /// <summary>
        /// 获取所有模板配置列表
        /// </summary>
        [OperationContract]
        ResResult GetTempMsgConfigList();

        /// <summary>
        /// 更新平台模板ID
        /// </summary>
        /// <param name="tempId">模板ID</param>
        /// <param name="platformTempId">平台模板ID</param>
        [OperationContract]
        ResResult UpdatePlatformTempID(int tempId, string platformTempId);

        /// <summary>
        /// 更新模板字段
        /// </summary>
        /// <param name="tempMsgConfig">模板配置</param>
        [OperationContract]
        ResResult UpdateTempMsgField(TempMsgConfigModel tempMsgConfig);

        /// <summary>
        /// 更新模板配置
        /// </summary>
        /// <param name="tempMsgConfig">模板配置</param>
        [OperationContract]
        ResResult UpdateTempMsgConfig(TempMsgConfigModel tempMsgConfig);
    }
}
