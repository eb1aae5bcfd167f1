/*
 * Carries the filter values for the monitoring dynamic-state page query as a data contract. It
 * adds a sync time, device, level and handling-status filters, and start/end date pairs for
 * occurrence, last handling and handling dates to what it inherits from MonDeviceStatusBase. Each
 * property is a plain wrapper over its backing field with no checks.
 */
using System;
using System.Runtime.Serialization;
namespace tordenia.os.Pub.MonDeviceStatus
{
    /// <summary>
    /// 监控动态状态页面查询的条件
    /// </summary>
    [DataContract]
    public class MonDeviceStatusConditionModel : MonDeviceStatusBase
    {
        /// <summary>
        /// DateTime is a value type, so this and every other date bound here reads as
        /// DateTime.MinValue when never set; a caller cannot signal an absent bound with null.
        /// </summary>
        DateTime syncTime;
        /// <summary>
        /// 同步时间
        /// </summary>
        [DataMember]
        public DateTime SyncTime
        {
            set { syncTime = value; }
            get { return syncTime; }
        }
        /// <summary>
        /// IDs, Levels and OperStatuses are single strings. When unset they stay null, and this
        /// class enforces no format for holding several values.
        /// </summary>
        string iDs;
        /// <summary>
        /// 设备编码
        /// </summary>
        [DataMember]
        public string IDs
        {
            set { iDs = value; }
            get { return iDs; }
        }
        string levels;
        /// <summary>
        /// 状态
        /// </summary>
        [DataMember]
        public string Levels
        {
            set { levels = value; }
            get { return levels; }
        }

        /// <summary>
        /// Start and end are stored independently: nothing here checks that CreateDateStart is not
        /// later than CreateDateEnd, and the same holds for the other date pairs.
        /// </summary>
        DateTime createDateStart;
        /// <summary>
        /// 发生日期start
        /// </summary>
        [DataMember]
        public DateTime CreateDateStart
        {
            set { createDateStart = value; }
            get { return createDateStart; }
        }
        DateTime createDateEnd;
        /// <summary>
        /// 发生日期end
        /// </summary>
        [DataMember]
        public DateTime CreateDateEnd
        {
            set { createDateEnd = value; }
            get { return createDateEnd; }
        }

        DateTime updateDateStart;
        /// <summary>
        /// 最后处理日期start
        /// </summary>
        [DataMember]
        public DateTime UpdateDateStart
        {
            set { updateDateStart = value; }
            get { return updateDateStart; }
        }
        DateTime updateDateEnd;
        /// <summary>
        /// 最后处理日期end
        /// </summary>
        [DataMember]
        public DateTime UpdateDateEnd
        {
            set { updateDateEnd = value; }
            get { return updateDateEnd; }
        }

        string operStatuses;
        /// <summary>
        /// 处理状态
        /// </summary>
        [DataMember]
        public string OperStatuses
        {
            set { operStatuses = value; }
            get { return operStatuses; }
        }
        DateTime operDateStart;
        /// <summary>
        /// 处理日期start
        /// </summary>
        [DataMember]
        public DateTime OperDateStart
        {
            set { operDateStart = value; }
            get { return operDateStart; }
        }
        DateTime operDateEnd;
        /// <summary>
        /// 处理日期end
        /// </summary>
        [DataMember]
        public DateTime OperDateEnd
        {
            set { operDateEnd = value; }
            get { return operDateEnd; }
        }
    }
}
