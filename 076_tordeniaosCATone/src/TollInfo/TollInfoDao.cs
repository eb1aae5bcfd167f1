using System.Collections.Generic;
using tordenia.os.Util;

namespace tordenia.os.CATone.TollInfo
{
    /// <summary>
    /// Toll-notice data access. In the SQL Server implementation, reads are scoped by creator ID, a
    /// list request with ID 0 returns every user's notices, and bool results mean a row was
    /// affected.
    /// </summary>
    public partial interface TollInfoDao
    {
        /// <summary>
        /// 获取指定通知消息
        /// </summary>
        /// <returns></returns>
        TollInfoModel GetTollInfo(int autoId, int userId);

        /// <summary>
        /// 删除通知消息
        /// </summary>
        /// <returns></returns>
        bool DelTollInfo(int nMsgId);

        /// <summary>
        /// 更改通知消息
        /// </summary>
        /// <returns></returns>
        bool ModifyTollInfo(TollInfoModel tollInfo);

        /// <summary>
        /// 创建表
        /// </summary>
        /// <returns></returns>
        bool CreateTollInfo();
    }
}
