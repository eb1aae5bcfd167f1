using System;
using System.Collections.Generic;

namespace tordenia.os.Park.Log
{
    /// <summary>
    /// 日志相关接口
    /// 系统日志DAO接口
    /// </summary>
    public interface SysLogDao
    {
        /// <summary>
        /// 获取系统日志信息（通过序列号）
        /// </summary>
        /// <param name="seqNo">序列号</param>
        SysLogModel GetSysLog(long seqNo);

        /// <summary>
        /// 获取日志列表（通过时间）
        /// </summary>
        /// <param name="date">时间</param>
        List<SysLogModel> GetSysLogListAfter(DateTime date);

        /// <summary>
        /// 获取日志列表
        /// </summary>
        /// <param name="condition">查询条件</param>
        List<SysLogModel> GetSysLogList(SysLogConditionModel condition);
    }
}
