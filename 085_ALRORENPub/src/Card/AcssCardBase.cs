/*
 * Carries one card's access-control settings as a WCF data contract. It is a plain bag of get/set
 * properties with no logic, each backed by a private field and each marked as a data member, so
 * all of them cross the service boundary by property name. Nothing here validates or links the
 * values; callers fill and read them directly.
 */
using System.Runtime.Serialization;

namespace ALROREN.Pub.Card
{
    /// <summary>
    /// Because the class opts into DataContract, a property without DataMember would be skipped on
    /// the wire. A new property must also be marked, or it will silently stay at its default on the
    /// receiving side.
    /// </summary>
    [DataContract()]
    public class AcssCardBase
    {
        private int _SyncType;
        [DataMember()]
        public int SyncType
        {
            get { return _SyncType; }
            set { _SyncType = value; }
        }
        private int _SyncVersion;
        [DataMember()]
        public int SyncVersion
        {
            get { return _SyncVersion; }
            set { _SyncVersion = value; }
        }
        private string _CardNo;
        [DataMember()]
        public string CardNo
        {
            get { return _CardNo; }
            set { _CardNo = value; }
        }
        private string _UserNo;
        [DataMember()]
        public string UserNo
        {
            get { return _UserNo; }
            set { _UserNo = value; }
        }
        private string _CardID;
        [DataMember()]
        public string CardID
        {
            get { return _CardID; }
            set { _CardID = value; }
        }
        private string _NumNo;
        [DataMember()]
        public string NumNo
        {
            get { return _NumNo; }
            set { _NumNo = value; }
        }
        private int _GroupID;
        [DataMember()]
        public int GroupID
        {
            get { return _GroupID; }
            set { _GroupID = value; }
        }
        /// <summary>
        /// Nullable so that three states survive serialization: true, false and not set. Code
        /// reading it must handle null rather than assume false.
        /// </summary>
        private bool? _IsMasterCard;
        [DataMember()]
        public bool? IsMasterCard
        {
            get { return _IsMasterCard; }
            set { _IsMasterCard = value; }
        }
        private bool? _HasPassword;
        [DataMember()]
        public bool? HasPassword
        {
            get { return _HasPassword; }
            set { _HasPassword = value; }
        }
        private int _HolidayLevel;
        [DataMember()]
        public int HolidayLevel
        {
            get { return _HolidayLevel; }
            set { _HolidayLevel = value; }
        }
        /// <summary>
        /// Same three-state rule as IsMasterCard: null here is not the same as false.
        /// </summary>
        private bool? _AllGrant;
        [DataMember()]
        public bool? AllGrant
        {
            get { return _AllGrant; }
            set { _AllGrant = value; }
        }
        /// <summary>
        /// The numeric and string forms of the grant are separate, independent members; setting one
        /// does not update the other.
        /// </summary>
        private int _GrantID;
        [DataMember()]
        public int GrantID
        {
            get { return _GrantID; }
            set { _GrantID = value; }
        }
        private string _GrantStr;
        [DataMember()]
        public string GrantStr
        {
            get { return _GrantStr; }
            set { _GrantStr = value; }
        }
        private int _IssueOperID;
        [DataMember()]
        public int IssueOperID
        {
            get { return _IssueOperID; }
            set { _IssueOperID = value; }
        }
        /// <summary>
        /// RelateCardID and RelateCardNo are stored independently, and nothing here keeps the pair
        /// consistent.
        /// </summary>
        private string _RelateCardID;
        [DataMember()]
        public string RelateCardID
        {
            get { return _RelateCardID; }
            set { _RelateCardID = value; }
        }
        private string _RelateCardNo;
        [DataMember()]
        public string RelateCardNo
        {
            get { return _RelateCardNo; }
            set { _RelateCardNo = value; }
        }
        private string _Remark;
        [DataMember()]
        public string Remark
        {
            get { return _Remark; }
            set { _Remark = value; }
        }
        private int _UpdateOperID;
        [DataMember()]
        public int UpdateOperID
        {
            get { return _UpdateOperID; }
            set { _UpdateOperID = value; }
        }
    }
}
