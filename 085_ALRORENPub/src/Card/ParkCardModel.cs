using ALROREN.Pub.User;
using System;
using System.Runtime.Serialization;

namespace ALROREN.Pub.Card
{
    /// <summary>
    /// Only members marked DataMember cross the serializer. Every property in this class has the
    /// mark except Password.
    /// </summary>
    [DataContract]
    public class ParkCardModel : ParkCardBase
    {
        #region variables

        private int cardMaterialID;
        private string cardMaterial;
        private int parkCardTypeID;
        private string parkCardType;
        private int cardGroupTypeID;
        private string cardGroupType;
        private string groupName;
        private int areaTime;
        private int timeGroupID;
        private string timeGroup;
        /// <summary>
        /// Held only in memory: its property has no DataMember, so the field is not serialized.
        /// </summary>
        private string password;
        private int grantID;
        private string monthTariff;
        private int sumFree;
        private int curFree;
        /// <summary>
        /// DateTime fields default to DateTime.MinValue when a caller never sets them, and that
        /// value is serialized like any other date.
        /// </summary>
        private DateTime clearDate;
        /// <summary>
        /// Money is kept as decimal, so sums of amounts are exact in base ten, unlike double.
        /// </summary>
        private decimal openAmount;
        private string effectiveTimes;
        private int issueOperID;
        private DateTime preSuspendDate;
        private string relateCardID;
        private string relateCardNo;
        private string sourceUserNo;
        private int status;
        private string remark;
        private string licensePlate;
        private int carBrandID;
        private UserModel userInfo;
        private string relateNumNo;
        private int discountSetID;
        private string grantName;
        private string parkingName;

        #endregion 

        #region DataMember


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
        public int ParkCardTypeID
        {
            get { return parkCardTypeID; }
            set { parkCardTypeID = value; }
        }
        [DataMember]
        public string ParkCardType
        {
            get { return parkCardType; }
            set { parkCardType = value; }
        }
        [DataMember]
        public int CardGroupTypeID
        {
            get { return cardGroupTypeID; }
            set { cardGroupTypeID = value; }
        }
        [DataMember]
        public string CardGroupType
        {
            get { return cardGroupType; }
            set { cardGroupType = value; }
        }
        [DataMember]
        public string GroupName
        {
            get { return groupName; }
            set { groupName = value; }
        }
        [DataMember]
        public int AreaTime
        {
            get { return areaTime; }
            set { areaTime = value; }
        }
        /// <summary>
        /// Marked DataMember, so TimeGroupID travels in serialization together with TimeGroup.
        /// </summary>
        [DataMember]
        public int TimeGroupID
        {
            get { return timeGroupID; }
            set { timeGroupID = value; }
        }
        [DataMember]
        public string TimeGroup
        {
            get { return timeGroup; }
            set { timeGroup = value; }
        }
        /// <summary>
        /// No DataMember attribute: DataContractSerializer skips this property. After a serialize
        /// and deserialize round trip, Password is null on the receiving side even when the sender
        /// set it.
        /// </summary>
        public string Password
        {
            get { return password; }
            set { password = value; }
        }
        [DataMember]
        public int GrantID
        {
            get { return grantID; }
            set { grantID = value; }
        }
        [DataMember]
        public string MonthTariff
        {
            get { return monthTariff; }
            set { monthTariff = value; }
        }
        /// <summary>
        /// SumFree and CurFree are two separate integers. Nothing in this class keeps CurFree
        /// within SumFree; callers must keep any such limit.
        /// </summary>
        [DataMember]
        public int SumFree
        {
            get { return sumFree; }
            set { sumFree = value; }
        }
        [DataMember]
        public int CurFree
        {
            get { return curFree; }
            set { curFree = value; }
        }
        [DataMember]
        public DateTime ClearDate
        {
            get { return clearDate; }
            set { clearDate = value; }
        }
        [DataMember]
        public decimal OpenAmount
        {
            get { return openAmount; }
            set { openAmount = value; }
        }
        [DataMember]
        public string EffectiveTimes
        {
            get { return effectiveTimes; }
            set { effectiveTimes = value; }
        }
        [DataMember]
        public int IssueOperID
        {
            get { return issueOperID; }
            set { issueOperID = value; }
        }
        [DataMember]
        public DateTime PreSuspendDate
        {
            get { return preSuspendDate; }
            set { preSuspendDate = value; }
        }
        /// <summary>
        /// RelateCardID is a string here, while the other IDs in this class are int, so values must
        /// be converted when they are compared with integer IDs.
        /// </summary>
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
        public string SourceUserNo
        {
            get { return sourceUserNo; }
            set { sourceUserNo = value; }
        }
        [DataMember]
        public int Status
        {
            get { return status; }
            set { status = value; }
        }
        [DataMember]
        public string Remark
        {
            get { return remark; }
            set { remark = value; }
        }
        [DataMember]
        public string LicensePlate
        {
            get { return licensePlate; }
            set { licensePlate = value; }
        }
        [DataMember]
        public int CarBrandID
        {
            get { return carBrandID; }
            set { carBrandID = value; }
        }
        [DataMember]
        public UserModel UserInfo
        {
            get { return userInfo; }
            set { userInfo = value; }
        }

        [DataMember]
        public string RelateNumNo
        {
            get { return relateNumNo; }
            set { relateNumNo = value; }
        }

        [DataMember]
        public int DiscountSetID
        {
            get { return discountSetID; }
            set { discountSetID = value; }
        }

        [DataMember]
        public string GrantName
        {
            get { return grantName; }
            set { grantName = value; }
        }

        [DataMember]
        public string ParkingName
        {
            get { return parkingName; }
            set { parkingName = value; }
        }
        #endregion

        public void CopyRightTo(ParkCardModel cardInfo, DateTime startDate, DateTime expiryDate)
        {
            // A null cardInfo throws NullReferenceException on this first assignment, before the
            // target changes at all. Both the type ID and its display name are copied, so the pair
            // stays consistent on the target.
            cardInfo.ParkCardTypeID = this.ParkCardTypeID;
            cardInfo.ParkCardType = this.ParkCardType;
            cardInfo.CardGroupTypeID = this.CardGroupTypeID;
            cardInfo.CardGroupType = this.CardGroupType;
            cardInfo.GroupName = this.GroupName;
            // GroupID, StartDate, ExpiryDate and AllGrant are not declared in this class, so these
            // assignments go to members inherited from ParkCardBase.
            cardInfo.GroupID = this.GroupID;
            // The parameters hide any same-named members, so the target gets the caller's window,
            // not this card's dates.
            cardInfo.StartDate = startDate;
            cardInfo.ExpiryDate = expiryDate;
            // AllGrant and GrantID are both copied, so the target carries the same grant data in
            // both forms.
            cardInfo.AllGrant = this.AllGrant;
            cardInfo.GrantID = this.GrantID;
            cardInfo.GrantName = this.GrantName;
            // Strings are immutable, so sharing the same EffectiveTimes and GrantName instances
            // between the two cards cannot let a change to one card alter the other.
            cardInfo.EffectiveTimes = this.EffectiveTimes;
            // Material, password, vehicle, free counters, amounts, status, relations and UserInfo
            // are not copied; the target keeps its own values.
            cardInfo.DiscountSetID = this.DiscountSetID;
        }
    }
}
