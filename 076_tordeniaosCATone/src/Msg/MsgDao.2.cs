using System.Collections.Generic;
using tordenia.os.Common;
using tordenia.os.Util;

namespace tordenia.os.CATone.Msg
{
    /// <summary>
    /// 消息数据库操作接口
    /// </summary>
    public interface MsgDao
    {
        /// <summary>
        /// 获取消息
        /// </summary>
        /// <param name="msgId">消息ID</param>
        MsgModel GetMsg(long msgId);

        /// <summary>
        /// 根据消息来源关联ID获取消息
        /// </summary>
        /// <param name="sourceKey">消息来源关联ID</param>
        MsgModel GetMsg(string sourceKey);

        /// <summary>
        /// 根据消息来源关联ID和消息类型获取消息
        /// </summary>
        /// <param name="sourceKey">消息来源关联ID</param>
        /// <param name="msgType">消息类型</param>
        MsgModel GetMsg(string sourceKey, CatMsgType msgType);

        /// <summary>
        /// 根据消息来源关联ID和消息类型获取消息列表
        /// </summary>
        /// <param name="sourceKey">消息来源关联ID</param>
        /// <param name="msgType">消息类型</param>
        List<MsgModel> GetMsgList(string sourceKey, CatMsgType msgType);

        /// <summary>
        /// 根据车牌获取锁车消息
        /// </summary>
        /// <param name="licensePlate">车牌</param>
        MsgModel GetLockCarMsg(string licensePlate);

        /// <summary>
        /// 获取未读消息，指定ID，则获取指定ID之后的消息
        /// </summary>
        /// <param name="userId">接收用户ID</param>
        /// <param name="afterMsgId">参照消息ID</param>
        List<MsgModel> GetNewMsgList(int userId, long afterMsgId = 0);

        /// <summary>
        /// 获取消息历史
        /// </summary>
        /// <param name="userId">接收用户ID</param>
        /// <param name="maxMsgId">参照消息ID</param>
        /// <param name="queryFormat">查询格式，传null则获取所有</param>
        DBQueryResult<MsgModel> GetMsgList(int userId, long maxMsgId = 0, DBQueryFormat queryFormat = null);

        /// <summary>
        /// 获取提示信息
        /// </summary>
        /// <param name="userId">接收用户ID</param>
        /// <param name="queryFormat">查询格式，传null则获取所有</param>
        /// <returns></returns>
        DBQueryResult<MsgModel> GetPromptMsgList(int userId, DBQueryFormat queryFormat = null);

        /// <summary>
        /// 搜索消息历史
        /// </summary>
        /// <param name="userId">接收用户ID</param>
        /// <param name="searchModel">搜索信息</param>
        /// <param name="queryFormat">查询格式，传null则获取所有</param>
        DBQueryResult<MsgModel> SearchMsgList(int userId, MsgModel searchModel, DBQueryFormat queryFormat = null);

        /// <summary>
        /// 获取已发出的请求消息记录
        /// </summary>
        /// <param name="userId">发出请求用户ID</param>
        /// <param name="queryFormat">查询格式</param>
        DBQueryResult<MsgModel> GetSendedRequestMsgList(int userId, DBQueryFormat queryFormat);

        /// <summary>
        /// 获取已收到的请求消息记录
        /// </summary>
        /// <param name="userId">接收请求用户ID</param>
        /// <param name="queryFormat">查询格式</param>
        DBQueryResult<MsgModel> GetReceivedRequestMsgList(int userId, DBQueryFormat queryFormat = null);

        /// <summary>
        /// 是否存在某种类型的消息
        /// </summary>
        /// <param name="sourceKey">消息来源关联ID</param>
        /// <param name="msgType">消息类型</param>
        bool ExistMsg(string sourceKey, CatMsgType msgType);

        /// <summary>
        /// 是否存在某种类型的消息
        /// </summary>
        /// <param name="areaId">所属区域ID</param>
        /// <param name="sourceKey">消息来源关联ID</param>
        /// <param name="msgType">消息类型</param>
        bool ExistMsg(int areaId, string sourceKey, CatMsgType msgType);

        /// <summary>
        /// 添加消息
        /// </summary>
        /// <param name="model"></param>
        int AddMsg(MsgModel model);

        /// <summary>
        /// 把当前消息移到历史表
        /// </summary>
        /// <param name="msgId">消息ID</param>
        /// <param name="status">消息状态</param>
        int MoveHistory(long msgId, CatMsgStatus status);

        /// <summary>
        /// 更新消息状态
        /// </summary>
        /// <param name="msgId">消息ID</param>
        /// <param name="status">消息状态</param>
        int UpdateMsgStatus(long msgId, CatMsgStatus status);

        /// <summary>
        /// 更新消息状态
        /// </summary>
        /// <param name="sourceKey">消息来源ID</param>
        /// <param name="msgStatus">消息状态</param>
        /// <param name="sourceStatus">消息来源状态</param>
        int UpdateMsgStatus(string sourceKey, CatMsgStatus msgStatus, CatMsgSourceStatus sourceStatus);

        /// <summary>
        /// 更新消息状态
        /// </summary>
        /// <param name="msgId">消息ID</param>
        /// <param name="msgStatus">消息状态</param>
        /// <param name="sourceStatus">消息来源状态</param>
        int UpdateMsgStatus(long msgId, CatMsgStatus msgStatus, CatMsgSourceStatus sourceStatus);

        /// <summary>
        /// 更新消息来源状态
        /// </summary>
        /// <param name="msgType">消息类型</param>
        /// <param name="sourceKey">消息来源ID</param>
        /// <param name="sourceStatus"></param>
        int UpdateMsgSourceStatus(CatMsgType msgType, string sourceKey, CatMsgSourceStatus sourceStatus);

        /// <summary>
        /// 更新消息来源状态
        /// </summary>
        /// <param name="msgId">消息ID</param>
        /// <param name="sourceStatus"></param>
        int UpdateMsgSourceStatus(long msgId, LockCarStatus sourceStatus);

        /// <summary>
        /// 删除消息
        /// </summary>
        /// <param name="msgId">消息ID</param>
        int DeleteMsg(long msgId);

        /// <summary>
        /// 删除消息
        /// </summary>
        /// <param name="msgType">消息类型</param>
        /// <param name="sourceKey">消息来源ID</param>
        int DeleteMsg(CatMsgType msgType, string sourceKey);

        /// <summary>
        /// 获取新消息数量
        /// </summary>
        /// <param name="userId">用户ID</param>
        /// <param name="msgTypes">消息类型</param>
        int GetNewMsgCount(int userId, params CatMsgType[] msgTypes);
    }
}
