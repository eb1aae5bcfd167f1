using System;
using System.Runtime.Serialization;
using System.Xml.Serialization;
using tordenia.os.Util;

namespace tordenia.os.CATone.AcssInOut
{
    /// <summary>
    /// One gate entry or exit record. SeqNo holds the table's AutoID.
    /// </summary>
    [Serializable()]
    [DataContract]
    public class AcssInOutModel:DataModel
    {
        [DataMember]
        public long SeqNo
        {
            get;
            set;
        }

        [DataMember]
        public int AreaID
        {
            get;
            set;
        }

        /// <summary>
        /// 通道号
        /// </summary>
        [DataMember]
        public int CardInId
        {
            get;
            set;
        }

        /// <summary>
        /// 卡号
        /// </summary>
        [DataMember]
        public String CardNo
        {
            get;
            set;
        }

        /// <summary>
        /// 进出日期
        /// </summary>
        [DataMember]
        public DateTime IODate
        {
            get;
            set;
        }

        /// <summary>
        /// 进出标志
        /// </summary>
        [DataMember]
        public int IOFlag
        {
            get;
            set;
        }

        /// <summary>
        /// Null when the record has no user, and then left out when serialized.
        /// </summary>
        [DataMember(IsRequired=false,EmitDefaultValue=false)]
        public int? UserID
        {
            get;
            set;
        }

        [DataMember(IsRequired=false,EmitDefaultValue=false)]
        public String UserName
        {
            get;
            set;
        }

        [DataMember]
        public String Mobile
        {
            get;
            set;
        }

        [DataMember(IsRequired = false, EmitDefaultValue = false)]
        public String GateName
        {
            get;
            set;
        }
    }

    /// <summary>
    /// Filter for the gate record list. A null or empty text field adds no filter.
    /// </summary>
    public class AcssInOutCondition
    {
        public String CardNo
        {
            get;
            set;
        }

        public String UserName
        {
            get;
            set;
        }

        public String Mobile
        {
            get;
            set;
        }

        public String GateName
        {
            get;
            set;
        }

        public int? IOFlag
        {
            get;
            set;
        }

        public DateTime? BeginIODate
        {
            get;
            set;
        }

        public DateTime? EndIODate
        {
            get;
            set;
        }

        /// <summary>
        /// Null or 0 means any user.
        /// </summary>
        public int? UserID
        {
            get;
            set;
        }

        /// <summary>
        /// Null means any area, while 0 filters on area 0.
        /// </summary>
        public int? AreaId
        {
            get;
            set;
        }
    }
}
