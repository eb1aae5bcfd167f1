/*
 * Holds the filter values of a status query on top of StatusBase and turns them into the query
 * condition of one of two status kinds, monitoring devices or berths. Each converter creates a
 * fresh condition object and copies values across, so the result and this model can be changed
 * independently afterwards, and the source fields are never modified.
 */
using System;
using System.Runtime.Serialization;
using tordenia.os.Util;
using tordenia.os.Pub.MonDeviceStatus;
using tordenia.os.Park.BerthStatus;

namespace tordenia.os.Park.Status
{
    /// <summary>
    /// 状态查询条件数据对象类。
    /// </summary>
    [DataContract]
    public class StatusConditionModel : StatusBase
    {
        private DateTime syncTime;

        /// <summary>属性 同步时间的获取/设置方法</summary>
        [DataMember]
        public DateTime SyncTime
        {
            get { return syncTime; }
            set { syncTime = value; }
        }

        /// <summary>
        /// Types, Levels and OperStatuses are each a single string. Neither converter passes Types
        /// on, while Levels and OperStatuses go only to the device condition.
        /// </summary>
        private String types;

        /// <summary>
        /// 属性 状态类型的获取/设置方法
        /// </summary>
        [DataMember]
        public String Types
        {
            get { return types; }
            set { types = value; }
        }

        private String levels;

        /// <summary>
        /// 属性 状态级别的获取/设置方法
        /// </summary>
        [DataMember]
        public String Levels
        {
            get { return levels; }
            set { levels = value; }
        }

        /// <summary>
        /// Unset dates stay DateTime.MinValue, and that value is copied unchanged into the
        /// converted ranges.
        /// </summary>
        private DateTime occurDateStart;

        /// <summary>属性 状态发生日期(开始)的获取/设置方法</summary>
        [DataMember]
        public DateTime OccurDateStart
        {
            get { return occurDateStart; }
            set { occurDateStart = value; }
        }

        private DateTime occurDateEnd;

        /// <summary>属性 状态发生日期(结束)的获取/设置方法</summary>
        [DataMember]
        public DateTime OccurDateEnd
        {
            get { return occurDateEnd; }
            set { occurDateEnd = value; }
        }

        private DateTime operDateStart;

        /// <summary>属性 处理日期(开始)的获取/设置方法</summary>
        [DataMember]
        public DateTime OperDateStart
        {
            get { return operDateStart; }
            set { operDateStart = value; }
        }

        private DateTime operDateEnd;

        /// <summary>属性 处理日期(结束)的获取/设置方法</summary>
        [DataMember]
        public DateTime OperDateEnd
        {
            get { return operDateEnd; }
            set { operDateEnd = value; }
        }

        private String operStatuses;

        /// <summary>属性 处理状态的获取/设置方法</summary>
        [DataMember]
        public String OperStatuses
        {
            get { return operStatuses; }
            set { operStatuses = value; }
        }

        /// <summary>
        /// 将对象转换为监控设备状态查询条件。
        /// </summary>
        /// <returns></returns>
        public MonDeviceStatusConditionModel ToMonDeviceStatusConditionModel()
        {
            // ObjectID becomes DevNo and the occurrence range becomes
            // CreateDateStart/CreateDateEnd; the other StatusBase fields and the handling filters
            // keep their names.
            MonDeviceStatusConditionModel model = new MonDeviceStatusConditionModel();

            model.SyncTime = SyncTime;
            model.SeqNo = SeqNo;
            model.DevNo = ObjectID;
            model.Name = Name;
            model.Description = Description;
            model.Reason = Reason;
            model.Remark = Remark;

            model.Levels = Levels;
            model.OperStatuses = OperStatuses;
            model.OperID = OperID;
            model.OperDateStart = OperDateStart;
            model.OperDateEnd = OperDateEnd;
            model.CreateDateStart = OccurDateStart;
            model.CreateDateEnd = OccurDateEnd;

            return model;
        }
        public BerthStatusConditionModel ToBerthStatusConditionModel()
        {
            // Only SyncTime, SeqNo, Name, ObjectID as BerthNo, and the occurrence range as
            // InDateStart/InDateEnd carry over; Description, Reason, Remark, OperID, levels,
            // statuses and handling dates are not copied.
            BerthStatusConditionModel model = new BerthStatusConditionModel();

            model.SyncTime = SyncTime;
            model.SeqNo = SeqNo;
            model.BerthNo = ObjectID;
            model.Name = Name; 
            model.InDateStart = OccurDateStart;
            model.InDateEnd = OccurDateEnd;

            return model;
        }
    }


}
