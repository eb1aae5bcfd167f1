/*
 * Query conditions for departure records, layered on the inherited work-in fields with a sync
 * time, a departure time range, an arrears filter and an upload status, all serialized as data
 * members.
 */
using System;
using System.Runtime.Serialization;

namespace tordenia.os.Park.Operator
{
    [DataContract]
    public class WorkOutConditionModel : WorkOutBase
    {
        /// <summary>
        /// 同步时间
        /// </summary>
        [DataMember]
        public DateTime SyncTime { get; set; }

        /// <summary>
        /// 离场时间
        /// </summary>
        [DataMember]
        public DateTime SignOutDateStart { get; set; }

        /// <summary>
        /// 离场时间
        /// </summary>
        [DataMember]
        public DateTime SignOutDateEnd { get; set; }

        /// <summary>
        /// 是否欠费
        /// </summary>
        [DataMember]
        public bool? HasArrears { get; set; }

        [DataMember]
        public int UploadStatus { get; set; }
    }
}
