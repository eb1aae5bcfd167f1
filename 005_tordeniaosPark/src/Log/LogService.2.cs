using System;
using System.Collections.Generic;
using System.ServiceModel;

namespace tordenia.os.Park.Log {
    /// <summary>
    /// WCF contract for system log reads. It mirrors SysLogDao.
    /// </summary>
    [ServiceContract]
    public interface LogService {
        /// <summary>
        /// seqNo is the log row's key.
        /// </summary>
        [OperationContract]
        SysLogModel GetSysLog(long seqNo);
        /// <summary>
        /// Returns logs after the given time. Whether the bound is inclusive is set by the
        /// implementation.
        /// </summary>
        [OperationContract]
        List<SysLogModel> GetSysLogListAfter(DateTime date);
        /// <summary>
        /// Filtered read using a condition model.
        /// </summary>
        [OperationContract]
        List<SysLogModel> GetSysLogList(SysLogConditionModel condition);
    }
}
