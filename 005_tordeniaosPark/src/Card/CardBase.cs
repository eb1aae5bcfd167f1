/*
 * Carries the shared data of one parking card as a serializable contract: sync type and version,
 * card and holder identifiers, group and tariff settings, permission flags, and the issue, start,
 * expiry and suspend dates. Each property is a plain get/set over a private field, marked
 * [DataMember], so the data contract serializer moves all of them with no checks or derived values
 * in between. The class extends ResultData. The flags use bool?, so a value that was never given
 * stays null and is distinct from false, while int and DateTime members default to 0 and
 * DateTime.MinValue.
 */
using System;
using System.Runtime.Serialization;
using tordenia.os.Util;

namespace tordenia.os.Park.Card
{
    [DataContract]
    public class CardBase : ResultData
    {
        private int _SyncType;
        /// <summary>
        /// 同步类型
        /// </summary>
        [DataMember]
        public int SyncType
        {
            get { return _SyncType; }
            set { _SyncType = value; }
        }

        private int _SyncVersion;
        /// <summary>
        /// 同步类型版本
        /// </summary>
        [DataMember]
        public int SyncVersion
        {
            get { return _SyncVersion; }
            set { _SyncVersion = value; }
        }

        /// <summary>
        /// The doc comment says a master card and its sub cards share this number, so a lookup by
        /// CardNo alone can match more than one card. Nothing here enforces uniqueness.
        /// </summary>
        private string _CardNo;
        /// <summary>
        /// 卡号 打印的卡号，主持人卡的卡号与子卡一样，可用打印卡号与卡号建立关联
        /// </summary>
        [DataMember]
        public string CardNo
        {
            get { return _CardNo; }
            set { _CardNo = value; }
        }

        private string _UserNo;
        /// <summary>
        /// 卡的持卡人编号
        /// </summary>
        [DataMember]
        public string UserNo
        {
            get { return _UserNo; }
            set { _UserNo = value; }
        }

        /// <summary>
        /// CardID is serialized like the other members but has no doc comment. It is a separate
        /// string from CardNo, and nothing in this class relates the two.
        /// </summary>
        private string _CardID;
        [DataMember]
        public string CardID
        {
            get { return _CardID; }
            set { _CardID = value; }
        }

        private string _CardCode;
        /// <summary>
        /// 卡厂代号
        /// </summary>
        [DataMember]
        public string CardCode
        {
            get { return _CardCode; }
            set { _CardCode = value; }
        }

        private int _GroupID;
        /// <summary>
        /// 添加卡到一些特殊功能组
        /// </summary>
        [DataMember]
        public int GroupID
        {
            get { return _GroupID; }
            set { _GroupID = value; }
        }

        /// <summary>
        /// Being nullable, this can be true, false or null. Reading .Value when it is null throws
        /// InvalidOperationException, so compare with == true or use GetValueOrDefault().
        /// </summary>
        private bool? _IsMasterCard;
        /// <summary>
        /// 是否主人卡
        /// </summary>
        [DataMember]
        public bool? IsMasterCard
        {
            get { return _IsMasterCard; }
            set { _IsMasterCard = value; }
        }

        private bool? _Reserved;
        /// <summary>
        /// 保留卡
        /// </summary>
        [DataMember]
        public bool? Reserved
        {
            get { return _Reserved; }
            set { _Reserved = value; }
        }

        /// <summary>
        /// Kept as a free string rather than an area ID. No format is parsed or checked here.
        /// </summary>
        private string _ParkingArea;
        /// <summary>
        /// 允许停放的区号
        /// </summary>
        [DataMember]
        public string ParkingArea
        {
            get { return _ParkingArea; }
            set { _ParkingArea = value; }
        }

        private bool? _HasPassword;
        /// <summary>
        /// 是否有密码
        /// </summary>
        [DataMember]
        public bool? HasPassword
        {
            get { return _HasPassword; }
            set { _HasPassword = value; }
        }

        /// <summary>
        /// Plain int ID. A card whose tariff was never set reads 0.
        /// </summary>
        private int _MonthTariffID;
        /// <summary>
        /// 月卡收费模式
        /// </summary>
        [DataMember]
        public int MonthTariffID
        {
            get { return _MonthTariffID; }
            set { _MonthTariffID = value; }
        }

        private bool? _IfOwe;
        /// <summary>
        /// 允许欠费
        /// </summary>
        [DataMember]
        public bool? IfOwe
        {
            get { return _IfOwe; }
            set { _IfOwe = value; }
        }

        private bool? _AllGrant;
        /// <summary>
        /// 允许停天井车库
        /// </summary>
        [DataMember]
        public bool? AllGrant
        {
            get { return _AllGrant; }
            set { _AllGrant = value; }
        }

        private bool? _HasBasement;
        /// <summary>
        /// 有天井车库的使用权限
        /// </summary>
        [DataMember]
        public bool? HasBasement
        {
            get { return _HasBasement; }
            set { _HasBasement = value; }
        }

        /// <summary>
        /// BasementExpiry is stored independently of HasBasement and AllGrant. A card may hold an
        /// expiry while those flags are false or null, so readers check both.
        /// </summary>
        private DateTime _BasementExpiry;
        /// <summary>
        /// 天井车库使用的时限
        /// </summary>
        [DataMember]
        public DateTime BasementExpiry
        {
            get { return _BasementExpiry; }
            set { _BasementExpiry = value; }
        }

        /// <summary>
        /// There are two car type IDs: this one for time-limited temporary charging and the next
        /// for amount-limited charging. Both default to 0 and are not checked against each other.
        /// </summary>
        private int _TimeLtdCarTypeID;
        /// <summary>
        /// 限时车类型，临时卡收费适用于时间限制
        /// </summary>
        [DataMember]
        public int TimeLtdCarTypeID
        {
            get { return _TimeLtdCarTypeID; }
            set { _TimeLtdCarTypeID = value; }
        }

        private int _StoredLtdCarTypeID;
        /// <summary>
        /// 金额限制车类型，临时卡收费适用于金额限制。
        /// </summary>
        [DataMember]
        public int StoredLtdCarTypeID
        {
            get { return _StoredLtdCarTypeID; }
            set { _StoredLtdCarTypeID = value; }
        }

        /// <summary>
        /// IssueDate, StartDate and ExpiryDate are not ordered or validated against each other
        /// here, so a start later than the expiry is stored as given.
        /// </summary>
        private DateTime _IssueDate;
        /// <summary>
        /// 发卡日期
        /// </summary>
        [DataMember]
        public DateTime IssueDate
        {
            get { return _IssueDate; }
            set { _IssueDate = value; }
        }

        private DateTime _StartDate;
        /// <summary>
        /// 启用时间
        /// </summary>
        [DataMember]
        public DateTime StartDate
        {
            get { return _StartDate; }
            set { _StartDate = value; }
        }

        private DateTime _ExpiryDate;
        /// <summary>
        /// 卡的到期时间
        /// </summary>
        [DataMember]
        public DateTime ExpiryDate
        {
            get { return _ExpiryDate; }
            set { _ExpiryDate = value; }
        }

        /// <summary>
        /// A card that was never reported lost still holds DateTime.MinValue here rather than null,
        /// so a "not suspended" test must compare against that value.
        /// </summary>
        private DateTime _SuspendDate;
        /// <summary>
        /// 挂失时间
        /// </summary>
        [DataMember]
        public DateTime SuspendDate
        {
            get { return _SuspendDate; }
            set { _SuspendDate = value; }
        }




    }
}
