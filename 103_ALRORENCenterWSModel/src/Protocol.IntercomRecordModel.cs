/*
 * Defines the data contract for an intercom request record that is exchanged through
 * DataContractSerializer. It covers the area, device, room, request and response times and users,
 * a status code, and exclusion filters. Each field is a private backing field exposed through a
 * [DataMember] property, so the serializer reads and writes the properties, not the fields. The
 * type extends ResultData, so base members are serialized together with these. Its setters assign
 * directly and, unlike the other models, raise no change notification.
 */
namespace ALROREN.Center.WSModel
{
    using System;
    using System.CodeDom.Compiler;
    using System.Diagnostics;
    using System.Runtime.Serialization;

    /// <summary>
    /// KnownType registers IntercomRecordModel with the serializer, so an instance of that type can
    /// appear where this contract is expected without failing deserialization. The contract Name
    /// matches the class name.
    /// </summary>
    [DebuggerStepThrough, GeneratedCode("System.Runtime.Serialization", "4.0.0.0"), Serializable, DataContract(Name="IntercomRequestModel", Namespace="http://schemas.datacontract.org/2004/07/tordenia.os.CATone.IntercomRecord"),KnownType(typeof(ALROREN.Center.WSModel.IntercomRecordModel))]
    public class IntercomRequestModel : ALROREN.Center.WSModel.ResultData
    {
        /// <summary>
        /// OptionalField lets a binary formatter read a stream that lacks this field without
        /// throwing. A field missing from the stream keeps its default: 0 for ints, null for
        /// strings, DateTime.MinValue for dates.
        /// </summary>
        [OptionalField]
        private int AreaIDField;
        [OptionalField]
        private string AreaNameField;
        [OptionalField]
        private string DeviceNameField;
        [OptionalField]
        private string DeviceNoField;
        /// <summary>
        /// FinishDateTime, RequestDateTime and ResponseDateTime are non-nullable, so "not set"
        /// shows up as DateTime.MinValue rather than null.
        /// </summary>
        [OptionalField]
        private DateTime FinishDateTimeField;
        [OptionalField]
        private string RemarkField;
        [OptionalField]
        private DateTime RequestDateTimeField;
        /// <summary>
        /// The nullable start/end pair is the only part of the type that can tell a missing time
        /// from a real one. Null means no bound was sent.
        /// </summary>
        [OptionalField]
        private System.Nullable<DateTime> RequestDateTimeEndField;
        [OptionalField]
        private System.Nullable<DateTime> RequestDateTimeStartField;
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
        /// <summary>
        /// ExcludeUserID and ExcludeStaus are plain ints with no validation, so 0 is
        /// indistinguishable from "not supplied".
        /// </summary>
        [OptionalField]
        private int ExcludeUserIDField;
        [OptionalField]
        private int ExcludeStausField;
        
        /// <summary>
        /// The setter stores the value unconditionally, with no equality check and no notification,
        /// so assigning the same value twice has no visible effect.
        /// </summary>
        [DataMember]
        public int AreaID
        {
            get
            {
                return this.AreaIDField;
            }
            set
            {
                this.AreaIDField = value;
            }
        }

        [DataMember]
        public string AreaName
        {
            get
            {
                return this.AreaNameField;
            }
            set
            {
                this.AreaNameField = value;
            }
        }

        [DataMember]
        public string DeviceName
        {
            get
            {
                return this.DeviceNameField;
            }
            set
            {
                this.DeviceNameField = value;
            }
        }

        [DataMember]
        public string DeviceNo
        {
            get
            {
                return this.DeviceNoField;
            }
            set
            {
                this.DeviceNoField = value;
            }
        }

        [DataMember]
        public DateTime FinishDateTime
        {
            get
            {
                return this.FinishDateTimeField;
            }
            set
            {
                this.FinishDateTimeField = value;
            }
        }

        [DataMember]
        public string Remark
        {
            get
            {
                return this.RemarkField;
            }
            set
            {
                this.RemarkField = value;
            }
        }

        [DataMember]
        public DateTime RequestDateTime
        {
            get
            {
                return this.RequestDateTimeField;
            }
            set
            {
                this.RequestDateTimeField = value;
            }
        }

        [DataMember]
        public System.Nullable<DateTime> RequestDateTimeEnd
        {
            get
            {
                return this.RequestDateTimeEndField;
            }
            set
            {
                this.RequestDateTimeEndField = value;
            }
        }

        [DataMember]
        public System.Nullable<DateTime> RequestDateTimeStart
        {
            get
            {
                return this.RequestDateTimeStartField;
            }
            set
            {
                this.RequestDateTimeStartField = value;
            }
        }

        /// <summary>
        /// RequestID is a long, while the other ids here are ints.
        /// </summary>
        [DataMember]
        public long RequestID
        {
            get
            {
                return this.RequestIDField;
            }
            set
            {
                this.RequestIDField = value;
            }
        }

        [DataMember]
        public int RequestSource
        {
            get
            {
                return this.RequestSourceField;
            }
            set
            {
                this.RequestSourceField = value;
            }
        }

        [DataMember]
        public DateTime ResponseDateTime
        {
            get
            {
                return this.ResponseDateTimeField;
            }
            set
            {
                this.ResponseDateTimeField = value;
            }
        }

        [DataMember]
        public int ResponseUserID
        {
            get
            {
                return this.ResponseUserIDField;
            }
            set
            {
                this.ResponseUserIDField = value;
            }
        }

        [DataMember]
        public string ResponseUserName
        {
            get
            {
                return this.ResponseUserNameField;
            }
            set
            {
                this.ResponseUserNameField = value;
            }
        }

        [DataMember]
        public string RoomID
        {
            get
            {
                return this.RoomIDField;
            }
            set
            {
                this.RoomIDField = value;
            }
        }

        [DataMember]
        public int Status
        {
            get
            {
                return this.StatusField;
            }
            set
            {
                this.StatusField = value;
            }
        }

        [DataMember]
        public int ExcludeUserID
        {
            get
            {
                return this.ExcludeUserIDField;
            }
            set
            {
                this.ExcludeUserIDField = value;
            }
        }

        /// <summary>
        /// The element is serialized under the property name as spelled, ExcludeStaus. Renaming the
        /// property changes the wire name and breaks peers that still use the old one.
        /// </summary>
        [DataMember]
        public int ExcludeStaus
        {
            get
            {
                return this.ExcludeStausField;
            }
            set
            {
                this.ExcludeStausField = value;
            }
        }
    }
}
