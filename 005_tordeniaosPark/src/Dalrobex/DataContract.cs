using System;
using System.Collections.Generic;
using System.Runtime.Serialization;
using tordenia.os.Util.Base;

namespace tordenia.os.Park.Dalrobex
{
    /// <summary>
    /// Pairs a PersonInfo with a list of TimeRange values. Both go on the wire and either may
    /// arrive null when the sender omits it.
    /// </summary>
    [DataContract]
    public class RightInfo
    {
        private PersonInfo personInfo_;
        [DataMember]
        public PersonInfo PersonInfo
        {
            get { return personInfo_; }
            set { personInfo_ = value; }
        }
        private List<TimeRange> timeRanges_;
        [DataMember]
        public List<TimeRange> TimeRanges
        {
            get { return timeRanges_; }
            set { timeRanges_ = value; }
        }
    }

    /// <summary>
    /// 免费出口申请Model
    /// </summary>
    [DataContract]
    public class FreeOutInfo
    {
        private Int32 id_;
        /// <summary>
        /// The explicit Name matches the property name, so renaming a property here leaves the wire
        /// contract unchanged.
        /// </summary>
        [DataMember(Name = "Id")]
        public Int32 Id { get { return id_; } set { id_ = value; } }

        private string jobNo_;
        [DataMember(Name = "JobNo")]
        public string JobNo { get { return jobNo_; } set { jobNo_ = value; } }

        private string postCode_;
        [DataMember(Name = "PostCode")]
        public string PostCode { get { return postCode_; } set { postCode_ = value; } }

        private string name_;
        [DataMember(Name = "Name")]
        public string Name { get { return name_; } set { name_ = value; } }

        /// <summary>
        /// ApplyTime and UpdateTime are strings and are never parsed here, so whatever text format
        /// the sender uses is passed through unchanged.
        /// </summary>
        private string applyTime_;
        [DataMember(Name = "ApplyTime")]
        public string ApplyTime { get { return applyTime_; } set { applyTime_ = value; } }

        private string updateTime_;
        [DataMember(Name = "UpdateTime")]
        public string UpdateTime { get { return updateTime_; } set { updateTime_ = value; } }
    }
}
