using System;
using System.Runtime.Serialization;

namespace ALROREN.Pub.Card
{
    /// <summary>
    /// StatusStr is also a data member, so the derived text is sent to clients alongside Status
    /// itself.
    /// </summary>
    [DataContract()]
    public class CardModel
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
        private int _CardMaterialID;
        [DataMember()]
        public int CardMaterialID
        {
            get { return _CardMaterialID; }
            set { _CardMaterialID = value; }
        }
        private string _CardMaterial;
        [DataMember()]
        public string CardMaterial
        {
            get { return _CardMaterial; }
            set { _CardMaterial = value; }
        }
        private int _IssueOperID;
        [DataMember()]
        public int IssueOperID
        {
            get { return _IssueOperID; }
            set { _IssueOperID = value; }
        }
        /// <summary>
        /// These DateTime fields are non-nullable, so an unset date reads as DateTime.MinValue
        /// rather than null. Code that checks for a missing date must compare against that value.
        /// </summary>
        private DateTime _IssueDate;
        [DataMember()]
        public DateTime IssueDate
        {
            get { return _IssueDate; }
            set { _IssueDate = value; }
        }
        private DateTime _StartDate;
        [DataMember()]
        public DateTime StartDate
        {
            get { return _StartDate; }
            set { _StartDate = value; }
        }
        private DateTime _ExpiryDate;
        [DataMember()]
        public DateTime ExpiryDate
        {
            get { return _ExpiryDate; }
            set { _ExpiryDate = value; }
        }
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
        /// <summary>
        /// Numeric card state. StatusStr maps the values 0 to 9 to text, so any new state value
        /// needs a matching case there.
        /// </summary>
        private int _Status;
        [DataMember()]
        public int Status
        {
            get { return _Status; }
            set { _Status = value; }
        }
        /// <summary>
        /// 这个属性主要为了手机端的验证码APP
        /// </summary>
        [DataMember()]
        public string StatusStr
        {
            // Derived from Status; the empty setter exists only so WCF can deserialize the member,
            // and a received value is ignored.
            private set { }
            get
            {
                // Starts empty, so a Status outside 0–9 yields an empty string rather than null.
                // For example, Status 4 returns "挂失" (reported lost), while Status 12 returns "".
                string str = "";
                switch (this.Status)
                {
                    case 0:
                        str = "空白";
                        break;
                    case 1:
                        str = "停用";
                        break;
                    case 2:
                        str = "黑名单";
                        break;
                    case 3:
                        str = "正常";
                        break;
                    case 4:
                        str = "挂失";
                        break;
                    case 5:
                        str = "延期";
                        break;
                    case 6:
                        str = "注销";
                        break;
                    case 7:
                        str = "启用";
                        break;
                    case 8:
                        str = "解挂";
                        break;
                    case 9:
                        str = "删除";
                        break;
                }
                return str;
            }
        }

        /// <summary>
        /// The three sub-model properties are independent, and nothing here creates them, so any of
        /// them may be null; readers must check before dereferencing.
        /// </summary>
        private ParkCardModel _ParkCardInfo;
        [DataMember()]
        public ParkCardModel ParkCardInfo
        {
            get { return _ParkCardInfo; }
            set { _ParkCardInfo = value; }
        }
        private AcssCardModel _AcssCardInfo;
        [DataMember()]
        public AcssCardModel AcssCardInfo
        {
            get { return _AcssCardInfo; }
            set { _AcssCardInfo = value; }
        }
        private ElevCardModel _ElevCardInfo;
        [DataMember()]
        public ElevCardModel ElevCardInfo
        {
            get { return _ElevCardInfo; }
            set { _ElevCardInfo = value; }
        }
        private string _Mobile;
        [DataMember()]
        public string Mobile
        {
            get { return _Mobile; }
            set { _Mobile = value; }
        }

        /// <summary>
        /// Writes the given start and expiry dates onto cardInfo, overwriting its previous window.
        /// It reads nothing from this instance and leaves every other field of cardInfo untouched,
        /// so passing a start and an end sets exactly those two dates on the target. A null
        /// cardInfo throws NullReferenceException.
        /// </summary>
        public void CopyRightTo(CardModel cardInfo, DateTime startDate, DateTime expiryDate)
        {
            cardInfo.StartDate = startDate;
            cardInfo.ExpiryDate = expiryDate;
        }
    }
}
