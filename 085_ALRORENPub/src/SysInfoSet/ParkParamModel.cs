/*
 * Plain holder for park parameters loaded from the cloud: free minutes on entry and exit, a
 * charging threshold, e-invoice limits and member card limits. It has no serialization attributes
 * or logic. Every value is 0 or false until set, except the order count per invoice, which the
 * constructor sets to 5.
 */
namespace ALROREN.Pub.SysInfoSet
{
    /// <summary>
    /// 存储云端读取出来的小区参数
    /// </summary>
    public class ParkParamModel
    {
        /// <summary>
        /// Minutes are stored as plain ints with no range check, so a negative value is kept as
        /// given.
        /// </summary>
        private int _freeLeaveMinutes;
        /// <summary>
        /// 免费离开分钟，出场
        /// </summary>
        public int FreeLeaveMinutes
        {
            get { return this._freeLeaveMinutes; }
            set { this._freeLeaveMinutes = value; }
        }
        private int _freeMinutes;
        /// <summary>
        /// 免费进入分钟，入场
        /// </summary>
        public int FreeMinutes
        {
            get { return this._freeMinutes; }
            set { this._freeMinutes = value; }
        }
        private int _hourCharged;
        /// <summary>
        /// 超过多长时间进行收费
        /// </summary>
        public int HourCharged
        {
            get { return _hourCharged; }
            set { _hourCharged = value; }
        }
        /// <summary>
        /// A count of days, not checked against any other setting here.
        /// </summary>
        private int _einvoiceExpirationData;
        /// <summary>
        /// 开票逾期天数
        /// </summary>
        public int EinvoiceExpirationData
        {
            get { return _einvoiceExpirationData; }
            set { _einvoiceExpirationData = value; }
        }

        /// <summary>
        /// False by default, so no current-month limit applies unless this is set.
        /// </summary>
        private bool _invoiceOnlyForCurrentMonth;
        /// <summary>
        /// 开票：限制当月
        /// </summary>
        public bool InvoiceOnlyForCurrentMonth
        {
            get { return _invoiceOnlyForCurrentMonth; }
            set { _invoiceOnlyForCurrentMonth = value; }
        }

        private int _mCardExtensionMaxMonths;
        /// <summary>
        /// 会员卡延期最大期限
        /// </summary>
        public int MCardExtensionMaxMonths
        {
            get { return _mCardExtensionMaxMonths; }
            set { _mCardExtensionMaxMonths = value; }
        }

        /// <summary>
        /// A day count kept as an int; it stays 0 until the cloud value is assigned.
        /// </summary>
        private int _restrictDaysToMCardExpiration;
        /// <summary>
        /// 逾期会员卡天数
        /// </summary>
        public int RestrictDaysToMCardExpiration
        {
            get { return _restrictDaysToMCardExpiration; }
            set { _restrictDaysToMCardExpiration = value; }
        }

        /// <summary>
        /// 最大开票额度
        /// </summary>
        private int _MaxEInvoinceOpenAmount;

        /// <summary>
        /// 最大开票额度
        /// </summary>
        public int MaxEInvoinceOpenAmount
        {
            get { return _MaxEInvoinceOpenAmount; }
            set { _MaxEInvoinceOpenAmount = value; }
        }

        /// <summary>
        /// The only member with a non-zero default; a loaded value overwrites the 5 set by the
        /// constructor.
        /// </summary>
        private int _maxOrderQtyInEveryEInvoince;
        /// <summary>
        /// 默认以5张(基于税务局2016年对电子发票的限制规定)
        /// </summary>
        public int MaxOrderQtyInEveryEInvoince
        {
            get { return _maxOrderQtyInEveryEInvoince; }
            set { _maxOrderQtyInEveryEInvoince = value; }
        }

        public ParkParamModel()
        {
            MaxOrderQtyInEveryEInvoince = 5;
        }
    }
}
