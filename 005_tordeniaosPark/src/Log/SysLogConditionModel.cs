using tordenia.os.Park.Ledger;
using tordenia.os.Pub.Operator;
using tordenia.os.Util;
using System;
using System.Runtime.Serialization;

namespace tordenia.os.Park.Log
{
    /// <summary>
    /// 系统日志查询条件
    /// </summary>
    [DataContract]
    public class SysLogConditionModel : SysLogBase
    {
        /// <summary>
        /// 同步时间,为空时取得全部数据，不为空时获取小于等于此时间的数据
        /// </summary>
        [DataMember]
        public DateTime SyncTime
        {
            // SyncTime is a non-nullable DateTime, so "empty" here can only mean a sentinel such
            // as DateTime.MinValue; the shown type cannot carry null.
            get; set;
        }
        /// <summary>
        /// 操作时间起，为空时默认一个月前日期
        /// </summary>
        [DataMember]
        public DateTime OperTimeStart
        {
            get; set;
        }
        /// <summary>
        /// 操作时间止，为空时默认当前日期
        /// </summary>
        [DataMember]
        public DateTime OperTimeEnd
        {
            get; set;
        }
        /// <summary>
        /// 日志等级，取值范围(-1 全部 3 DEBUG 4 INFO 5 NOTICE 6 WARNING 7 ERROR 8 CRIT 9 ALERT 10 FATAL 11 EMERG)
        /// </summary>
        [DataMember]
        public string Levels
        {
            // Levels is a string rather than an int, so a caller passes the level codes as text;
            // -1 selects every level.
            get; set;
        }
    }
}
