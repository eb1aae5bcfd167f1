/*
 * Search criteria for in/out records. It extends IORecordBase with ranges for when a record
 * happened and when it was collected, a sync time, lists of open modes to include and to ignore, a
 * row limit and attendance filters. Values are only carried here. Nothing checks that a start
 * comes before its end or that the include and ignore lists are disjoint.
 */
using System;
using System.Runtime.Serialization;

namespace tordenia.os.Acss.Card
{
    /// <summary>
    /// 进出记录查询条件类
    /// <para>模块名：卡</para>
    /// </summary>
    [DataContract]
    public class IORecordConditionModel : IORecordBase
    {
        private DateTime syncTime;
        /// <summary>
        /// These DateTime bounds are not nullable, so an unset bound holds DateTime.MinValue.
        /// </summary>
        private DateTime ioTimeStart;
        private DateTime ioTimeEnd;
        private DateTime collectTimeStart;
        private DateTime collectTimeEnd;
        private string openModeIDs;
        private string ignoredOpenModeIDs;
        /// <summary>
        /// NoOrderBy has no [DataMember], so it never crosses the data contract. A deserialized
        /// instance holds false here, because the serializer neither copies the field nor runs this
        /// initializer.
        /// </summary>
        private bool noOrderBy=false;
        /// <summary>
        /// The nullable members can tell "no filter" (null) apart from any given value, including
        /// false and 0.
        /// </summary>
        private int? topCount;
        private bool? checkAttendance;
        private int? uploadedAttendance;
       
        /// <summary>
        /// 同步时间
        /// </summary>
        [DataMember]
        public DateTime SyncTime
        {
            get { return syncTime; }
            set { syncTime = value; }
        }
        /// <summary>
        /// 发生时间始
        /// </summary>
        [DataMember]
        public DateTime IOTimeStart
        {
            get { return ioTimeStart; }
            set { ioTimeStart = value; }
        }
        /// <summary>
        /// 发生时间终
        /// </summary>
        [DataMember]
        public DateTime IOTimeEnd
        {
            get { return ioTimeEnd; }
            set { ioTimeEnd = value; }
        }
        /// <summary>
        /// 收集时间始
        /// </summary>
        [DataMember]
        public DateTime CollectTimeStart
        {
            get { return collectTimeStart; }
            set { collectTimeStart = value; }
        }
        /// <summary>
        /// 收集时间终
        /// </summary>
        [DataMember]
        public DateTime CollectTimeEnd
        {
            get { return collectTimeEnd; }
            set { collectTimeEnd = value; }
        }
        /// <summary>
        /// 开门方式ID集合
        /// </summary>
        [DataMember]
        public string OpenModeIDs
        {
            get { return openModeIDs; }
            set { openModeIDs = value; }
        }
        /// <summary>
        /// 忽略的开门方式ID集合
        /// </summary>
        [DataMember]
        public string IgnoredOpenModeIDs
        {
            get { return ignoredOpenModeIDs; }
            set { ignoredOpenModeIDs = value; }
        }
       
        /// <summary>
        /// 不依据控制器编号，读卡器编号把数据分组后排序．
        /// </summary>
        public bool NoOrderBy
        {
            get { return noOrderBy; }
            set { noOrderBy = value; }
        }
        /// <summary>
        /// TOP值
        /// </summary>
        [DataMember]
        public int? TopCount
        {
            get { return topCount; }
            set { topCount = value; }
        }
        /// <summary>
        /// 是否参与考勤
        /// </summary>
        [DataMember]
        public bool? CheckAttendance
        {
            get { return checkAttendance; }
            set { checkAttendance = value; }
        }
        /// <summary>
        /// 考勤上传状态
        /// </summary>
        [DataMember]
        public int? UploadedAttendance
        {
            get { return uploadedAttendance; }
            set { uploadedAttendance = value; }
        }

    }
}
