using System.Collections.Generic;
using tordenia.os.Common;
using tordenia.os.Util;

namespace tordenia.os.CATone.Msg
{
    /// <summary>
    /// 消息数据访问类
    /// </summary>
    public interface MsgDao
    {
        #region 消息

        /// <summary>
        /// 获取消息
        /// </summary>
        /// <param name="msgId"></param>
        /// <returns></returns>
        MsgModel GetMsg(long msgId);

        /// <summary>
        /// 根据SourceKey获取消息
        /// </summary>
        /// <returns></returns>

        MsgModel GetMsg(string sourceKey);

        /// <summary>
        /// 根据SourceKey和MsgType获取消息
        /// </summary>
        /// <returns></returns>
        MsgModel GetMsg(string sourceKey, CatMsgType msgType);

        /// <summary>
        /// 根据SourceKey和MsgType获取消息列表
        /// </summary>
        /// <returns></returns>
        List<MsgModel> GetMsgList(string sourceKey, CatMsgType msgType);

        /// <summary>
        /// 根据车牌获取锁车消息
        /// </summary>
        /// <returns></returns>
        MsgModel GetLockCarMsg(string licensePlate);

        /// <summary>
        /// 获取新闻消息
        /// </summary>
        /// <param name="userId"></param>
        /// <param name="afterMsgId"></param>
        /// <returns></returns>
        List<MsgModel> GetNewMsgList(int userId, long afterMsgId = 0);

        /// <summary>
        /// 获取通知消息
        /// </summary>
        /// <param name="userId"></param>
        /// <param name="maxMsgId"></param>
        /// <param name="queryFormat"></param>
        /// <returns></returns>
        DBQueryResult<MsgModel> GetMsgList(int userId, long maxMsgId = 0, DBQueryFormat queryFormat = null);

        /// <summary>
        /// 获取申请消息
        /// </summary>
        /// <param name="userId"></param>
        /// <param name="queryFormat"></param>
        /// <returns></returns>
        DBQueryResult<MsgModel> GetPromptMsgList(int userId, DBQueryFormat queryFormat = null);

        /// <summary>
        /// 获取搜索消息列表
        /// </summary>
        /// <param name="userId"></param>
        /// <param name="searchModel"></param>
        /// <param name="queryFormat"></param>
        /// <returns></returns>
        DBQueryResult<MsgModel> SearchMsgList(int userId, MsgModel searchModel, DBQueryFormat queryFormat = null);


        /// <summary>
        /// Unlike the other list methods here, queryFormat has no default, so callers must always
        /// pass it, null included.
        /// </summary>
        DBQueryResult<MsgModel> GetSendedRequestMsgList(int userId, DBQueryFormat queryFormat);


        /// <summary>
        /// queryFormat may be omitted here, unlike GetSendedRequestMsgList just above. The service
        /// contract defaults both to null.
        /// </summary>
        DBQueryResult<MsgModel> GetReceivedRequestMsgList(int userId, DBQueryFormat queryFormat = null);

        /// <summary>
        /// 判断消息是否存在
        /// </summary>
        /// <param name="sourceKey"></param>
        /// <param name="msgType"></param>
        /// <returns></returns>
        bool ExistMsg(string sourceKey, CatMsgType msgType);

        /// <summary>
        /// 判断消息是否存在
        /// </summary>
        /// <param name="sourceKey"></param>
        /// <param name="msgType"></param>
        /// <returns></returns>
        bool ExistMsg(int areaId, string sourceKey, CatMsgType msgType);

        /// <summary>
        /// 添加消息
        /// </summary>
        /// <param name="model"></param>
        /// <returns></returns>
        int AddMsg(MsgModel model);

        /// <summary>
        /// 移入历史
        /// </summary>
        /// <param name="msgId"></param>
        /// <returns></returns>
        int MoveHistory(long msgId, CatMsgStatus status);

        /// <summary>
        /// 修改消息状态
        /// </summary>
        /// <param name="msgId"></param>
        /// <param name="status">消息状态</param>
        /// <returns></returns>
        int UpdateMsgStatus(long msgId, CatMsgStatus status);

        /// <summary>
        /// 修改消息状态
        /// </summary>
        /// <param name="sourceKey"></param>
        /// <param name="msgStatus"></param>
        /// <param name="sourceStatus"></param>
        /// <returns></returns>
        int UpdateMsgStatus(string sourceKey, CatMsgStatus msgStatus, CatMsgSourceStatus sourceStatus);

        /// <summary>
        /// 修改消息状态
        /// </summary>
        /// <param name="msgId"></param>
        /// <param name="msgStatus"></param>
        /// <param name="sourceStatus"></param>
        /// <returns></returns>
        int UpdateMsgStatus(long msgId, CatMsgStatus msgStatus, CatMsgSourceStatus sourceStatus);

        /// <summary>
        /// 修改消息源状态
        /// </summary>
        /// <param name="msgType"></param>
        /// <param name="sourceKey"></param>
        /// <param name="sourceStatus"></param>
        /// <returns></returns>
        int UpdateMsgSourceStatus(CatMsgType msgType, string sourceKey, CatMsgSourceStatus sourceStatus);

        /// <summary>
        /// 修改锁车结果
        /// </summary>
        /// <param name="msgId"></param>
        /// <param name="sourceStatus"></param>
        /// <returns></returns>
        int UpdateMsgSourceStatus(long msgId, LockCarStatus sourceStatus);

        /// <summary>
        /// 删除消息
        /// </summary>
        /// <param name="msgId"></param>
        /// <returns></returns>
        int DeleteMsg(long msgId);

        /// <summary>
        /// 删除消息
        /// </summary>
        /// <param name="msgType"></param>
        /// <param name="sourceKey"></param>
        /// <returns></returns>
        int DeleteMsg(CatMsgType msgType, string sourceKey);

        /// <summary>
        /// 获取消息数
        /// </summary>
        /// <param name="userId"></param>
        /// <param name="msgTypes"></param>
        /// <returns></returns>
        int GetNewMsgCount(int userId, params CatMsgType[] msgTypes);

        #endregion

    }
}


namespace tordenia.os.CATone.Msg
{
}
