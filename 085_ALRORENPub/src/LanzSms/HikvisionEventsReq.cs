/*
 * Request body for querying vehicle violation events, serialized through DataContract with
 * camelCase key names. The constructor presets the violation type. Every string member has
 * EmitDefaultValue=false, so any string left null is left out of the output, while the two paging
 * integers are always written, even as 0.
 */
using System.Runtime.Serialization;
namespace ALROREN.Pub.LanzSms
{
    /// <summary>
    /// 海案违章车辆事件查询
    /// </summary>
    [DataContract]
    public class HikvisionEventsReq
    {
        /// <summary>
        /// IllegalType defaults to "1"; set it to null to drop the key from the request. The
        /// DataContract serializers do not run constructors when deserializing, so a deserialized
        /// instance does not get this default.
        /// </summary>
        public HikvisionEventsReq()
        {
            this.IllegalType = "1";
        }
        private int _pageSize;
        /// <summary>
        /// 每页的记录数
        /// </summary>
        [DataMember(Name="pageSize")]
        public int PageSize
        {
            get { return _pageSize; }
            set { _pageSize = value; }
        }
        /// <summary>
        /// Per the doc comment, pages are zero-based, so the default 0 asks for the first page, not
        /// a page before it.
        /// </summary>
        private int _pageNo;
        /// <summary>
        /// 获取第几页，从0开始 
        /// </summary>
        [DataMember(Name = "pageNo")]
        public int PageNo
        {
            get { return _pageNo; }
            set { _pageNo = value; }
        }
        /// <summary>
        /// Optional filter; a null value leaves it out of the serialized request.
        /// </summary>
        private string _plateNo;
        /// <summary>
        /// 车牌号
        /// </summary>
        [DataMember(Name = "plateNo",EmitDefaultValue=false)]
        public string PlateNo
        {
            get { return _plateNo; }
            set { _plateNo = value; }
        }
        private string _speedType;
        /// <summary>
        /// 速度类型
        ///         nomal:一般
        ///         up:超速
        ///         down:低速
        /// </summary>
        [DataMember(Name = "speedType", EmitDefaultValue = false)]
        public string SpeedType
        {
            get { return _speedType; }
            set { _speedType = value; }
        }
        private string _illegalType;
        /// <summary>
        /// 违法类型: DH低速抓拍, SD超速抓拍, 不传时为所有抓拍, 多值','分隔, 例如: illegalType = DH,SD
        /// </summary>
        [DataMember(Name = "illegalType", EmitDefaultValue = false)]
        public string IllegalType
        {
            get { return _illegalType; }
            set { _illegalType = value; }
        }
        private string _monitoringId;
        /// <summary>
        /// 设备编码
        /// </summary>
        [DataMember(Name = "monitoringId", EmitDefaultValue = false)]
        public string MonitoringId
        {
            get { return _monitoringId; }
            set { _monitoringId = value; }
        }
        /// <summary>
        /// Time values are plain strings and are not parsed or checked here, so the caller must
        /// supply the yyyy-MM-dd HH:mm:ss form itself.
        /// </summary>
        private string _beginTime;
        /// <summary>
        /// yyyy-MM-dd HH:mm:ss,2016-01-01 00:00:00开始时间
        /// </summary>
        [DataMember(Name = "beginTime", EmitDefaultValue = false)]
        public string BeginTime
        {
            get { return _beginTime; }
            set { _beginTime = value; }
        }
        private string _endTime;
        /// <summary>
        /// 抓拍截止时间, yyyy-MM-dd HH:mm:ss, 例: 2016-01-31 23:59:59
        /// </summary>
        [DataMember(Name = "endTime", EmitDefaultValue = false)]
        public string EndTime
        {
            get { return _endTime; }
            set { _endTime = value; }
        }
        /// <summary>
        /// Filters on when the event was stored, separately from BeginTime and EndTime, which
        /// filter on capture time.
        /// </summary>
        private string _createBeginTime;
        /// <summary>
        /// 入库开始时间, yyyy-MM-dd HH:mm:ss
        /// </summary>
        [DataMember(Name = "createBeginTime", EmitDefaultValue = false)]
        public string CreateBeginTime
        {
            get { return _createBeginTime; }
            set { _createBeginTime = value; }
        }
        private string _createEndTime;
        /// <summary>
        /// 入库截止时间, yyyy-MM-dd HH:mm:ss
        /// </summary>
        [DataMember(Name = "createEndTime", EmitDefaultValue = false)]
        public string CreateEndTime
        {
            get { return _createEndTime; }
            set { _createEndTime = value; }
        }
        private string _alarmReason;
        /// <summary>
        /// 报警原因 黑名单车辆: talkway_blacklist / 临时车辆: randomcapture
        /// </summary>
        [DataMember(Name = "alarmReason", EmitDefaultValue = false)]
        public string AlarmReason
        {
            get { return _alarmReason; }
            set { _alarmReason = value; }
        }
        /// <summary>
        /// Set this only when fetching one event's details; a null value leaves it out for list
        /// queries.
        /// </summary>
        private string _eventId;
        /// <summary>
        /// 事件ID 查询具体事件详情时需要传的参数
        /// </summary>
        [DataMember(Name = "eventId", EmitDefaultValue = false)]
        public string EventId
        {
            get { return _eventId; }
            set { _eventId = value; }
        }
    }
}
