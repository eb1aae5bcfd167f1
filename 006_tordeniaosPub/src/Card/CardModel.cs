/*
 * Holds one card's data as a plain serializable record. Material and type are each kept as a
 * numeric ID plus a code string, alongside the card group, the validity dates, an integer status,
 * the last update time and the linked user. Every member is a private field behind a get/set pair
 * with no checks, so nothing here makes StartDate come before ExpiryDate or keeps Status to a
 * known value. All properties except Password carry DataMember, so a data-contract serializer
 * writes the rest and leaves the password out.
 */
using System;
using System.Runtime.Serialization;

using tordenia.os.Common;
using tordenia.os.Util;
using tordenia.os.Pub.User;


namespace tordenia.os.Pub.Card
{
    /// <summary>
    /// 卡操作通用处理类
    /// 包括读写卡，挂失，解挂，换卡等
    /// </summary>
    [DataContract]
    public class CardModel : CardBase
    {
        #region 属性

        private int cardMaterialID;
        private string cardMaterial;
        private int cardTypeID;
        private string cardType;
        private string groupName;
        /// <summary>
        /// Password is the one property without DataMember, so data-contract serialization skips
        /// it. A deserialized CardModel therefore has it null until something in the process sets
        /// it.
        /// </summary>
        private string password;
        private DateTime issueDate;
        private DateTime startDate;
        private DateTime expiryDate;
        private int status;
        private DateTime updateDate;
        /// <summary>
        /// UserInfo is a reference to a UserModel and is serialized nested inside the card. It
        /// starts null and stays null until a caller assigns it.
        /// </summary>
        private UserModel userInfo;

        /// <summary>
        /// 卡物料ID（卡片规格）
        /// </summary>
        [DataMember]
        public int CardMaterialID
        {
            get { return cardMaterialID; }
            set { cardMaterialID = value; }
        }

        /// <summary>
        /// 卡物料编码（卡片规格）
        /// </summary>
        [DataMember]
        public string CardMaterial
        {
            get { return cardMaterial; }
            set { cardMaterial = value; }
        }

        /// <summary>
        /// 卡类型ID
        /// </summary>
        [DataMember]
        public int CardTypeID
        {
            get { return cardTypeID; }
            set { cardTypeID = value; }
        }

        /// <summary>
        /// 卡类型编码
        /// </summary>
        [DataMember]
        public string CardType
        {
            get { return cardType; }
            set { cardType = value; }
        }


        /// <summary>
        /// 卡片组（成套卡）
        /// </summary>
        [DataMember]
        public string GroupName
        {
            get { return groupName; }
            set { groupName = value; }
        }

        /// <summary>
        /// 密码
        /// </summary>
        public string Password
        {
            get { return password; }
            set { password = value; }
        }

        /// <summary>
        /// 发卡日期
        /// </summary>
        [DataMember]
        public DateTime IssueDate
        {
            get { return issueDate; }
            set { issueDate = value; }
        }

        /// <summary>
        /// 生效日期
        /// </summary>
        [DataMember]
        public DateTime StartDate
        {
            get { return startDate; }
            set { startDate = value; }
        }

        /// <summary>
        /// 卡片的截至日期
        /// </summary>
        [DataMember]
        public DateTime ExpiryDate
        {
            get { return expiryDate; }
            set { expiryDate = value; }
        }

        /// <summary>
        /// 卡状态：CardStatus
        /// </summary>
        [DataMember]
        public int Status
        {
            get { return status; }
            set { status = value; }
        }

        /// <summary>
        /// 数据更新时间，每次完整读卡的时间
        /// </summary>
        [DataMember]
        public DateTime UpdateDate
        {
            get { return updateDate; }
            set { updateDate = value; }
        }

        /// <summary>
        /// 关联用户户 信息
        /// </summary>
        [DataMember]
        public UserModel UserInfo
        {
            get { return userInfo; }
            set { userInfo = value; }
        }

        #endregion

        /// <summary>
        /// The constructor sets nothing. The DateTime fields start at DateTime.MinValue, the ints
        /// at zero, and the strings and UserInfo at null.
        /// </summary>
        public CardModel()
        {
        }
        

    }
}
