using ALROREN.Pub.User;
using System;
using System.Runtime.Serialization;






namespace ALROREN.Pub.Card
{
    /// <summary>
    /// Every property below carries DataMember, so the serializer writes all twenty fields; a
    /// property added later without the attribute would be dropped silently.
    /// </summary>
    [DataContract]
    public class ElevCardModel
    {
        #region variables

        private string cardNo;
        private int cardMaterialID;
        private string cardMaterial;
        private int cardTypeID;
        private int cardStatus;
        private int grantID1;
        private int grantID2;
        private int grantID3;
        private int grantID4;
        private int grantID5;
        private int grantID6;
        private int grantID7;
        private int grantID8;
        private DateTime issueDate;
        private DateTime startDate;
        private DateTime expiryDate;
        private int status;
        private DateTime updateDate;
        private int updateOperID;
        /// <summary>
        /// The linked user is a reference. No method here copies it, so two cards only share a user
        /// if a caller assigns the same instance to both.
        /// </summary>
        private UserModel userInfo;

        #endregion

        #region DataMember

        [DataMember]
        public string CardNo
        {
            get { return cardNo; }
            set { cardNo = value; }
        }
        /// <summary>
        /// Most properties are virtual, but CardNo and UpdateOperID are not, so a subclass can
        /// override the others and not those two.
        /// </summary>
        [DataMember]
        public virtual int CardMaterialID
        {
            get { return cardMaterialID; }
            set { cardMaterialID = value; }
        }
        [DataMember]
        public virtual string CardMaterial
        {
            get { return cardMaterial; }
            set { cardMaterial = value; }
        }
        [DataMember]
        public virtual int CardTypeID
        {
            get { return cardTypeID; }
            set { cardTypeID = value; }
        }
        [DataMember]
        public virtual int CardStatus
        {
            get { return cardStatus; }
            set { cardStatus = value; }
        }
        [DataMember]
        public virtual int GrantID1
        {
            get { return grantID1; }
            set { grantID1 = value; }
        }
        [DataMember]
        public virtual int GrantID2
        {
            get { return grantID2; }
            set { grantID2 = value; }
        }
        [DataMember]
        public virtual int GrantID3
        {
            get { return grantID3; }
            set { grantID3 = value; }
        }
        [DataMember]
        public virtual int GrantID4
        {
            get { return grantID4; }
            set { grantID4 = value; }
        }
        [DataMember]
        public virtual int GrantID5
        {
            get { return grantID5; }
            set { grantID5 = value; }
        }
        [DataMember]
        public virtual int GrantID6
        {
            get { return grantID6; }
            set { grantID6 = value; }
        }
        [DataMember]
        public virtual int GrantID7
        {
            get { return grantID7; }
            set { grantID7 = value; }
        }
        [DataMember]
        public virtual int GrantID8
        {
            get { return grantID8; }
            set { grantID8 = value; }
        }
        [DataMember]
        public virtual DateTime IssueDate
        {
            get { return issueDate; }
            set { issueDate = value; }
        }
        [DataMember]
        public virtual DateTime StartDate
        {
            get { return startDate; }
            set { startDate = value; }
        }
        [DataMember]
        public virtual DateTime ExpiryDate
        {
            get { return expiryDate; }
            set { expiryDate = value; }
        }
        [DataMember]
        public virtual int Status
        {
            get { return status; }
            set { status = value; }
        }
        [DataMember]
        public virtual DateTime UpdateDate
        {
            get { return updateDate; }
            set { updateDate = value; }
        }
        [DataMember]
        public int UpdateOperID
        {
            get { return updateOperID; }
            set { updateOperID = value; }
        }
        [DataMember]
        public virtual UserModel UserInfo
        {
            get { return userInfo; }
            set { userInfo = value; }
        }

        #endregion

        /// <summary>
        /// 将权限信息拷贝至卡信息
        /// </summary>
        /// <param name="cardInfo"></param>
        public void CopyRightTo(ElevCardModel cardInfo, DateTime startDate, DateTime expiryDate)
        {
            // Writes through the target's properties, so overrides in a subclass of the target
            // run. A null cardInfo throws NullReferenceException here, before anything is written.
            // CardNo, material, status, issue and update data and UserInfo on the target stay as
            // they were.
            cardInfo.CardTypeID = this.CardTypeID;
            cardInfo.GrantID1 = this.GrantID1;
            cardInfo.GrantID2 = this.GrantID2;
            cardInfo.GrantID3 = this.GrantID3;
            cardInfo.GrantID4 = this.GrantID4;
            cardInfo.GrantID5 = this.GrantID5;
            cardInfo.GrantID6 = this.GrantID6;
            cardInfo.GrantID7 = this.GrantID7;
            cardInfo.GrantID8 = this.GrantID8;
            // The startDate and expiryDate parameters hide the fields of the same name. The target
            // gets the caller's dates, not this card's dates; a source valid for one year can
            // grant a target a window of one month.
            cardInfo.StartDate = startDate;
            cardInfo.ExpiryDate = expiryDate;
        }
    }
}
