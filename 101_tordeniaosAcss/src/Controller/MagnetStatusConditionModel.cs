/*
 * Extends the magnet status record with a sync time and a collection time window, from
 * CollectTimeStart to CollectTimeEnd, that serve as query criteria.
 */
using System;
using System.Runtime.Serialization;
using tordenia.os.Common;

namespace tordenia.os.Acss.Controller
{
    /// <summary>
    /// 门磁状态记录查询实体类
    /// </summary>
    [DataContract]
    public class MagnetStatusConditionModel : MagnetStatusBase
    {
        DateTime _SyncTime;
        /// <summary>
        /// 门磁状态同步时间
        /// </summary>
        [DataMember]
        public DateTime SyncTime { get { return _SyncTime; } set { _SyncTime = value; } }

        /// <summary>
        /// 采集起始时间
        /// </summary>
        DateTime _CollectTimeStart;

        /// <summary>
        /// 采集起始时间
        /// </summary>
        [DataMember]
        public DateTime CollectTimeStart
        {
            // Nothing here checks that the start comes before the end, and a bound that is never
            // set stays at DateTime.MinValue.
            get { return _CollectTimeStart; }
            set { _CollectTimeStart = value; }
        }

        /// <summary>
        /// 采集截止时间
        /// </summary>
        DateTime _CollectTimeEnd;

        /// <summary>
        /// 采集截止时间
        /// </summary>
        [DataMember]
        public DateTime CollectTimeEnd
        {
            // A caller that sets only the start leaves this bound at DateTime.MinValue, which is
            // earlier than any start.
            get { return _CollectTimeEnd; }
            set { _CollectTimeEnd = value; }
        }
    }
}
