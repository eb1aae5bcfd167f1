using System;

namespace tordenia.os.CATone.Log
{
    /// <summary>
    /// Data access for operation logs. AddOperLog returns the new auto number as a long.
    /// </summary>
    public interface OperLogDao
    {
        /// <summary>
        /// 获取操作日志
        /// </summary>
        /// <param name="autoId">自动编号</param>
        /// <returns>操作日志</returns>
        OperLogModel GetOperLog(long autoId);

        /// <summary>
        /// 时间倒退后获取最新一条相同日志记录，用于校正自动编号
        /// </summary>
        /// <param name="afterOperTime">修改时间为选定时间之后的操作</param>
        /// <param name="logID1">日志类型1：1-CAT Plus APP；2-CAT Plus Web；3-CAT Plus Server；4-CAT Plus Client；5-CAT Plus Wechat；6-CAT Plus Alipay；7-Admin Service；8-Admin OS/Web 101~299</param>
        /// <param name="logID2">日志类型2（0：非 Client；1：PosClient；2：EntryClient；3：LeaveClient；4：王者临时 BoxClient）</param>
        /// <param name="logID3">日志内容3（ServiceOS:101~199，OS/Web:201~299, Client: >0）</param>
        /// <returns></returns>
        OperLogModel GetLastOperLog(DateTime afterOperTime, string logID1, int logID2, int logID3);
        /// <summary>
        /// This is the same lookup without the time lower bound.
        /// </summary>
        OperLogModel GetLastOperLog(string logID1, int logID2, int logID3);
        
        /// <summary>
        /// 添加操作日志
        /// </summary>
        /// <param name="model">操作日志</param>
        /// <returns>自动编号</returns>
        long AddOperLog(OperLogModel model);

        /// <summary>
        /// Returns an int; the shown code does not define its meaning.
        /// </summary>
        int UpdateOperLog(OperLogModel model);

        /// <summary>
        /// 删除操作日志
        /// </summary>
        /// <param name="autoId">自动编号</param>
        int DeleteOperLog(long autoId);
    }
}
