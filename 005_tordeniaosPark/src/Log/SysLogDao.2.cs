using System;
using System.Collections.Generic;

namespace tordenia.os.Park.Log {
    /// <summary>
    /// 系统日志DAO接口
    /// </summary>
    public interface SysLogDao {
        /// <summary>
        /// Reads one log entry by its sequence number.
        /// </summary>
        SysLogModel GetSysLog(long seqNo);
        /// <summary>
        /// Returns entries after a given time.
        /// </summary>
        List<SysLogModel> GetSysLogListAfter(DateTime date);
        /// <summary>
        /// Returns entries matching a condition model.
        /// </summary>
        List<SysLogModel> GetSysLogList(SysLogConditionModel condition);
    }
}
