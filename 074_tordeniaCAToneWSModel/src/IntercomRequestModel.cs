namespace tordenia.CATone.WSModel
{
    using System;
    using System.Runtime.Serialization;
    using tordenia.Util;

    [Serializable()]
    [DataContract(Name = "IntercomRequestModel", Namespace = "http://schemas.datacontract.org/2004/07/tordenia.os.CATone.IntercomRecord")]
    [KnownType(typeof(IntercomRecordModel))]
    [KnownType(typeof(IntercomSubscribeModel))]
    [System.Diagnostics.DebuggerStepThrough()]
    [System.CodeDom.Compiler.GeneratedCode("System.Runtime.Serialization", "4.0.0.0")]
    public class IntercomRequestModel : ResultData
    {
        [OptionalField]
        private int AreaIDField;
        [OptionalField]
        private string AreaNameField;
        [OptionalField]
        private string DeviceNameField;
        [OptionalField]
        private string DeviceNoField;
        [OptionalField]
        private DateTime FinishDateTimeField;
        [OptionalField]
        private string RemarkField;
        [OptionalField]
        private DateTime RequestDateTimeField;
        [OptionalField]
        private DateTime? RequestDateTimeEndField;
        [OptionalField]
        private DateTime? RequestDateTimeStartField;
        [OptionalField]
        private long RequestIDField;
        [OptionalField]
        private int RequestSourceField;
        [OptionalField]
        private DateTime ResponseDateTimeField;
        [OptionalField]
        private int ResponseUserIDField;
        [OptionalField]
        private string ResponseUserNameField;
        [OptionalField]
        private string RoomIDField;
        [OptionalField]
        private int StatusField;
        [OptionalField]
        private int ExcludeUserIDField;
        [OptionalField]
        private int ExcludeStausField;

        [DataMember]
        public int AreaID
        {
            get { return AreaIDField; }
            set { AreaIDField = value; }
        }

        [DataMember]
        public string AreaName
        {
            get { return AreaNameField; }
            set { AreaNameField = value; }
        }

        [DataMember]
        public string DeviceName
        {
            get { return DeviceNameField; }
            set { DeviceNameField = value; }
        }

        [DataMember]
        public string DeviceNo
        {
            get { return DeviceNoField; }
            set { DeviceNoField = value; }
        }

        [DataMember]
        public DateTime FinishDateTime
        {
            get { return FinishDateTimeField; }
            set { FinishDateTimeField = value; }
        }

        [DataMember]
        public string Remark
        {
            get { return RemarkField; }
            set { RemarkField = value; }
        }

        [DataMember]
        public DateTime RequestDateTime
        {
            get { return RequestDateTimeField; }
            set { RequestDateTimeField = value; }
        }

        [DataMember]
        public DateTime? RequestDateTimeEnd
        {
            get { return RequestDateTimeEndField; }
            set { RequestDateTimeEndField = value; }
        }

        [DataMember]
        public DateTime? RequestDateTimeStart
        {
            get { return RequestDateTimeStartField; }
            set { RequestDateTimeStartField = value; }
        }

        [DataMember]
        public long RequestID
        {
            get { return RequestIDField; }
            set { RequestIDField = value; }
        }

        [DataMember]
        public int RequestSource
        {
            get { return RequestSourceField; }
            set { RequestSourceField = value; }
        }

        [DataMember]
        public DateTime ResponseDateTime
        {
            get { return ResponseDateTimeField; }
            set { ResponseDateTimeField = value; }
        }

        [DataMember]
        public int ResponseUserID
        {
            get { return ResponseUserIDField; }
            set { ResponseUserIDField = value; }
        }

        [DataMember]
        public string ResponseUserName
        {
            get { return ResponseUserNameField; }
            set { ResponseUserNameField = value; }
        }

        [DataMember]
        public string RoomID
        {
            get { return RoomIDField; }
            set { RoomIDField = value; }
        }

        [DataMember]
        public int Status
        {
            get { return StatusField; }
            set { StatusField = value; }
        }

        [DataMember]
        public int ExcludeUserID
        {
            get { return ExcludeUserIDField; }
            set { ExcludeUserIDField = value; }
        }

        [DataMember]
        public int ExcludeStaus
        {
            get { return ExcludeStausField; }
            set { ExcludeStausField = value; }
        }

        [DataMember]
        public string IntercomToken { get; set; }

        [DataMember]
        public string ComTime
        {
            get { return DateUtil.CalcTime(ResponseDateTime, FinishDateTime); }
            set { }
        }

        [DataMember]
        public string RequestDateTimeStr
        {
            get { return DateUtil.Format(RequestDateTime); }
            set { }
        }

        [DataMember]
        public string StatusName
        {
            get
            {
                string name = "未知";
                switch (Status)
                {
                    case 1:
                        name = "完成";
                        break;
                    case 2:
                        name = "呼叫中";
                        break;
                    case 3:
                        name = "接通中";
                        break;
                    case 4:
                        name = "通话中";
                        break;
                    case 5:
                        name = "呼叫失败";
                        break;
                    case 6:
                        name = "忽略";
                        break;
                }
                return name;
            }
            set { }
        }
    }
}
