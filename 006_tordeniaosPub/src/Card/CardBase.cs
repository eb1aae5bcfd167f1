/*
 * Holds one card record as a data contract, building on ResultData. Each property is a plain get
 * and set over its own private field, with no validation, defaulting or cross-field check, so
 * whatever a caller or deserializer supplies is kept unchanged. Unset strings stay null, numbers
 * stay 0, and the nullable flags stay null.
 */
using tordenia.os.Util;

namespace tordenia.os.Pub.Card
{
    /// <summary>
    /// With DataContract on the class, DataContractSerializer writes only members marked
    /// DataMember. Every property here has that mark. A new property added without it would be
    /// dropped when the object is serialized.
    /// </summary>
    [System.Runtime.Serialization.DataContract]
    public class CardBase : ResultData
    {
        /// <summary>
        /// AutoID is a long here, so a caller that copies it into an int field elsewhere can lose
        /// the high bits of a large value.
        /// </summary>
        private long _AutoID;
        [System.Runtime.Serialization.DataMember]
        public long AutoID
        {
            get { return _AutoID; }
            set { _AutoID = value; }
        }

        private int _SyncType;
        [System.Runtime.Serialization.DataMember]
        public int SyncType
        {
            get { return _SyncType; }
            set { _SyncType = value; }
        }

        private int _SyncVersion;
        [System.Runtime.Serialization.DataMember]
        public int SyncVersion
        {
            get { return _SyncVersion; }
            set { _SyncVersion = value; }
        }

        private string _CardNo;
        /// <summary>
        /// CardNo
        /// </summary>
        [System.Runtime.Serialization.DataMember]
        public string CardNo
        {
            get { return _CardNo; }
            set { _CardNo = value; }
        }

        private string _UserNo;
        /// <summary>
        /// UserNo
        /// </summary>
        [System.Runtime.Serialization.DataMember]
        public string UserNo
        {
            get { return _UserNo; }
            set { _UserNo = value; }
        }

        private string _CardID;
        /// <summary>
        /// CardID
        /// </summary>
        [System.Runtime.Serialization.DataMember]
        public string CardID
        {
            get { return _CardID; }
            set { _CardID = value; }
        }

        private string _CardCode;
        /// <summary>
        /// CardCode
        /// </summary>
        [System.Runtime.Serialization.DataMember]
        public string CardCode
        {
            get { return _CardCode; }
            set { _CardCode = value; }
        }

        private int _GroupID;
        [System.Runtime.Serialization.DataMember]
        public int GroupID
        {
            get { return _GroupID; }
            set { _GroupID = value; }
        }

        /// <summary>
        /// IsMasterCard, HasPassword and AllGrant are nullable bools. Null is a third state that is
        /// kept apart from false, and it survives serialization as a missing or nil value rather
        /// than becoming false.
        /// </summary>
        private bool? _IsMasterCard;
        [System.Runtime.Serialization.DataMember]
        public bool? IsMasterCard
        {
            get { return _IsMasterCard; }
            set { _IsMasterCard = value; }
        }

        private bool? _HasPassword;
        [System.Runtime.Serialization.DataMember]
        public bool? HasPassword
        {
            get { return _HasPassword; }
            set { _HasPassword = value; }
        }

        /// <summary>
        /// HolidayLevel, GrantID and IssueOperID are plain ints with no range check, so 0 is both
        /// the default and a value that can be stored.
        /// </summary>
        private int _HolidayLevel;
        [System.Runtime.Serialization.DataMember]
        public int HolidayLevel
        {
            get { return _HolidayLevel; }
            set { _HolidayLevel = value; }
        }

        private bool? _AllGrant;
        [System.Runtime.Serialization.DataMember]
        public bool? AllGrant
        {
            get { return _AllGrant; }
            set { _AllGrant = value; }
        }

        private int _GrantID;
        [System.Runtime.Serialization.DataMember]
        public int GrantID
        {
            get { return _GrantID; }
            set { _GrantID = value; }
        }

        private int _IssueOperID;
        [System.Runtime.Serialization.DataMember]
        public int IssueOperID
        {
            get { return _IssueOperID; }
            set { _IssueOperID = value; }
        }

        /// <summary>
        /// RelateCardID and RelateCardNo are set independently. Nothing here keeps the two in step,
        /// so one can be set while the other stays null.
        /// </summary>
        private string _RelateCardID;
        [System.Runtime.Serialization.DataMember]
        public string RelateCardID
        {
            get { return _RelateCardID; }
            set { _RelateCardID = value; }
        }
 
        private string _RelateCardNo;
        [System.Runtime.Serialization.DataMember]
        public string RelateCardNo
        {
            get { return _RelateCardNo; }
            set { _RelateCardNo = value; }
        }

        private string _Remark;
        [System.Runtime.Serialization.DataMember]
        public string Remark
        {
            get { return _Remark; }
            set { _Remark = value; }
        }

        private int _UpdateOperID;
        [System.Runtime.Serialization.DataMember]
        public int UpdateOperID
        {
            get { return _UpdateOperID; }
            set { _UpdateOperID = value; }
        }
    }
}
