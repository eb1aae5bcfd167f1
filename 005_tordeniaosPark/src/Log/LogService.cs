using System;
using System.Collections.Generic;
using System.ServiceModel;
using tordenia.os.Common;

namespace tordenia.os.Park.Log
{
    /// <summary>
    /// 日志操作相关接口
    /// </summary>
    [ServiceContract]
    public interface LogService
    {
        /// <summary>
        /// 获取日志信息（通过序号）
        /// </summary>
        [OperationContract]
        SysLogModel GetSysLog(long seqNo);

        /// <summary>
        /// 获取部分日志信息（通过日期，取得日期之后的数据）
        /// </summary>
        /// <param name="date">日期</param>
        [OperationContract]
        List<SysLogModel> GetSysLogListAfter(DateTime date);

        /// <summary>
        /// 获取日志信息列表
        /// </summary>
        /// <param name="condition">查询条件</param>
        [OperationContract]
        List<SysLogModel> GetSysLogList(SysLogConditionModel condition);
    }
}
