using System;
using System.Collections.Generic;

namespace tordenia.os.Park.Log {
    /// <summary>
    /// 系统日志DAO接口
    /// </summary>
    public partial interface SysLogDao {
    }
}
