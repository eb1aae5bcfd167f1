using System.Collections.Generic;
using tordenia.os.Common;
using tordenia.os.Util;

namespace tordenia.os.CATone.Msg
{
    /// <summary>
    /// 推送苹果终端的信息数据访问类
    /// </summary>
    public interface AppleMsgDao
    {
        /// <summary>
        /// 获取推送苹果终端的信息
        /// </summary>
        /// <param name="msgId"></param>
        /// <returns></returns>
        AppleMsgModel GetAppleMsg(long msgId);
        /// <summary>
        /// 获取苹果终端新闻信息列表
        /// </summary>
        /// <returns></returns>
        List<AppleMsgModel> GetNewAppleMsgList();

        /// <summary>
        /// 添加推送苹果终端的信息
        /// </summary>
        /// <param name="model"></param>
        /// <returns></returns>
        int AddAppleMsg(AppleMsgModel model);

        /// <summary>
        /// 修改推送苹果终端的信息状态
        /// </summary>
        /// <param name="msgId"></param>
        /// <param name="status"></param>
        /// <returns></returns>
        int UpdateAppleMsgStatus(long msgId, CatMsgStatus status);

        /// <summary>
        /// 删除推送苹果终端的信息
        /// </summary>
        /// <param name="msgId"></param>
        /// <returns></returns>
        int DeleteAppleMsg(long msgId);
    }
}
