/*
 * Holds one card's data as a WCF data contract built on CardBase. It stores the card material and
 * type, each as both an ID and a text, along with the group, password, issue and validity dates, a
 * status, an update time and the owning user. Every member is a plain field behind a get/set
 * property with no checks, so any value is stored as given, including null strings or a default
 * DateTime.
 */
using System;
using System.ServiceModel;
using System.Runtime.Serialization;
using tordenia.os.Pub.Card;
using tordenia.os.Util;
using tordenia.os.Pub.User;

namespace tordenia.os.Gate.Card
{
    /// <summary>
    /// 持卡人数据对象
    /// </summary>
    [DataContract]
    public class CardModel : CardBase
    {
        #region attributes

        //卡片材料 
        private int cardMaterialID;
        //卡片材料描述
        private string cardMaterial;
        //卡片类型ID 
        private int cardTypeID;
        //卡片类型         
        private string cardType;

        //组名
        private string groupName;

        //卡密码
        private string password;

        //发行日期 
        private DateTime issueDate;

        //有效期开始日期 
        private DateTime startDate;

        //有效期结束日期
        private DateTime expiryDate;

        //卡片状态(所有卡不分类型的状态)
        private int status;

        //更新时间 
        private DateTime updateDate;

        //用户信息
        private UserModel _UserInfo;

        #endregion

        #region properties
        [DataMember]
        public int CardMaterialID
        {
            set { cardMaterialID = value; }
            get { return cardMaterialID; }
        }
        [DataMember]
        public string CardMaterial
        {
            set { cardMaterial = value; }
            get { return cardMaterial; }
        }
        [DataMember]
        public int CardTypeID
        {
            set { cardTypeID = value; }
            get { return cardTypeID; }
        }
        [DataMember]
        public string CardType
        {
            set { cardType = value; }
            get { return cardType; }
        }
        [DataMember]
        public string GroupName
        {
            set { groupName = value; }
            get { return groupName; }
        }
        /// <summary>
        /// Password has no DataMember attribute, so DataContractSerializer leaves it out when the
        /// card is sent or received; it exists only in the local object.
        /// </summary>
        public string Password
        {
            set { password = value; }
            get { return password; }
        }
        [DataMember]
        public DateTime IssueDate
        {
            set { issueDate = value; }
            get { return issueDate; }
        }
        [DataMember]
        public DateTime StartDate
        {
            set { startDate = value; }
            get { return startDate; }
        }
        /// <summary>
        /// Nothing ties ExpiryDate to StartDate or IssueDate, so an end date earlier than the start
        /// is stored as it is.
        /// </summary>
        [DataMember]
        public DateTime ExpiryDate
        {
            set { expiryDate = value; }
            get { return expiryDate; }
        }
        [DataMember]
        public int Status
        {
            set { status = value; }
            get { return status; }
        }
        [DataMember]
        public DateTime UpdateDate
        {
            set { updateDate = value; }
            get { return updateDate; }
        }
        /// <summary>
        /// UserInfo is serialized as a nested UserModel and stays null when no user has been
        /// assigned.
        /// </summary>
        [DataMember]
        public UserModel UserInfo
        {
            set { _UserInfo = value; }
            get { return _UserInfo; }
        }
        #endregion

    }
}
