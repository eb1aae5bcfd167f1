/*
 * Full card record. It adds to the CardBase fields an ID paired with its text for card material,
 * card type and group, the issue, start and expiry dates, a numeric status, the update time and a
 * nested UserModel. All of these are data members except Password.
 */
using System;
using System.Runtime.Serialization;
using tordenia.os.Pub.User;
using tordenia.os.Util;

namespace tordenia.os.Acss.Card
{
    /// <summary>
    /// 卡Model
    /// <para>模块名：卡</para>
    /// </summary>
    [DataContract]
    public class CardModel : CardBase
    {
        /// <summary>
        /// Each ID is stored apart from its text, so setting CardTypeID does not change CardType,
        /// and the reverse.
        /// </summary>
        private int cardMaterialID;
        private string cardMaterial;
        private int cardTypeID;
        private string cardType;
        private string groupName;
        private string password;
        private DateTime issueDate;
        private DateTime startDate;
        private DateTime expiryDate;
        private int status;
        private DateTime updateDate;
        private UserModel userInfo;

        [DataMember]
        public int CardMaterialID
        {
            get { return cardMaterialID; }
            set { cardMaterialID = value; }
        }
        [DataMember]
        public string CardMaterial
        {
            get { return cardMaterial; }
            set { cardMaterial = value; }
        }
        [DataMember]
        public int CardTypeID
        {
            get { return cardTypeID; }
            set { cardTypeID = value; }
        }
        [DataMember]
        public string CardType
        {
            get { return cardType; }
            set { cardType = value; }
        }
        [DataMember]
        public string GroupName
        {
            get { return groupName; }
            set { groupName = value; }
        }
        /// <summary>
        /// Password alone has no [DataMember], so it is left out of the data contract. After a
        /// serializer round trip it comes back null, though code in the same process can still set
        /// and read it.
        /// </summary>
        public string Password
        {
            get { return password; }
            set { password = value; }
        }
        [DataMember]
        public DateTime IssueDate
        {
            get { return issueDate; }
            set { issueDate = value; }
        }
        [DataMember]
        public DateTime StartDate
        {
            get { return startDate; }
            set { startDate = value; }
        }
        [DataMember]
        public DateTime ExpiryDate
        {
            get { return expiryDate; }
            set { expiryDate = value; }
        }
        [DataMember]
        public int Status
        {
            get { return status; }
            set { status = value; }
        }
        [DataMember]
        public DateTime UpdateDate
        {
            get { return updateDate; }
            set { updateDate = value; }
        }
        /// <summary>
        /// UserInfo is serialized with the card as a nested object, and a null value stays null.
        /// </summary>
        [DataMember]
        public UserModel UserInfo
        {
            get { return userInfo; }
            set { userInfo = value; }
        }        
    }
}
