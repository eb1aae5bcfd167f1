/*
 * Carries one day's summary figures: a date label, amounts by payment channel, discounts, a
 * receivable total, and counts of entries, exits and self-payments. It has no logic, and each
 * property reads and writes only its own private field. Every property carries [DataMember], so
 * DataContractSerializer writes the properties under their own names. The [Serializable] attribute
 * lets field-based serializers write the private fields instead. Renaming a property therefore
 * changes one format, and renaming a field changes the other.
 */
using System;
using System.Runtime.Serialization;

namespace PELVOTO.Entity
{
    [Serializable()]
    [DataContract]
    public class VW_Park_Day_Brief_Query
    {
        #region Model

        /// <summary>
        /// The date is kept as a string and is never parsed or checked here, so its format is
        /// whatever the producer supplies.
        /// </summary>
        private string _stat_date;
        private decimal _cash;
        private decimal _discountrate;
        private decimal _discount;
        private decimal _scorediscount;
        private decimal _mobiletimeamount;
        private decimal _mobilescoreamount;
        private decimal _mobilewxamount;
        private decimal _mobilealipayamount;
        private decimal _posamount;
        private decimal _lastpaidamount;
        private int _selfpaycount;
        private int _incount;
        private int _outcount;
        private decimal _discountAmount;
        private decimal _freeAmount;
        /// <summary>
        /// Total is only stored. It is not computed from cash, the channel amounts or any discount,
        /// so it agrees with them only if whoever fills the object makes it so.
        /// </summary>
        private decimal _total;
        /// <summary>
        /// Kept apart from the entry count in _incount, and no relation between the two counts is
        /// enforced.
        /// </summary>
        private int _LcdInCount;

        /// <summary>
        /// 统计日期
        /// </summary>
        [DataMember]
        public string stat_date
        {
            set { _stat_date = value; }
            get { return _stat_date; }
        }

        /// <summary>
        /// 现金
        /// </summary>
        [DataMember]
        public decimal cash
        {
            set { _cash = value; }
            get { return _cash; }
        }


        /// <summary>
        /// 折扣率
        /// </summary>
        [DataMember]
        public decimal DiscountRate
        {
            // Nothing checks the range of the rate, and nothing derives it from or into Discount
            // or DiscountAmount; all three are set independently.
            set { _discountrate = value; }
            get { return _discountrate; }
        }

        /// <summary>
        /// 折扣金额
        /// </summary>
        [DataMember]
        public decimal Discount
        {
            set { _discount = value; }
            get { return _discount; }
        }

        /// <summary>
        /// 积分抵扣
        /// </summary>
        [DataMember]
        public decimal ScoreDiscount
        {
            set { _scorediscount = value; }
            get { return _scorediscount; }
        }


        /// <summary>
        /// Serialized under its property name like every other member; the type attaches no further
        /// meaning to the value.
        /// </summary>
        [DataMember]
        public decimal MobileTimeAmount
        {
            set { _mobiletimeamount = value; }
            get { return _mobiletimeamount; }
        }

        [DataMember]
        public decimal MobileScoreAmount
        {
            set { _mobilescoreamount = value; }
            get { return _mobilescoreamount; }
        }






        /// <summary>
        /// 微信
        /// </summary>
        [DataMember]
        public decimal MobileWXAmount
        {
            set { _mobilewxamount = value; }
            get { return _mobilewxamount; }
        }


        /// <summary>
        /// 阿里
        /// </summary>
        [DataMember]
        public decimal MobileAlipayAmount
        {
            set { _mobilealipayamount = value; }
            get { return _mobilealipayamount; }
        }
        /// <summary>
        /// 银行卡
        /// </summary>
        [DataMember]
        public decimal POSAmount
        {
            set { _posamount = value; }
            get { return _posamount; }
        }


        /// <summary>
        /// 补缴交易
        /// </summary>
        [DataMember]
        public decimal LastPaidAmount
        {
            set { _lastpaidamount = value; }
            get { return _lastpaidamount; }
        }
      

        /// <summary>
        /// 自助缴费
        /// </summary>
        [DataMember]
        public int SelfPayCount
        {
            set { _selfpaycount = value; }
            get { return _selfpaycount; }
        }

        /// <summary>
        /// 入场
        /// </summary>
        [DataMember]
        public int InCount
        {
            set { _incount = value; }
            get { return _incount; }
        }


        /// <summary>
        /// 出场
        /// </summary>
        [DataMember]
        public int OutCount
        {
            set { _outcount = value; }
            get { return _outcount; }
        }

        /// <summary>
        /// 折扣
        /// </summary>
        [DataMember]
        public decimal DiscountAmount
        {
            // A separate value from Discount, with its own backing field and its own serialized
            // member name.
            set { _discountAmount = value; }
            get { return _discountAmount; }
        }

        /// <summary>
        /// 时段免费
        /// </summary>
        [DataMember]
        public decimal FreeAmount
        {
            set { _freeAmount = value; }
            get { return _freeAmount; }
        }

        /// <summary>
        /// 应收
        /// </summary>
        [DataMember]
        public decimal Total
        {
            set { _total = value; }
            get { return _total; }
        }

        /// <summary>
        /// 后台点击入场数
        /// </summary>
        [DataMember]
        public int LcdInCount
        {
            set { _LcdInCount = value; }
            get { return _LcdInCount; }
        }
        #endregion Model
    }
}
