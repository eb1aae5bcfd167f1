/*
 * Holds one row of a daily charge summary that is split into groups of columns: a base group and
 * groups whose names start with Pay, Self, Wechat, Alipay and Third, each with a date, a time,
 * money figures, a workstation and an operator. The DataRow constructor fills every field in its
 * own try block, so a column that is missing, null or of an unexpected type leaves only that field
 * at its default. Times are nullable except for the Self group, so an unread time is null rather
 * than DateTime.MinValue. Once the groups are loaded, the constructor derives TTotal from three
 * already-read figures, and nothing recomputes it afterwards.
 */
using System;
using System.Data;

namespace PELVOTO.Entity
{
    /// <summary>
    /// Unlike the Hashtable-based entity classes, this reads straight from a DataRow and has no
    /// list helper, so a caller builds one instance per row.
    /// </summary>
    public class VW_Park_Day_Query
    {
        /// <summary>
        /// Leaves decimals at 0, strings and nullable times null, and SelfChargeDateTime at
        /// DateTime.MinValue.
        /// </summary>
        public VW_Park_Day_Query() { }
        /// <summary>
        /// The DataRow indexer throws ArgumentException for a column the row's table lacks; each
        /// read sits in its own try, so such a column is just skipped and the other fields still
        /// load.
        /// </summary>
        public VW_Park_Day_Query(DataRow dr)
        {
            // A string cast needs a text column: a date-typed column or a database null throws
            // InvalidCastException and leaves ChargeDate null, unlike ChargeDateTime below, which
            // is parsed from text.
            try { _chargedate = (string)dr["ChargeDate"]; }
            catch { }
            // The value goes through text in the current culture and back, which drops fractional
            // seconds, so 18:05:09.400 becomes 18:05:09; a null or unparsable value leaves the
            // field null.
            try { _chargedatetime = Convert.ToDateTime(dr["ChargeDateTime"].ToString()); }
            catch { }
            // A direct unbox needs a boxed decimal exactly: a double 12.5 or an int 12 throws
            // InvalidCastException and Aeceivable stays 0. Every money read in this constructor
            // uses the same kind of cast.
            try { _aeceivable = (decimal)dr["Aeceivable"]; }
            catch { }
            try { _discount = (decimal)dr["Discount"]; }
            catch { }
            try { _scorediscount = (decimal)dr["ScoreDiscount"]; }
            catch { }
            try { _shoppingbilldiscount = (decimal)dr["ShoppingBillDiscount"]; }
            catch { }
            // Charge is nullable, so a missing or null column leaves it null rather than 0, while
            // a boxed decimal unboxes straight into the nullable.
            try { _charge = (decimal)dr["Charge"]; }
            catch { }
            try { _freecharge = (decimal)dr["FreeCharge"]; }
            catch { }
            // Amount is one of the three inputs to TTotal, so a failed read here lowers TTotal by
            // the missing value.
            try { _amount = (decimal)dr["Amount"]; }
            catch { }
            try { _workstationno = (string)dr["WorkstationNo"]; }
            catch { }
            try { _opername = (string)dr["OperName"]; }
            catch { }

            // The Pay group has no Amount column; PayCharge is its only paid figure, read below.
            try { _paychargedate = (string)dr["PayChargeDate"]; }
            catch { }
            try { _paychargedatetime = Convert.ToDateTime(dr["PayChargeDateTime"].ToString()); }
            catch { }
            try { _payaeceivable = (decimal)dr["PayAeceivable"]; }
            catch { }
            try { _paydiscount = (decimal)dr["PayDiscount"]; }
            catch { }
            try { _payscorediscount = (decimal)dr["PayScoreDiscount"]; }
            catch { }
            try { _payshoppingbilldiscount = (decimal)dr["PayShoppingBillDiscount"]; }
            catch { }
            // On failure the catch sets PayCharge to 0 through its property, so it reads 0
            // whenever the column is missing or null.
            try { _paycharge = (decimal)dr["PayCharge"]; }
            catch { PayCharge = 0; }
            try { _payworkstationno = (string)dr["PayWorkstationNo"]; }
            catch { }
            try { _payopername = (string)dr["PayOperName"]; }
            catch { }

            // The Self group is the only one with both a charge and an amount, plus an overcharge
            // figure, and two of these feed TTotal.
            try { _selfchargedate = (string)dr["SelfChargeDate"]; }
            catch { }
            // SelfChargeDateTime is not nullable, so a failed parse leaves DateTime.MinValue, not
            // null; compare against that value rather than against null.
            try { _selfchargedatetime = Convert.ToDateTime(dr["SelfChargeDateTime"].ToString()); }
            catch { }
            try { _selfaeceivable = (decimal)dr["SelfAeceivable"]; }
            catch { }
            try { _selfdiscount = (decimal)dr["SelfDiscount"]; }
            catch { }
            try { _selfscorediscount = (decimal)dr["SelfScoreDiscount"]; }
            catch { }
            try { _selfshoppingbilldiscount = (decimal)dr["SelfShoppingBillDiscount"]; }
            catch { }
            try { _selfcharge = (decimal)dr["SelfCharge"]; }
            catch { }
            // SelfAmount is added into TTotal below.
            try { _selfamount = (decimal)dr["SelfAmount"]; }
            catch { }
            // SelfOvercharged is subtracted from TTotal below, so it must be read before that
            // step.
            try { _selfovercharged = (decimal)dr["SelfOvercharged"]; }
            catch { }
            try { _selfworkstationno = (string)dr["SelfWorkstationNo"]; }
            catch { }
            try { _selfopername = (string)dr["SelfOperName"]; }
            catch { }

            // The Wechat, Alipay and Third groups read an Amount column where the Pay and Self
            // groups read Charge, and none of these groups has a FreeCharge.
            try { _wechatchargedate = (string)dr["WechatChargeDate"]; }
            catch { }
            try { _wechatchargedatetime = Convert.ToDateTime(dr["WechatChargeDateTime"].ToString()); }
            catch { }
            try { _wechataeceivable = (decimal)dr["WechatAeceivable"]; }
            catch { }
            try { _wechatdiscount = (decimal)dr["WechatDiscount"]; }
            catch { }
            try { _wechatscorediscount = (decimal)dr["WechatScoreDiscount"]; }
            catch { }
            try { _wechatshoppingbilldiscount = (decimal)dr["WechatShoppingBillDiscount"]; }
            catch { }
            // The field name uses a capital A, unlike its neighbours, but the column key is the
            // same style as the others.
            try { _wechatAmount = (decimal)dr["WechatAmount"]; }
            catch { }
            try { _wechatworkstationno = (string)dr["WechatWorkstationNo"]; }
            catch { }
            try { _wechatopername = (string)dr["WechatOperName"]; }
            catch { }

            try { _alipaychargedate = (string)dr["AlipayChargeDate"]; }
            catch { }
            try { _alipaychargedatetime = Convert.ToDateTime(dr["AlipayChargeDateTime"].ToString()); }
            catch { }
            try { _alipayaeceivable = (decimal)dr["AlipayAeceivable"]; }
            catch { }
            try { _alipaydiscount = (decimal)dr["AlipayDiscount"]; }
            catch { }
            try { _alipayscorediscount = (decimal)dr["AlipayScoreDiscount"]; }
            catch { }
            try { _alipayshoppingbilldiscount = (decimal)dr["AlipayShoppingBillDiscount"]; }
            catch { }
            try { _alipayAmount = (decimal)dr["AlipayAmount"]; }
            catch { }
            try { _alipayworkstationno = (string)dr["AlipayWorkstationNo"]; }
            catch { }
            try { _alipayopername = (string)dr["AlipayOperName"]; }
            catch { }

            // The Third group repeats the Wechat and Alipay layout exactly, field for field.
            try { _thirdchargedate = (string)dr["ThirdChargeDate"]; }
            catch { }
            try { _thirdchargedatetime = Convert.ToDateTime(dr["ThirdChargeDateTime"].ToString()); }
            catch { }
            try { _thirdaeceivable = (decimal)dr["ThirdAeceivable"]; }
            catch { }
            try { _thirddiscount = (decimal)dr["ThirdDiscount"]; }
            catch { }
            try { _thirdscorediscount = (decimal)dr["ThirdScoreDiscount"]; }
            catch { }
            try { _thirdshoppingbilldiscount = (decimal)dr["ThirdShoppingBillDiscount"]; }
            catch { }
            try { _thirdAmount = (decimal)dr["ThirdAmount"]; }
            catch { }
            try { _thirdworkstationno = (string)dr["ThirdWorkstationNo"]; }
            catch { }
            try { _thirdopername = (string)dr["ThirdOperName"]; }
            catch { }

            // This runs last, because it reads Amount, SelfAmount and SelfOvercharged as already
            // loaded; any of them that failed counts as 0. With Amount 120, SelfAmount 30 and
            // SelfOvercharged 5, TTotal is 145. Decimal overflow would throw and be swallowed,
            // leaving TTotal at 0. Later changes to the three inputs do not update TTotal.
            try { _tTotal = Amount + SelfAmount - SelfOvercharged; }
            catch { }
        }

        /// <summary>
        /// 收费日期
        /// </summary>
        private string _chargedate;
        /// <summary>
        /// Text taken as stored in the row; no parsing or trimming is done.
        /// </summary>
        public string ChargeDate
        {
            get { return _chargedate; }
            set { _chargedate = value; }
        }

        /// <summary>
        /// 收费时间
        /// </summary>
        private DateTime? _chargedatetime;
        /// <summary>
        /// Null means the column was missing, null or unparsable.
        /// </summary>
        public DateTime? ChargeDateTime
        {
            get { return _chargedatetime; }
            set { _chargedatetime = value; }
        }

        /// <summary>
        /// 应收费用
        /// </summary>
        private decimal _aeceivable;
        public decimal Aeceivable
        {
            get { return _aeceivable; }
            set { _aeceivable = value; }
        }

        /// <summary>
        /// 折扣
        /// </summary>
        private decimal _discount;
        public decimal Discount
        {
            get { return _discount; }
            set { _discount = value; }
        }

        /// <summary>
        /// 积分折扣
        /// </summary>
        private decimal _scorediscount;
        public decimal ScoreDiscount
        {
            get { return _scorediscount; }
            set { _scorediscount = value; }
        }

        /// <summary>
        /// 购物折扣
        /// </summary>
        private decimal _shoppingbilldiscount;
        public decimal ShoppingBillDiscount
        {
            get { return _shoppingbilldiscount; }
            set { _shoppingbilldiscount = value; }
        }

        /// <summary>
        /// 实际收费
        /// </summary>
        private decimal? _charge;
        /// <summary>
        /// Callers need to handle null here, unlike the other money properties, which default to 0.
        /// </summary>
        public decimal? Charge
        {
            get { return _charge; }
            set { _charge = value; }
        }

        /// <summary>
        /// 优免金额
        /// </summary>
        private decimal _freecharge;
        /// <summary>
        /// Read but not used in TTotal.
        /// </summary>
        public decimal FreeCharge
        {
            get { return _freecharge; }
            set { _freecharge = value; }
        }

        /// <summary>
        /// 找回金额
        /// </summary>
        private decimal _amount;
        public decimal Amount
        {
            get { return _amount; }
            set { _amount = value; }
        }

        /// <summary>
        ///  车道号
        /// </summary>
        private string _workstationno;
        public string WorkstationNo
        {
            get { return _workstationno; }
            set { _workstationno = value; }
        }
        /// <summary>
        ///  操作员
        /// </summary>
        private string _opername;
        public string OperName
        {
            get { return _opername; }
            set { _opername = value; }
        }
        /// <summary>
        /// 收费日期(automan收费)
        /// </summary>
        private string _selfchargedate;
        public string SelfChargeDate
        {
            get { return _selfchargedate; }
            set { _selfchargedate = value; }
        }
        /// <summary>
        /// 收费时间(automan收费)
        /// </summary>
        private DateTime _selfchargedatetime;
        /// <summary>
        /// Returns DateTime.MinValue when the column could not be read.
        /// </summary>
        public DateTime SelfChargeDateTime
        {
            get { return _selfchargedatetime; }
            set { _selfchargedatetime = value; }
        }
        /// <summary>
        /// 应收费用(automan收费)
        /// </summary>
        private decimal _selfaeceivable;
        public decimal SelfAeceivable
        {
            get { return _selfaeceivable; }
            set { _selfaeceivable = value; }
        }
        /// <summary>
        /// 折扣(automan收费)
        /// </summary>
        private decimal _selfdiscount;
        public decimal SelfDiscount
        {
            get { return _selfdiscount; }
            set { _selfdiscount = value; }
        }
        /// <summary>
        /// 积分折扣(automan收费)
        /// </summary>
        private decimal _selfscorediscount;
        public decimal SelfScoreDiscount
        {
            get { return _selfscorediscount; }
            set { _selfscorediscount = value; }
        }
        /// <summary>
        /// 亲情积分(automan收费)
        /// </summary>
        private decimal _selfshoppingbilldiscount;
        public decimal SelfShoppingBillDiscount
        {
            get { return _selfshoppingbilldiscount; }
            set { _selfshoppingbilldiscount = value; }
        }
        /// <summary>
        /// 实际收费(automan收费)
        /// </summary>
        private decimal _selfcharge;
        public decimal SelfCharge
        {
            get { return _selfcharge; }
            set { _selfcharge = value; }
        }
        /// <summary>
        /// 找零金额(automan收费)
        /// </summary>
        private decimal _selfamount;
        public decimal SelfAmount
        {
            get { return _selfamount; }
            set { _selfamount = value; }
        }
        /// <summary>
        /// 溢缴款(automan收费)
        /// </summary>
        private decimal _selfovercharged;
        /// <summary>
        /// Setting this does not change TTotal, which holds the value computed in the constructor.
        /// </summary>
        public decimal SelfOvercharged
        {
            get { return _selfovercharged; }
            set { _selfovercharged = value; }
        }
        /// <summary>
        ///  车道号(automan收费)
        /// </summary>
        private string _selfworkstationno;
        public string SelfWorkstationNo
        {
            get { return _selfworkstationno; }
            set { _selfworkstationno = value; }
        }
        /// <summary>
        ///  操作员(automan收费)
        /// </summary>
        private string _selfopername;
        public string SelfOperName
        {
            get { return _selfopername; }
            set { _selfopername = value; }
        }
        /// <summary>
        /// 收费日期(PAYBYPHONE收费)
        /// </summary>
        private string _paychargedate;
        public string PayChargeDate
        {
            get { return _paychargedate; }
            set { _paychargedate = value; }
        }
        /// <summary>
        /// 收费时间(PAYBYPHONE收费)
        /// </summary>
        private DateTime? _paychargedatetime;
        /// <summary>
        /// Null when the column was absent or unparsable, like the base group's time.
        /// </summary>
        public DateTime? PayChargeDateTime
        {
            get { return _paychargedatetime; }
            set { _paychargedatetime = value; }
        }
        /// <summary>
        /// 应收费用(PAYBYPHONE收费)
        /// </summary>
        private decimal _payaeceivable;
        public decimal PayAeceivable
        {
            get { return _payaeceivable; }
            set { _payaeceivable = value; }
        }
        /// <summary>
        /// 折扣(PAYBYPHONE收费)
        /// </summary>
        private decimal _paydiscount;
        public decimal PayDiscount
        {
            get { return _paydiscount; }
            set { _paydiscount = value; }
        }
        /// <summary>
        /// 积分折扣(PAYBYPHONE收费)
        /// </summary>
        private decimal _payscorediscount;
        public decimal PayScoreDiscount
        {
            get { return _payscorediscount; }
            set { _payscorediscount = value; }
        }
        /// <summary>
        /// 亲情积分(PAYBYPHONE收费)
        /// </summary>
        private decimal _payshoppingbilldiscount;
        public decimal PayShoppingBillDiscount
        {
            get { return _payshoppingbilldiscount; }
            set { _payshoppingbilldiscount = value; }
        }
        /// <summary>
        /// 实际收费(PAYBYPHONE收费)
        /// </summary>
        private decimal _paycharge;
        /// <summary>
        /// Never left at an unread default by the constructor: the catch writes 0 explicitly.
        /// </summary>
        public decimal PayCharge
        {
            get { return _paycharge; }
            set { _paycharge = value; }
        }
        /// <summary>
        ///  车道号(PAYBYPHONE收费)
        /// </summary>
        private string _payworkstationno;
        public string PayWorkstationNo
        {
            get { return _payworkstationno; }
            set { _payworkstationno = value; }
        }
        /// <summary>
        ///  操作员(PAYBYPHONE收费)
        /// </summary>
        private string _payopername;
        public string PayOperName
        {
            get { return _payopername; }
            set { _payopername = value; }
        }
        /// <summary>
        /// 收费日期(微信收费)
        /// </summary>
        private string _wechatchargedate;
        public string WechatChargeDate
        {
            get { return _wechatchargedate; }
            set { _wechatchargedate = value; }
        }
        /// <summary>
        /// 收费时间(微信收费)
        /// </summary>
        private DateTime? _wechatchargedatetime;
        public DateTime? WechatChargeDateTime
        {
            get { return _wechatchargedatetime; }
            set { _wechatchargedatetime = value; }
        }
        /// <summary>
        /// 应收费用(微信收费)
        /// </summary>
        private decimal _wechataeceivable;
        public decimal WechatAeceivable
        {
            get { return _wechataeceivable; }
            set { _wechataeceivable = value; }
        }
        /// <summary>
        /// 折扣(微信收费)
        /// </summary>
        private decimal _wechatdiscount;
        public decimal WechatDiscount
        {
            get { return _wechatdiscount; }
            set { _wechatdiscount = value; }
        }
        /// <summary>
        /// 积分折扣(微信收费)
        /// </summary>
        private decimal _wechatscorediscount;
        public decimal WechatScoreDiscount
        {
            get { return _wechatscorediscount; }
            set { _wechatscorediscount = value; }
        }
        /// <summary>
        /// 亲情积分(微信收费)
        /// </summary>
        private decimal _wechatshoppingbilldiscount;
        public decimal WechatShoppingBillDiscount
        {
            get { return _wechatshoppingbilldiscount; }
            set { _wechatshoppingbilldiscount = value; }
        }
        /// <summary>
        /// 实际收费(微信收费)
        /// </summary>
        private decimal _wechatAmount;
        /// <summary>
        /// Holds this group's amount column; the Wechat group has no separate charge field.
        /// </summary>
        public decimal WechatAmount
        {
            get { return _wechatAmount; }
            set { _wechatAmount = value; }
        }
        /// <summary>
        ///  车道号(微信收费)
        /// </summary>
        private string _wechatworkstationno;
        public string WechatWorkstationNo
        {
            get { return _wechatworkstationno; }
            set { _wechatworkstationno = value; }
        }
        /// <summary>
        ///  操作员(微信收费)
        /// </summary>
        private string _wechatopername;
        public string WechatOperName
        {
            get { return _wechatopername; }
            set { _wechatopername = value; }
        }
        /// <summary>
        /// 收费日期(支付宝收费)
        /// </summary>
        private string _alipaychargedate;
        public string AlipayChargeDate
        {
            get { return _alipaychargedate; }
            set { _alipaychargedate = value; }
        }
        /// <summary>
        /// 收费时间(支付宝收费)
        /// </summary>
        private DateTime? _alipaychargedatetime;
        /// <summary>
        /// Nullable like the other group times, so an unread value shows as null.
        /// </summary>
        public DateTime? AlipayChargeDateTime
        {
            get { return _alipaychargedatetime; }
            set { _alipaychargedatetime = value; }
        }
        /// <summary>
        /// 应收费用(支付宝收费)
        /// </summary>
        private decimal _alipayaeceivable;
        public decimal AlipayAeceivable
        {
            get { return _alipayaeceivable; }
            set { _alipayaeceivable = value; }
        }
        /// <summary>
        /// 折扣(支付宝收费)
        /// </summary>
        private decimal _alipaydiscount;
        public decimal AlipayDiscount
        {
            get { return _alipaydiscount; }
            set { _alipaydiscount = value; }
        }
        /// <summary>
        /// 积分折扣(支付宝收费)
        /// </summary>
        private decimal _alipayscorediscount;
        public decimal AlipayScoreDiscount
        {
            get { return _alipayscorediscount; }
            set { _alipayscorediscount = value; }
        }
        /// <summary>
        /// 亲情积分(支付宝收费)
        /// </summary>
        private decimal _alipayshoppingbilldiscount;
        public decimal AlipayShoppingBillDiscount
        {
            get { return _alipayshoppingbilldiscount; }
            set { _alipayshoppingbilldiscount = value; }
        }
        /// <summary>
        /// 实际收费(支付宝收费)
        /// </summary>
        private decimal _alipayAmount;
        /// <summary>
        /// Filled from the AlipayAmount column by a direct decimal unbox.
        /// </summary>
        public decimal AlipayAmount
        {
            get { return _alipayAmount; }
            set { _alipayAmount = value; }
        }
        /// <summary>
        ///  车道号(支付宝收费)
        /// </summary>
        private string _alipayworkstationno;
        public string AlipayWorkstationNo
        {
            get { return _alipayworkstationno; }
            set { _alipayworkstationno = value; }
        }
        /// <summary>
        ///  操作员(支付宝收费)
        /// </summary>
        private string _alipayopername;
        public string AlipayOperName
        {
            get { return _alipayopername; }
            set { _alipayopername = value; }
        }
        /// <summary>
        /// 收费日期(三代收费)
        /// </summary>
        private string _thirdchargedate;
        public string ThirdChargeDate
        {
            get { return _thirdchargedate; }
            set { _thirdchargedate = value; }
        }
        /// <summary>
        /// 收费时间(三代收费)
        /// </summary>
        private DateTime? _thirdchargedatetime;
        /// <summary>
        /// Nullable, so an unread time shows as null, as in the Wechat and Alipay groups.
        /// </summary>
        public DateTime? ThirdChargeDateTime
        {
            get { return _thirdchargedatetime; }
            set { _thirdchargedatetime = value; }
        }
        /// <summary>
        /// 应收费用(三代收费)
        /// </summary>
        private decimal _thirdaeceivable;
        public decimal ThirdAeceivable
        {
            get { return _thirdaeceivable; }
            set { _thirdaeceivable = value; }
        }
        /// <summary>
        /// 折扣(三代收费)
        /// </summary>
        private decimal _thirddiscount;
        public decimal ThirdDiscount
        {
            get { return _thirddiscount; }
            set { _thirddiscount = value; }
        }
        /// <summary>
        /// 积分折扣(三代收费)
        /// </summary>
        private decimal _thirdscorediscount;
        public decimal ThirdScoreDiscount
        {
            get { return _thirdscorediscount; }
            set { _thirdscorediscount = value; }
        }
        /// <summary>
        /// 亲情积分(三代收费)
        /// </summary>
        private decimal _thirdshoppingbilldiscount;
        public decimal ThirdShoppingBillDiscount
        {
            get { return _thirdshoppingbilldiscount; }
            set { _thirdshoppingbilldiscount = value; }
        }
        /// <summary>
        /// 实际收费(三代收费)
        /// </summary>
        private decimal _thirdAmount;
        /// <summary>
        /// Filled from the ThirdAmount column by a direct decimal unbox; it is not part of TTotal.
        /// </summary>
        public decimal ThirdAmount
        {
            get { return _thirdAmount; }
            set { _thirdAmount = value; }
        }
        /// <summary>
        ///  车道号(三代收费)
        /// </summary>
        private string _thirdworkstationno;
        public string ThirdWorkstationNo
        {
            get { return _thirdworkstationno; }
            set { _thirdworkstationno = value; }
        }
        /// <summary>
        ///  操作员(三代收费)
        /// </summary>
        private string _thirdopername;
        /// <summary>
        /// A string cast, so a null column leaves this null.
        /// </summary>
        public string ThirdOperName
        {
            get { return _thirdopername; }
            set { _thirdopername = value; }
        }

        /// <summary>
        /// 应缴款=柜台收费+自助机入口缴款-自助机出口溢缴款
        /// </summary>
        private decimal _tTotal;
        /// <summary>
        /// A stored value, not a computed property: it is set once by the DataRow constructor or by
        /// a caller, and stays 0 on an instance made with the parameterless constructor.
        /// </summary>
        public decimal TTotal
        {
            get { return _tTotal; }
            set { _tTotal = value; }
        }
    }
}
