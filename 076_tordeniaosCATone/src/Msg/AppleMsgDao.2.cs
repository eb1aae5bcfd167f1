using System.Collections.Generic;

using tordenia.os.Common;

namespace tordenia.os.CATone.Msg
{
    /// <summary>
    /// Data access for Apple push messages. Status follows CatMsgStatus, running from new to pushed
    /// and then to consumed or failed. AddAppleMsg returns int even though the msgId keys elsewhere
    /// are long.
    /// </summary>
    public interface AppleMsgDao
    {
        /// <summary>
        /// 获取苹果推送消息
        /// </summary>
        /// <param name="msgId">消息编号</param>
        /// <returns>苹果推送消息</returns>
        AppleMsgModel GetAppleMsg(long msgId);

        /// <summary>
        /// 获取新的苹果推送消息列表
        /// </summary>
        /// <returns>苹果推送消息列表</returns>
        List<AppleMsgModel> GetNewAppleMsgList();

        /// <summary>
        /// 添加苹果推送消息
        /// </summary>
        /// <param name="model">苹果推送消息</param>
        /// <returns>消息编号</returns>
        int AddAppleMsg(AppleMsgModel model);

        /// <summary>
        /// 更新推送状态
        /// </summary>
        /// <param name="msgId">消息编号</param>
        /// <param name="status">消息推送状态（0:新消息，1:已推送，2:消费成功，3:消费失败）</param>
        int UpdateAppleMsgStatus(long msgId, CatMsgStatus status);

        /// <summary>
        /// 删除苹果推送消息
        /// </summary>
        /// <param name="msgId">消息编号</param>
        int DeleteAppleMsg(long msgId);
    }
}
