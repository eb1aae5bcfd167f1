/*
 * Carries payment records: DORVIRELParkChargeParm wraps a list of DORVIRELParkChargeItem payments.
 * Each payment can point to one DORVIRELParkChargeSubItem describing a discount used. The wrapper
 * constructor creates the list empty, but no constructor creates subItems, so it stays null until
 * a caller assigns one. Amounts here are decimal, which keeps currency values such as 0.10 exact,
 * while payment codes and times remain unchecked strings.
 */
using System.Collections.Generic;

namespace tordenia.os.Custom.DORVIREL
{
    public class DORVIRELParkChargeParm
    {
        private List<DORVIRELParkChargeItem> _dataItems;

        /// <summary>
        /// Uses the setter so a fresh wrapper has an empty, non-null list.
        /// </summary>
        public DORVIRELParkChargeParm()
        {
            this.dataItems = new List<DORVIRELParkChargeItem>();
        }

        public List<DORVIRELParkChargeItem> dataItems
        {
            get { return _dataItems; }
            set { _dataItems = value; }
        }
    }

    /// <summary>
    /// One payment; unset strings are null, and unset decimals, replaceDeduct and timestamp are 0.
    /// </summary>
    public class DORVIRELParkChargeItem
    {
        /// <summary>
        /// 唯一标识
        /// </summary>
        private string _itemId;

        /// <summary>
        /// 停车场ID
        /// </summary>
        private string _parkId;

        /// <summary>
        /// 卡片编号
        /// </summary>
        private string _cardId;

        /// <summary>
        /// 车牌编号
        /// </summary>
        private string _carNo;

        /// <summary>
        /// 车辆类型
        /// </summary>
        private string _userTypeId;

        /// <summary>
        /// 设备编号
        /// </summary>
        private string _equipmentId;

        /// <summary>
        /// 缴费时间
        /// </summary>
        private string _feesTime;

        /// <summary>
        /// 操作员编号
        /// </summary>
        private string _operatorId;

        /// <summary>
        /// 车辆入场时间
        /// </summary>
        private string _parkInId;

        /// <summary>
        /// 应收金额
        /// </summary>
        private decimal _ysMoney;

        /// <summary>
        /// 实收金额
        /// </summary>
        private decimal _ssMoney;

        /// <summary>
        /// 优惠金额
        /// </summary>
        private decimal _yhMoney;

        /// <summary>
        /// 豁免金额
        /// </summary>
        private decimal _hgMoney;

        /// <summary>
        /// 缴费类型：wx-微信 zfb-支付宝 cash-现金
        /// </summary>
        private string _payType;

        /// <summary>
        /// 缴费来源：normal-缴费机 lane-车道 mobile-终端APP onlinepay-线上缴费
        /// </summary>
        private string _payFrom;

        /// <summary>
        /// 替代扣费标识：(0-否 1-是)为后续线上缴费时的放行时长做扣费判断使用&#10; 线下使用时 直接填写0
        /// </summary>
        private int _replaceDeduct;

        /// <summary>
        /// appUserId
        /// </summary>
        private string _appUserId;

        /// <summary>
        /// 时间摽
        /// </summary>
        private long _timestamp;

        /// <summary>
        /// 优惠券使用明细
        /// </summary>
        private DORVIRELParkChargeSubItem _subItems;

        public string itemId
        {
            get { return _itemId; }
            set { _itemId = value; }
        }

        public string parkId
        {
            get { return _parkId; }
            set { _parkId = value; }
        }

        public string cardId
        {
            get { return _cardId; }
            set { _cardId = value; }
        }

        public string carNo
        {
            get { return _carNo; }
            set { _carNo = value; }
        }

        public string userTypeId
        {
            get { return _userTypeId; }
            set { _userTypeId = value; }
        }

        public string equipmentId
        {
            get { return _equipmentId; }
            set { _equipmentId = value; }
        }

        /// <summary>
        /// Payment time, kept as unparsed text.
        /// </summary>
        public string feesTime
        {
            get { return _feesTime; }
            set { _feesTime = value; }
        }

        public string operatorId
        {
            get { return _operatorId; }
            set { _operatorId = value; }
        }

        public string parkInId
        {
            get { return _parkInId; }
            set { _parkInId = value; }
        }

        /// <summary>
        /// The four amounts are stored independently. For example, ysMoney 10, yhMoney 2 and
        /// ssMoney 7 are all accepted as set, since nothing here sums or compares them.
        /// </summary>
        public decimal ysMoney
        {
            get { return _ysMoney; }
            set { _ysMoney = value; }
        }

        public decimal ssMoney
        {
            get { return _ssMoney; }
            set { _ssMoney = value; }
        }

        public decimal yhMoney
        {
            get { return _yhMoney; }
            set { _yhMoney = value; }
        }

        public decimal hgMoney
        {
            get { return _hgMoney; }
            set { _hgMoney = value; }
        }

        /// <summary>
        /// Any string is kept; the codes listed on the field are not enforced.
        /// </summary>
        public string payType
        {
            get { return _payType; }
            set { _payType = value; }
        }

        /// <summary>
        /// Like payType, a raw string with no check against the listed sources.
        /// </summary>
        public string payFrom
        {
            get { return _payFrom; }
            set { _payFrom = value; }
        }

        /// <summary>
        /// Defaults to 0 when left unset, which matches the field note's value for offline use; any
        /// other integer is also stored.
        /// </summary>
        public int replaceDeduct
        {
            get { return _replaceDeduct; }
            set { _replaceDeduct = value; }
        }

        public string appUserId
        {
            get { return _appUserId; }
            set { _appUserId = value; }
        }

        public long timestamp
        {
            get { return _timestamp; }
            set { _timestamp = value; }
        }

        /// <summary>
        /// Despite the plural name, this holds a single DORVIRELParkChargeSubItem, not a list. It
        /// is null until assigned, so readers must check for null before using it.
        /// </summary>
        public DORVIRELParkChargeSubItem subItems
        {
            get { return _subItems; }
            set { _subItems = value; }
        }
    }

    /// <summary>
    /// Describes one discount applied to a payment; every field is a plain property with no
    /// validation.
    /// </summary>
    public class DORVIRELParkChargeSubItem
    {
        /// <summary>
        /// 唯一标识
        /// </summary>
        private string _itemId;

        /// <summary>
        /// 折扣方式(1-直接抵扣 2-积分 3-活动 4-优惠券)
        /// </summary>
        private string _discountMode;

        /// <summary>
        /// 折扣券编号
        /// </summary>
        private string _ticketNo;

        /// <summary>
        /// 折扣条件名
        /// </summary>
        private string _discountName;

        /// <summary>
        /// 优惠类型(5-充值赠送金额)
        /// </summary>
        private string _policyType;

        /// <summary>
        /// 优惠值
        /// </summary>
        private decimal _discountValue;

        /// <summary>
        /// 作废
        /// </summary>
        private string _carNo;

        /// <summary>
        /// 作废
        /// </summary>
        private string _inTime;

        /// <summary>
        /// 作废
        /// </summary>
        private string _consumePlace;

        /// <summary>
        /// 作废
        /// </summary>
        private string _operateTime;

        public string itemId
        {
            get { return _itemId; }
            set { _itemId = value; }
        }

        /// <summary>
        /// A string rather than an int, so a mode is held as text such as "1", and any integer
        /// conversion is left to the caller.
        /// </summary>
        public string discountMode
        {
            get { return _discountMode; }
            set { _discountMode = value; }
        }

        public string ticketNo
        {
            get { return _ticketNo; }
            set { _ticketNo = value; }
        }

        public string discountName
        {
            get { return _discountName; }
            set { _discountName = value; }
        }

        public string policyType
        {
            get { return _policyType; }
            set { _policyType = value; }
        }

        /// <summary>
        /// Decimal, so values like 0.05 are held exactly; no code here ties its meaning to
        /// discountMode.
        /// </summary>
        public decimal discountValue
        {
            get { return _discountValue; }
            set { _discountValue = value; }
        }

        /// <summary>
        /// This and the next three properties carry the field note marking them void, yet they
        /// remain public and settable and keep any value assigned.
        /// </summary>
        public string carNo
        {
            get { return _carNo; }
            set { _carNo = value; }
        }

        public string inTime
        {
            get { return _inTime; }
            set { _inTime = value; }
        }

        public string consumePlace
        {
            get { return _consumePlace; }
            set { _consumePlace = value; }
        }

        public string operateTime
        {
            get { return _operateTime; }
            set { _operateTime = value; }
        }
    }
}
