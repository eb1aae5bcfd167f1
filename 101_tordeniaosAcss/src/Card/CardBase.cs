/*
 * Serializable card data that CardModel and CardConditionModel both build on. It holds seventeen
 * private fields, and each one is exposed through a plain get/set property marked [DataMember], so
 * every value here is part of the data contract. No property holds logic, so a value read back is
 * exactly the one last set or deserialized.
 */
using System.Runtime.Serialization;

namespace tordenia.os.Acss.Card
{
    /// <summary>
    /// DataContractAttribute is not inherited, so each subclass shown here declares its own.
    /// </summary>
    [DataContract]
    public class CardBase : tordenia.os.Util.ResultData
    {
        /// <summary>
        /// The backing fields have no [DataMember], so serialization goes through the properties.
        /// No attribute sets Name, so renaming a property changes the serialized member name.
        /// </summary>
        private int syncType;
        private int syncVersion;
        private string cardNo;
        private string userNo;
        private string cardID;
        private string cardCode;
        private int groupID;
        /// <summary>
        /// These nullable flags have three states. A null survives serialization instead of turning
        /// into false.
        /// </summary>
        private bool? isMasterCard;
        private bool? hasPassword;
        private int holidayLevel;
        private bool? allGrant;
        private int grantID;
        private int issueOperID;
        private string relateCardID;
        private string relateCardNo;
        private string remark;
        private int updateOperID;

        /// <summary>
        /// No member sets IsRequired, so a member missing from incoming data stays at its default
        /// (0 or null) and raises no error.
        /// </summary>
        [DataMember]
        public int SyncType
        {
            get { return syncType; }
            set { syncType = value; }
        }
        [DataMember]
        public int SyncVersion
        {
            get { return syncVersion; }
            set { syncVersion = value; }
        }
        [DataMember]
        public string CardNo
        {
            get { return cardNo; }
            set { cardNo = value; }
        }
        [DataMember]
        public string UserNo
        {
            get { return userNo; }
            set { userNo = value; }
        }
        [DataMember]
        public string CardID
        {
            get { return cardID; }
            set { cardID = value; }
        }
        [DataMember]
        public string CardCode
        {
            get { return cardCode; }
            set { cardCode = value; }
        }
        [DataMember]
        public int GroupID
        {
            get { return groupID; }
            set { groupID = value; }
        }
        [DataMember]
        public bool? IsMasterCard
        {
            get { return isMasterCard; }
            set { isMasterCard = value; }
        }
        [DataMember]
        public bool? HasPassword
        {
            get { return hasPassword; }
            set { hasPassword = value; }
        }
        [DataMember]
        public int HolidayLevel
        {
            get { return holidayLevel; }
            set { holidayLevel = value; }
        }
        [DataMember]
        public bool? AllGrant
        {
            get { return allGrant; }
            set { allGrant = value; }
        }
        [DataMember]
        public int GrantID
        {
            get { return grantID; }
            set { grantID = value; }
        }
        [DataMember]
        public int IssueOperID
        {
            get { return issueOperID; }
            set { issueOperID = value; }
        }
        [DataMember]
        public string RelateCardID
        {
            get { return relateCardID; }
            set { relateCardID = value; }
        }
        [DataMember]
        public string RelateCardNo
        {
            get { return relateCardNo; }
            set { relateCardNo = value; }
        }
        [DataMember]
        public string Remark
        {
            get { return remark; }
            set { remark = value; }
        }
        [DataMember]
        public int UpdateOperID
        {
            get { return updateOperID; }
            set { updateOperID = value; }
        }
    }
}
