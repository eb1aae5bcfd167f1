using System;

using System.Runtime.Serialization;


namespace ALROREN.Pub.Card
{
    [DataContract]
    public class AcssCardModel : AcssCardBase
    {
        [DataMember]
        public int CardMaterialID { get; set; }

        [DataMember]
        public string CardMaterial { get; set; }

        [DataMember]
        public int CardTypeID { get; set; }

        [DataMember]
        public string CardType { get; set; }

        [DataMember]
        public string GroupName { get; set; }

        /// <summary>
        /// Password has no DataMember attribute, so DataContractSerializer skips it and a
        /// deserialized card has it null.
        /// </summary>
        public string Password { get; set; }

        [DataMember]
        public DateTime IssueDate { get; set; }

        [DataMember]
        public DateTime StartDate { get; set; }

        [DataMember]
        public DateTime ExpiryDate { get; set; }

        [DataMember]
        public int Status { get; set; }

        [DataMember]
        public DateTime UpdateDate { get; set; }

        [DataMember]
        public ALROREN.Pub.User.UserModel UserInfo { get; set; }

        [DataMember]
        public string GrantName { get; set; }

        /// <summary>
        /// 拷贝权限
        /// </summary>
        /// <param name="cardInfo"></param>
        /// <param name="startDate"></param>
        /// <param name="expiryDate"></param>
        public void CopyRightTo(AcssCardModel cardInfo, DateTime startDate, DateTime expiryDate)
        {
            // Only type, group, grant fields and the two dates are overwritten; the target keeps
            // its own material, status, issue date, user and password. A null cardInfo throws
            // NullReferenceException.
            cardInfo.CardTypeID = this.CardTypeID;
            cardInfo.CardType = this.CardType;

            cardInfo.GroupID = this.GroupID;
            cardInfo.GroupName = this.GroupName;

            cardInfo.StartDate = startDate;
            cardInfo.ExpiryDate = expiryDate;

            cardInfo.AllGrant = this.AllGrant;
            cardInfo.GrantID = this.GrantID;
            cardInfo.GrantStr = this.GrantStr;
            cardInfo.GrantName = this.GrantName;
        }
    }
}
