/*
 * Carries one parking charge record (entry and charge times, durations, receivable and paid
 * amounts, discounts and pay types) and builds it from database rows. The Hashtable constructor,
 * the IDataReader constructor and the static GetList each reduce a row to a Hashtable keyed by
 * column name and pass it to the virtual ConvertEntity. ConvertEntity sets each property in its
 * own try/catch, so a bad or absent column skips only that property. ConvertEntity assigns through
 * the properties rather than the fields. As a result, the four duration setters also recompute
 * their matching hour values, and the CardID step copies its value into LicensePlate.
 */
using System;
using System.Data;
using System.Collections;
using System.Collections.Generic;

namespace PELVOTO.Entity
{
    /// <summary>
  	/// Park_InChargeCenter
  	/// </summary>
    [Serializable]
    public class Park_InChargeCenter
    {
        #region
        /// <summary>
        /// 收费ID
        /// </summary>
        private long _autoID;
        /// <summary>
        /// 进场ID
        /// </summary>
        private long _cardInID;
        /// <summary>
        /// 收费单号
        /// </summary>
        private string _billSN;
        /// <summary>
        /// 卡号
        /// </summary>
        private string _cardNo;
        /// <summary>
        /// 非固定卡为卡ID/固定卡为车牌号
        /// </summary>
        private string _cardID;
        /// <summary>
        /// 车牌号
        /// </summary>
        private string _licensePlate;
        /// <summary>
        /// 进场时间
        /// </summary>
        private DateTime _chargeInDateTime;
        /// <summary>
        /// 收费时间
        /// </summary>
        private DateTime _chargeDateTime;
        /// <summary>
        /// 入账时间
        /// </summary>
        private DateTime _postDateTime;
        /// <summary>
        /// 停车时长
        /// </summary>
        private int _parkTime;
        /// <summary>
        /// 计分卡白天时长
        /// </summary>
        private int _scoreCardDayChargeTime = 0;
        /// <summary>
        /// 计分卡白天时长小时
        /// </summary>
        private decimal _scoreCardDayChargeTimeH;
        /// <summary>
        /// 计分卡夜晚时长
        /// </summary>
        private int _scoreCardNightChargeTime = 0;
        /// <summary>
        /// 计分卡夜晚时长小时
        /// </summary>
        private decimal _scoreCardNightChargeTimeH;
        /// <summary>
        /// 白天停车时长
        /// </summary>
        private int _dayChargeTime = 0;
        /// <summary>
        /// 白天停车时长小时
        /// </summary>
        private decimal _dayChargeTimeH;
        /// <summary>
        /// 夜晚停车时长
        /// </summary>
        private int _nightChargeTime = 0;
        /// <summary>
        /// 夜晚停车时长小时
        /// </summary>
        private decimal _nightChargeTimeH;
        /// <summary>
        /// 应收
        /// </summary>
        private decimal _aeceivable;
        /// <summary>
        /// 计分卡白天消费金额
        /// </summary>
        private decimal _scoreCardDayCharge;
        /// <summary>
        /// 计分卡夜晚消费金额
        /// </summary>
        private decimal _scoreCardNightCharge;
        /// <summary>
        /// 计分卡白天优惠消费
        /// </summary>
        private decimal _scoreDiscountMoney;
        /// <summary>
        /// 计分卡白天优惠比率
        /// </summary>
        private decimal _scoreDiscount;
        /// <summary>
        /// 购物优惠消费
        /// </summary>
        private decimal _shoppingBillDiscountMoney;

        /// <summary>
        /// 购物优惠比率
        /// </summary>
        private decimal _shoppingBillDiscount;

        /// <summary>
        /// 优惠消费
        /// </summary>
        private decimal _discountMoney;
        /// <summary>
        /// 优惠比率
        /// </summary>
        private decimal _discount;
        /// <summary>
        /// 白天消费金额
        /// </summary>
        private decimal _dayCharge;
        /// <summary>
        /// 夜晚消费金额
        /// </summary>
        private decimal _nightCharge;
        /// <summary>
        /// 实收
        /// </summary>
        private decimal _amount;
        /// <summary>
        /// 支付类型一般指会员ID
        /// </summary>
        private int _payType;
        /// <summary>
        /// 客户支付类型一般指会员ID
        /// </summary>
        private int _custPayType;
        #endregion
        /// <summary>
        /// 支付类型名称
        /// </summary>
        private string _payTypeName;
        /// <summary>
        /// 客户支付类型名称
        /// </summary>
        private string _custPayTypeName;

        #region Model
        public Park_InChargeCenter()
        {
        }
        public Park_InChargeCenter(System.Collections.Hashtable dr)
        {
            // ConvertEntity is virtual, so a subclass override runs here, before the subclass
            // constructor body.
            ConvertEntity(dr);
        }
        public Park_InChargeCenter(System.Data.IDataReader dr)
        {
            // Copies the row the reader is positioned on, so Read must already have been called; a
            // duplicate column name makes Hashtable.Add throw ArgumentException out of the
            // constructor.
            Hashtable ht = new Hashtable();
            for (int i = 0; i < dr.FieldCount; i++)
            {
                ht.Add(dr.GetName(i), dr[i]);
            }

            ConvertEntity(ht);

        }
        /// <summary>
        /// 将DataTable转成IList
        /// </summary>
        public static IList<Park_InChargeCenter> GetList(DataTable dt)
        {
            // An empty table yields an empty list, not null. Each row gets its own Hashtable, so
            // no entity shares a lookup with another.
            IList<Park_InChargeCenter> li = new List<Park_InChargeCenter>();
            for (int i = 0; i < dt.Rows.Count; i++)
            {
                Hashtable ht = new Hashtable();
                foreach (DataColumn dc in dt.Columns)
                {
                    ht.Add(dc.ColumnName, dt.Rows[i][dc.ColumnName]);
                }
                li.Add(new Park_InChargeCenter(ht));
            }
            return li;
        }

        /// <summary>
        /// ConvertEntity
        /// </summary>
        public virtual void ConvertEntity(System.Collections.Hashtable dr)
        {
            try
            {
                // An unboxing cast succeeds only for a boxed long. An int column, DBNull or a
                // missing key (null) throws, the exception is swallowed, and AutoID stays 0 on a
                // new object.
                AutoID = (long)dr["AutoID"];
            }
            catch { }
            try
            {
                // Follows the same unboxing rule as AutoID: only a boxed long loads.
                CardInID = (long)dr["CardInID"];
            }
            catch { }
            try
            {
                // ToString on DBNull gives an empty string, so a null BillSN becomes "", while a
                // missing key throws on null and leaves BillSN unset.
                BillSN = dr["BillSN"].ToString();
            }
            catch { }
            try
            {
                // LicensePlate has no column of its own and always mirrors CardID here. If CardID
                // is missing, both stay unset.
                CardID = dr["CardID"].ToString();
                LicensePlate = CardID;
            }
            catch { }
            try
            {
                CardNo = dr["CardNo"].ToString();
            }
            catch { }
            try
            {
                // Converts the object directly, so a DateTime keeps its full precision. A missing
                // key (null) gives DateTime.MinValue, and DBNull throws and is skipped.
                ChargeInDateTime = Convert.ToDateTime(dr["ChargeInDateTime"]);
            }
            catch { }
            try
            {
                // Unlike ChargeInDateTime, this goes through text parsed with the current culture,
                // which drops sub-second digits. A missing key or DBNull leaves the value
                // unchanged.
                ChargeDateTime = Convert.ToDateTime(dr["ChargeDateTime"].ToString());
            }
            catch { }
            try
            {
                PostDateTime = Convert.ToDateTime(dr["PostDateTime"].ToString());
            }
            catch { }
            try
            {
                // Convert.ToInt32(object) returns 0 for a missing key (null) and throws for
                // DBNull. It rounds a fractional value to the nearest even integer, so 2.5 gives 2
                // and 3.5 gives 4.
                ParkTime = Convert.ToInt32(dr["ParkTime"]);
            }
            catch { }
            try
            {
                // Setting through the property also sets ScoreCardDayChargeTimeH. No hour column
                // is read, so the hour values come only from these four duration setters.
                ScoreCardDayChargeTime = Convert.ToInt32(dr["ScoreCardDayChargeTime"]);
            }
            catch { }
            try
            {
                ScoreCardNightChargeTime = Convert.ToInt32(dr["ScoreCardNightChargeTime"]);
            }
            catch { }
            try
            {
                DayChargeTime = Convert.ToInt32(dr["DayChargeTime"]);
            }
            catch { }
            try
            {
                NightChargeTime = Convert.ToInt32(dr["NightChargeTime"]);
            }
            catch { }
            try
            {
                // Convert.ToDecimal(object) returns 0 for a missing key and throws for DBNull.
                // After loading, a 0 therefore cannot tell an absent column from a stored zero.
                Aeceivable = Convert.ToDecimal(dr["Aeceivable"]);
            }
            catch { }
            try
            {
                ScoreCardDayCharge = Convert.ToDecimal(dr["ScoreCardDayCharge"]);
            }
            catch { }
            try
            {
                ScoreCardNightCharge = Convert.ToDecimal(dr["ScoreCardNightCharge"]);
            }
            catch { }
            try
            {
                ScoreDiscountMoney = Convert.ToDecimal(dr["ScoreDiscountMoney"]);
            }
            catch { }
            try
            {
                ScoreDiscount = Convert.ToDecimal(dr["ScoreDiscount"]);
            }
            catch { }
            // The shopping discount pair converts independently of the score-card pair above, so
            // one pair can load while the other keeps its defaults.
            try
            {
                ShoppingBillDiscountMoney = Convert.ToDecimal(dr["ShoppingBillDiscountMoney"]);
            }
            catch { }
            try
            {
                ShoppingBillDiscount = Convert.ToDecimal(dr["ShoppingBillDiscount"]);
            }
            catch { }
            // DiscountMoney and Discount are read as stored; nothing here derives one from the
            // other or from Aeceivable.
            try
            {
                DiscountMoney = Convert.ToDecimal(dr["DiscountMoney"]);
            }
            catch { }
            try
            {
                Discount = Convert.ToDecimal(dr["Discount"]);
            }
            catch { }
            try
            {
                DayCharge = Convert.ToDecimal(dr["DayCharge"]);
            }
            catch { }
            try
            {
                NightCharge = Convert.ToDecimal(dr["NightCharge"]);
            }
            catch { }
            try
            {
                // Amount is taken from its own column as is and is not computed from Aeceivable or
                // the discount fields.
                Amount = Convert.ToDecimal(dr["Amount"]);
            }
            catch { }
            try
            {
                // If PayType converts but PayTypeName is absent, the null ToString throws after
                // PayType is already set, so PayType is kept and the name stays unset. If PayType
                // fails, the name is never read.
                PayType = Convert.ToInt32(dr["PayType"]);
                PayTypeName = dr["PayTypeName"].ToString();
            }
            catch { }
            try
            {
                // Same ordering as the PayType step: CustPayTypeName is read only after
                // CustPayType has converted.
                CustPayType = Convert.ToInt32(dr["CustPayType"]);
                CustPayTypeName = dr["CustPayTypeName"].ToString();
            }
            catch { }
        }

        /// <summary>
        /// 收费ID
        /// </summary>
        public virtual long AutoID
        {
            // The properties are virtual, and ConvertEntity assigns through them, so an overriding
            // setter also runs during row loading.
            set { _autoID = value; }
            get { return _autoID; }
        }
        /// <summary>
        /// 进场ID
        /// </summary>
        public virtual long CardInID
        {
            set { _cardInID = value; }
            get { return _cardInID; }
        }
        /// <summary>
        /// 收费单号
        /// </summary>
        public virtual string BillSN
        {
            set { _billSN = value; }
            get { return _billSN; }
        }
        /// <summary>
        /// 卡号
        /// </summary>
        public virtual string CardNo
        {
            set { _cardNo = value; }
            get { return _cardNo; }
        }
        /// <summary>
        /// 非固定卡为卡ID/固定卡为车牌号
        /// </summary>
        public virtual string CardID
        {
            set { _cardID = value; }
            get { return _cardID; }
        }
        /// <summary>
        /// 车牌号
        /// </summary>
        public virtual string LicensePlate
        {
            // ConvertEntity overwrites this value with CardID whenever CardID loads; a value set
            // earlier is lost.
            set { _licensePlate = value; }
            get { return _licensePlate; }
        }
        /// <summary>
        /// 进场时间
        /// </summary>
        public virtual DateTime ChargeInDateTime
        {
            set { _chargeInDateTime = value; }
            get { return _chargeInDateTime; }
        }
        /// <summary>
        /// 收费时间
        /// </summary>
        public virtual DateTime ChargeDateTime
        {
            set { _chargeDateTime = value; }
            get { return _chargeDateTime; }
        }
        /// <summary>
        /// 入账时间
        /// </summary>
        public virtual DateTime PostDateTime
        {
            set { _postDateTime = value; }
            get { return _postDateTime; }
        }
        /// <summary>
        /// 停车时长
        /// </summary>
        public virtual int ParkTime
        {
            set { _parkTime = value; }
            get { return _parkTime; }
        }
        /// <summary>
        /// 计分卡白天时长
        /// </summary>
        public virtual int ScoreCardDayChargeTime
        {
            set
            {
                // The duration is stored first because the next line reads the backing field to
                // derive the hour value.
                _scoreCardDayChargeTime = value;
                // Divides by 60.0 as a double, and Convert.ToDecimal keeps at most 15 significant
                // digits: 90 gives 1.5, and 100 gives 1.66666666666667.
                ScoreCardDayChargeTimeH = Convert.ToDecimal(_scoreCardDayChargeTime / 60.0);
            }
            get { return _scoreCardDayChargeTime; }
        }
        /// <summary>
        /// 计分卡白天时长小时
        /// </summary>
        public virtual decimal ScoreCardDayChargeTimeH
        {
            // Setting the hour value directly does not change ScoreCardDayChargeTime, and the next
            // assignment of the duration overwrites it.
            set { _scoreCardDayChargeTimeH = value; }
            get { return _scoreCardDayChargeTimeH; }
        }
        /// <summary>
        /// 计分卡夜晚时长
        /// </summary>
        public virtual int ScoreCardNightChargeTime
        {
            set
            {
                _scoreCardNightChargeTime = value;
                // Same derivation as the day duration: 45 gives 0.75.
                ScoreCardNightChargeTimeH = Convert.ToDecimal(_scoreCardNightChargeTime / 60.0);
            }
            get { return _scoreCardNightChargeTime; }
        }
        /// <summary>
        /// 计分卡夜晚时长小时
        /// </summary>
        public virtual decimal ScoreCardNightChargeTimeH
        {
            // Written directly, this can drift from ScoreCardNightChargeTime until that duration
            // is set again.
            set { _scoreCardNightChargeTimeH = value; }
            get { return _scoreCardNightChargeTimeH; }
        }
        /// <summary>
        /// 白天停车时长
        /// </summary>
        public virtual int DayChargeTime
        {
            set
            {
                _dayChargeTime = value;
                // Same derivation: a value of 0 gives 0, and a negative duration gives a negative
                // hour value, since nothing checks the range.
                DayChargeTimeH = Convert.ToDecimal(_dayChargeTime / 60.0);
            }
            get { return _dayChargeTime; }
        }
        /// <summary>
        /// 白天停车时长小时
        /// </summary>
        public virtual decimal DayChargeTimeH
        {
            // Kept in step only by the DayChargeTime setter; a direct set here is not reflected
            // back.
            set { _dayChargeTimeH = value; }
            get { return _dayChargeTimeH; }
        }
        /// <summary>
        /// 夜晚停车时长
        /// </summary>
        public virtual int NightChargeTime
        {
            set
            {
                _nightChargeTime = value;
                // Same derivation: 30 gives 0.5.
                NightChargeTimeH = Convert.ToDecimal(_nightChargeTime / 60.0);
            }
            get { return _nightChargeTime; }
        }
        /// <summary>
        /// 夜晚停车时长小时
        /// </summary>
        public virtual decimal NightChargeTimeH
        {
            // Kept in step only by the NightChargeTime setter.
            set { _nightChargeTimeH = value; }
            get { return _nightChargeTimeH; }
        }
        /// <summary>
        /// 应收
        /// </summary>
        public virtual decimal Aeceivable
        {
            // The money setters store values as given; no property ties Amount to Aeceivable or
            // the discounts, and none limits a value's sign.
            set { _aeceivable = value; }
            get { return _aeceivable; }
        }
        /// <summary>
        /// 计分卡白天消费金额
        /// </summary>
        public virtual decimal ScoreCardDayCharge
        {
            set { _scoreCardDayCharge = value; }
            get { return _scoreCardDayCharge; }
        }
        /// <summary>
        /// 计分卡夜晚消费金额
        /// </summary>
        public virtual decimal ScoreCardNightCharge
        {
            set { _scoreCardNightCharge = value; }
            get { return _scoreCardNightCharge; }
        }
        /// <summary>
        /// 计分卡白天优惠消费
        /// </summary>
        public virtual decimal ScoreDiscountMoney
        {
            set { _scoreDiscountMoney = value; }
            get { return _scoreDiscountMoney; }
        }
        /// <summary>
        /// 计分卡白天优惠比率
        /// </summary>
        public virtual decimal ScoreDiscount
        {
            set { _scoreDiscount = value; }
            get { return _scoreDiscount; }
        }
        /// <summary>
        /// 购物优惠消费
        /// </summary>
        public virtual decimal ShoppingBillDiscountMoney
        {
            set { _shoppingBillDiscountMoney = value; }
            get { return _shoppingBillDiscountMoney; }
        }

        /// <summary>
        /// 购物优惠比率
        /// </summary>
        public virtual decimal ShoppingBillDiscount
        {
            set { _shoppingBillDiscount = value; }
            get { return _shoppingBillDiscount; }
        }

        /// <summary>
        /// 优惠消费
        /// </summary>
        public virtual decimal DiscountMoney
        {
            set { _discountMoney = value; }
            get { return _discountMoney; }
        }
        /// <summary>
        /// 优惠比率
        /// </summary>
        public virtual decimal Discount
        {
            set { _discount = value; }
            get { return _discount; }
        }
        /// <summary>
        /// 白天消费金额
        /// </summary>
        public virtual decimal DayCharge
        {
            set { _dayCharge = value; }
            get { return _dayCharge; }
        }
        /// <summary>
        /// 夜晚消费金额
        /// </summary>
        public virtual decimal NightCharge
        {
            set { _nightCharge = value; }
            get { return _nightCharge; }
        }
        /// <summary>
        /// 实收
        /// </summary>
        public virtual decimal Amount
        {
            set { _amount = value; }
            get { return _amount; }
        }
        /// <summary>
        /// 支付类型一般指会员ID
        /// </summary>
        public virtual int PayType
        {
            set { _payType = value; }
            get { return _payType; }
        }
        /// <summary>
        /// 客户支付类型一般指会员ID
        /// </summary>
        public virtual int CustPayType
        {
            set { _custPayType = value; }
            get { return _custPayType; }
        }
        /// <summary>
        /// 支付类型名称
        /// </summary>
        public virtual string PayTypeName
        {
            // ConvertEntity fills this only after PayType has converted in the same step.
            set { _payTypeName = value; }
            get { return _payTypeName; }
        }
        /// <summary>
        /// 客户支付类型名称
        /// </summary>
        public virtual string CustPayTypeName
        {
            // ConvertEntity fills this only after CustPayType has converted in the same step.
            set { _custPayTypeName = value; }
            get { return _custPayTypeName; }
        }

        #endregion Model

    }
}
