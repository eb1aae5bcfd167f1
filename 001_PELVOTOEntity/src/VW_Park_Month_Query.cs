/*
 * Holds one row of a monthly charge report, with amounts split by channel: base totals,
 * self-service, Alipay, WeChat Pay, after-payment, bank card and back-office click. It also holds
 * day and night charges and an overall total. The DataRow constructor copies columns into
 * properties under three different rules. The eight base columns must exist and hold a number, or
 * construction throws. Most channel columns fall back to 0 on any failure. The AfterPay and LCD
 * columns must exist but skip nulls. The parameterless constructor leaves everything at defaults
 * for callers that fill the properties themselves.
 */
using System;
using System.Data;
namespace PELVOTO.Entity
{
	//VW_Park_Month_Query:实体类(属性说明自动提取数据库字段的描述信息)
	public class VW_Park_Month_Query
	{
		/// <summary>
		/// Every property stays at its type default. Strings are null, ChargeDateTime and Charge
		/// are null, numbers are 0 and SelfChargeDateTime is DateTime.MinValue.
		/// </summary>
		public VW_Park_Month_Query()
		{ 
		
		}

		/// <summary>
		/// Reads columns by name and converts each cell through ToString followed by Convert, which
		/// parses under the current culture. For example, a decimal cell 12.50 becomes the text
		/// "12.50" and then 12.50m where the decimal separator is a dot. Properties without a
		/// matching column read here are left at their defaults. These are the date, workstation
		/// and operator properties, every channel's ChargeMonth string, and Cash.
		/// </summary>
		public VW_Park_Month_Query(DataRow dr)
		{
            // This and the next seven lines have no guard. A missing column makes the DataRow
            // indexer throw ArgumentException, and a DBNull or non-numeric cell makes Convert
            // throw FormatException, so the whole construction fails. ChargeMonth must hold
            // integer text: a cell holding 3.0 gives "3.0", which Convert.ToInt32 rejects.
            ChargeMonth = Convert.ToInt32(dr["ChargeMonth"].ToString());
            Aeceivable = Convert.ToDecimal(dr["Aeceivable"].ToString());
            Discount = Convert.ToDecimal(dr["Discount"].ToString());
            ScoreDiscount = Convert.ToDecimal(dr["ScoreDiscount"].ToString());
            ShoppingBillDiscount = Convert.ToDecimal(dr["ShoppingBillDiscount"].ToString());
            // Charge is nullable, but this line always assigns it, so after this constructor it is
            // never null. Only the parameterless path leaves it null.
            Charge = Convert.ToDecimal(dr["Charge"].ToString());
            FreeCharge = Convert.ToDecimal(dr["FreeCharge"].ToString());
            Amount = Convert.ToDecimal(dr["Amount"].ToString());

            // Guarded pattern, repeated for most channel columns. A missing column, a DBNull cell
            // or unparseable text all end in 0. A query without these columns still loads, but a
            // missing column then looks the same as a real zero.
            try
            {
                SelfAeceivable = Convert.ToDecimal(dr["SelfAeceivable"].ToString());
            }
            catch
            {
                SelfAeceivable = 0;
            }

            try
            {
                SelfDiscount = Convert.ToDecimal(dr["SelfDiscount"].ToString());
            }
            catch
            {
                SelfDiscount = 0;
            }

            try
            {
                SelfScoreDiscount = Convert.ToDecimal(dr["SelfScoreDiscount"].ToString());
            }
            catch
            {
                SelfScoreDiscount = 0;
            }

            try
            {
                SelfShoppingBillDiscount = Convert.ToDecimal(dr["SelfShoppingBillDiscount"].ToString());
            }
            catch
            {
                SelfShoppingBillDiscount = 0;
            }

            try
            {
                SelfCharge = Convert.ToDecimal(dr["SelfCharge"].ToString());
            }
            catch
            {
                SelfCharge = 0;
            }

            try
            {
                SelfAmount = Convert.ToDecimal(dr["SelfAmount"].ToString());
            }
            catch
            {
                SelfAmount = 0;
            }
            // Read under the same guard as the other self-service columns; the value is not
            // derived from SelfAmount or SelfCharge.
            try
            {
                SelfOvercharged = Convert.ToDecimal(dr["SelfOvercharged"].ToString());
            }
            catch
            {
                SelfOvercharged = 0;
            }
            // The overall total is taken straight from its column. This class does not add up the
            // channel amounts to produce or check it.
            try
            {
                TTotal = Convert.ToDecimal(dr["TTotal"].ToString());
            }
            catch
            {
                TTotal = 0;
            }
            // Alipay group of five columns, each under the same catch-all fallback to 0.
            try
            {
                AlipayAeceivable = Convert.ToDecimal(dr["AlipayAeceivable"].ToString());
            }
            catch
            {
                AlipayAeceivable = 0;
            }
            try
            {
                AlipayDiscount = Convert.ToDecimal(dr["AlipayDiscount"].ToString());
            }
            catch
            {
                AlipayDiscount = 0;
            }
            try
            {
                AlipayScoreDiscount = Convert.ToDecimal(dr["AlipayScoreDiscount"].ToString());
            }
            catch
            {
                AlipayScoreDiscount = 0;
            }
            try
            {
                AlipayShoppingBillDiscount = Convert.ToDecimal(dr["AlipayShoppingBillDiscount"].ToString());
            }
            catch
            {
                AlipayShoppingBillDiscount = 0;
            }

            try
            {
                AlipayCharge = Convert.ToDecimal(dr["AlipayCharge"].ToString());
            }
            catch
            {
                AlipayCharge = 0;
            }
            // WeChat Pay group of five columns, with the same fallback to 0 as the Alipay group.
            try
            {
                WxPayAeceivable = Convert.ToDecimal(dr["WxPayAeceivable"].ToString());
            }
            catch
            {
                WxPayAeceivable = 0;
            }
            try
            {
                WxPayDiscount = Convert.ToDecimal(dr["WxPayDiscount"].ToString());
            }
            catch
            {
                WxPayDiscount = 0;
            }
            try
            {
                WxPayScoreDiscount = Convert.ToDecimal(dr["WxPayScoreDiscount"].ToString());
            }
            catch
            {
                WxPayScoreDiscount = 0;
            }
            try
            {
                WxPayShoppingBillDiscount = Convert.ToDecimal(dr["WxPayShoppingBillDiscount"].ToString());
            }
            catch
            {
                WxPayShoppingBillDiscount = 0;
            }

            try
            {
                WxPayCharge = Convert.ToDecimal(dr["WxPayCharge"].ToString());
            }
            catch
            {
                WxPayCharge = 0;
            }
            // A different rule from the guarded blocks: only DBNull is skipped. The column must
            // exist, or the indexer throws ArgumentException, and non-null text that does not
            // parse throws FormatException. A skipped value stays 0 from the field default, which
            // matches the fallback used elsewhere.
            if (dr["AfterPayAeceivable"] != DBNull.Value)
            {
                AfterPayAeceivable = Convert.ToDecimal(dr["AfterPayAeceivable"].ToString());
            }
            if (dr["AfterPayDiscount"] != DBNull.Value)
            {
                AfterPayDiscount = Convert.ToDecimal(dr["AfterPayDiscount"].ToString());
            }
            if (dr["AfterPayScoreDiscount"] != DBNull.Value)
            {
                AfterPayScoreDiscount = Convert.ToDecimal(dr["AfterPayScoreDiscount"].ToString());
            }
            if (dr["AfterPayShoppingBillDiscount"] != DBNull.Value)
            {
                AfterPayShoppingBillDiscount = Convert.ToDecimal(dr["AfterPayShoppingBillDiscount"].ToString());
            }

            if (dr["AfterPayCharge"] != DBNull.Value)
            {
                AfterPayCharge = Convert.ToDecimal(dr["AfterPayCharge"].ToString());
            }
            

            // The bank card group returns to the catch-all pattern, so missing bank card columns
            // yield 0 instead of throwing.
            try
            {
                BankCardPayAeceivable = Convert.ToDecimal(dr["BankCardPayAeceivable"].ToString());
            }
            catch
            {
                BankCardPayAeceivable = 0;
            }
            try
            {
                BankCardPayDiscount = Convert.ToDecimal(dr["BankCardPayDiscount"].ToString());
            }
            catch
            {
                BankCardPayDiscount = 0;
            }
            try
            {
                BankCardPayScoreDiscount = Convert.ToDecimal(dr["BankCardPayScoreDiscount"].ToString());
            }
            catch
            {
                BankCardPayScoreDiscount = 0;
            }
            try
            {
                BankCardPayShoppingBillDiscount = Convert.ToDecimal(dr["BankCardPayShoppingBillDiscount"].ToString());
            }
            catch
            {
                BankCardPayShoppingBillDiscount = 0;
            }

            try
            {
                BankCardPayCharge = Convert.ToDecimal(dr["BankCardPayCharge"].ToString());
            }
            catch
            {
                BankCardPayCharge = 0;
            }

            // Day and night charges are read independently under the guard. Nothing enforces that
            // they add up to Amount or to any channel total.
            try
            {
                DayCharge = Convert.ToDecimal(dr["DayCharge"].ToString());
            }
            catch
            {
                DayCharge = 0;
            }
            try
            {
                NightCharge = Convert.ToDecimal(dr["NightCharge"].ToString());
            }
            catch
            {
                NightCharge = 0;
            }

            // The LCD group uses the DBNull check like AfterPay, so these six columns must be
            // present in the row even when their values are null.
            if (dr["LCDAeceivable"] != DBNull.Value)
            {
                LCDAeceivable = Convert.ToDecimal(dr["LCDAeceivable"].ToString());
            }
            if (dr["LCDDiscount"] != DBNull.Value)
            {
                LCDDiscount = Convert.ToDecimal(dr["LCDDiscount"].ToString());
            }
            if (dr["LCDScoreDiscount"] != DBNull.Value)
            {
                LCDScoreDiscount = Convert.ToDecimal(dr["LCDScoreDiscount"].ToString());
            }
            if (dr["LCDShoppingBillDiscount"] != DBNull.Value)
            {
                LCDShoppingBillDiscount = Convert.ToDecimal(dr["LCDShoppingBillDiscount"].ToString());
            }
            // LCDAmount and LCDCharge come from two separate columns into two separate fields;
            // neither is derived from the other.
            if (dr["LCDAmount"] != DBNull.Value)
            {
                LCDAmount = Convert.ToDecimal(dr["LCDAmount"].ToString());
            }

            if (dr["LCDCharge"] != DBNull.Value)
            {
                LCDCharge = Convert.ToDecimal(dr["LCDCharge"].ToString());
            }

            
        }

		#region Model

        /// <summary>
        /// Filled only by callers that assign ChargeDate; the DataRow constructor never reads it.
        /// </summary>
        private string _chargedate;
        /// <summary>
        /// Nullable, so it stays null until a caller assigns it.
        /// </summary>
        private DateTime? _chargedatetime;
        private decimal _aeceivable;
        private decimal _discount;
        private decimal _scorediscount;
        private decimal _shoppingbilldiscount;
        /// <summary>
        /// The only nullable amount among the base fields. It is null only when the parameterless
        /// constructor was used and nothing assigned Charge.
        /// </summary>
        private decimal? _charge;
        private decimal _freecharge;
        private decimal _amount;
        private string _workstationno;
        private string _opername;
        private int _chargeMonth;

        private string _selfchargedate;
        /// <summary>
        /// Not nullable, so an unassigned value reads as DateTime.MinValue, not null.
        /// </summary>
        private DateTime _selfchargedatetime;
        private decimal _selfaeceivable;
        private decimal _selfdiscount;
        private decimal _selfscorediscount;
        private decimal _selfshoppingbilldiscount;
        private decimal _selfcharge;
        private decimal _selfamount;
        private decimal _selfovercharged;
        private string _selfworkstationno;
        private string _selfopername;
        private decimal _dayCharge;
        private decimal _nightCharge;


        /// <summary>
        /// The string ChargeMonth fields of every channel are never set by the DataRow constructor.
        /// They are separate from the int _chargeMonth, which is parsed from the row.
        /// </summary>
        private string _alipayChargeMonth;
        private decimal _alipayaeceivable;
        private decimal _alipayDiscount;
        private decimal _alipayScoreDiscount;
        private decimal _alipayShoppingBillDiscount;
        private decimal _alipayCharge;

        private string _wxPayChargeMonth;
        private decimal _wxPayAeceivable;
        private decimal _wxPayDiscount;
        private decimal _wxPayScoreDiscount;
        private decimal _wxPayShoppingBillDiscount;
        private decimal _wxPayCharge;


        private string _afterPayChargeMonth;
        private decimal _afterPayAeceivable;
        private decimal _afterPayDiscount;
        private decimal _afterPayScoreDiscount;
        private decimal _afterPayShoppingBillDiscount;
        private decimal _afterPayCharge;


        private string _bankCardPayChargeMonth;
        private decimal _bankCardPayAeceivable;
        private decimal _bankCardPayDiscount;
        private decimal _bankCardPayScoreDiscount;
        private decimal _bankCardPayShoppingBillDiscount;
        private decimal _bankCardPayCharge;

        private string _lcdChargeMonth;
        private decimal _lcdAeceivable;
        private decimal _lcDDiscount;
        private decimal _lcDScoreDiscount;
        private decimal _lcDShoppingBillDiscount;
        private decimal _lcdAmount;
        private decimal _lcdCharge;

        /// <summary>
        /// Receives the TTotal column as is; no summing happens in this class.
        /// </summary>
        private decimal _tTotal;
        
        /// <summary>
        /// 缴费时间
        /// </summary>
        public string ChargeDate
        {
            set { _chargedate = value; }
            get { return _chargedate; }
        }
        /// <summary>
        /// 缴费时间
        /// </summary>
        public DateTime? ChargeDateTime
        {
            set { _chargedatetime = value; }
            get { return _chargedatetime; }
        }

        /// <summary>
        /// 缴费时间
        /// </summary>
        public int ChargeMonth
        {
            set { _chargeMonth = value; }
            get { return _chargeMonth; }
        }
        /// <summary>
        /// 应收金额
        /// </summary>
        public decimal Aeceivable
        {
            set { _aeceivable = value; }
            get { return _aeceivable; }
        }
        /// <summary>
        /// 折扣
        /// </summary>
        public decimal Discount
        {
            set { _discount = value; }
            get { return _discount; }
        }
        /// <summary>
        /// 积分抵扣
        /// </summary>
        public decimal ScoreDiscount
        {
            set { _scorediscount = value; }
            get { return _scorediscount; }
        }
        /// <summary>
        /// 小票抵扣
        /// </summary>
        public decimal ShoppingBillDiscount
        {
            set { _shoppingbilldiscount = value; }
            get { return _shoppingbilldiscount; }
        }
        /// <summary>
        /// 补交金
        /// </summary>
        public decimal? Charge
        {
            // Consumers must handle null here when the object was built with the parameterless
            // constructor and Charge was never assigned.
            set { _charge = value; }
            get { return _charge; }
        }
        /// <summary>
        /// 减免
        /// </summary>
        public decimal FreeCharge
        {
            set { _freecharge = value; }
            get { return _freecharge; }
        }
        /// <summary>
        /// 实收金额
        /// </summary>
        public decimal Amount
        {
            set { _amount = value; }
            get { return _amount; }
        }
        /// <summary>
        /// 工作站
        /// </summary>
        public string WorkstationNo
        {
            set { _workstationno = value; }
            get { return _workstationno; }
        }
        /// <summary>
        /// 操作员
        /// </summary>
        public string OperName
        {
            set { _opername = value; }
            get { return _opername; }
        }


        #region 自助
        /// <summary>
        /// 缴费时间
        /// </summary>
        public string SelfChargeDate
        {
            set { _selfchargedate = value; }
            get { return _selfchargedate; }
        }
        /// <summary>
        /// 缴费时间
        /// </summary>
        public DateTime SelfChargeDateTime
        {
            set { _selfchargedatetime = value; }
            get { return _selfchargedatetime; }
        }
        /// <summary>
        /// 应收金额
        /// </summary>
        public decimal SelfAeceivable
        {
            set { _selfaeceivable = value; }
            get { return _selfaeceivable; }
        }
        /// <summary>
        /// 折扣
        /// </summary>
        public decimal SelfDiscount
        {
            set { _selfdiscount = value; }
            get { return _selfdiscount; }
        }
        /// <summary>
        /// 积分抵扣
        /// </summary>
        public decimal SelfScoreDiscount
        {
            set { _selfscorediscount = value; }
            get { return _selfscorediscount; }
        }
        /// <summary>
        /// 小票抵扣
        /// </summary>
        public decimal SelfShoppingBillDiscount
        {
            set { _selfshoppingbilldiscount = value; }
            get { return _selfshoppingbilldiscount; }
        }
        /// <summary>
        /// 补交金
        /// </summary>
        public decimal SelfCharge
        {
            set { _selfcharge = value; }
            get { return _selfcharge; }
        }

        /// <summary>
        /// 实收金额
        /// </summary>
        public decimal SelfAmount
        {
            set { _selfamount = value; }
            get { return _selfamount; }
        }

        /// <summary>
        /// 超时补交金额
        /// </summary>
        public decimal SelfOvercharged
        {
            set { _selfovercharged = value; }
            get { return _selfovercharged; }
        }

        /// <summary>
        /// 工作站
        /// </summary>
        public string SelfWorkstationNo
        {
            set { _selfworkstationno = value; }
            get { return _selfworkstationno; }
        }
        /// <summary>
        /// 操作员
        /// </summary>
        public string SelfOperName
        {
            set { _selfopername = value; }
            get { return _selfopername; }
        }



        #endregion 自助



        #region 收费员信息
        /// <summary>
        /// 白天收费
        /// </summary>
        public decimal DayCharge
        {
            set { _dayCharge = value; }
            get { return _dayCharge; }
        }
        /// <summary>
        /// 晚上收费
        /// </summary>
        public decimal NightCharge
        {
            set { _nightCharge = value; }
            get { return _nightCharge; }
        }
        #endregion

        #region 支付宝收费金额

        /// <summary>
        /// 缴费时间
        /// </summary>
        public string AlipayChargeMonth
        {
            set { _alipayChargeMonth = value; }
            get { return _alipayChargeMonth; }
        }
        /// <summary>
        /// 应收金额
        /// </summary>
        public decimal AlipayAeceivable
        {
            set { _alipayaeceivable = value; }
            get { return _alipayaeceivable; }
        }

        /// <summary>
        /// 折扣
        /// </summary>
        public decimal AlipayDiscount
        {
            set { _alipayDiscount = value; }
            get { return _alipayDiscount; }
        }
        /// <summary>
        /// 积分抵扣
        /// </summary>
        public decimal AlipayScoreDiscount
        {
            set { _alipayScoreDiscount = value; }
            get { return _alipayScoreDiscount; }
        }
        /// <summary>
        /// 小票抵扣
        /// </summary>
        public decimal AlipayShoppingBillDiscount
        {
            set { _alipayShoppingBillDiscount = value; }
            get { return _alipayShoppingBillDiscount; }
        }
        /// <summary>
        /// 实收金额
        /// </summary>
        public decimal AlipayCharge
        {
            set { _alipayCharge = value; }
            get { return _alipayCharge; }
        }

        #endregion 支付宝收费金额

        #region 微信收费金额

        /// <summary>
        /// 缴费时间
        /// </summary>
        public string WxPayChargeMonth
        {
            set { _wxPayChargeMonth = value; }
            get { return _wxPayChargeMonth; }
        }
        /// <summary>
        /// 应收金额
        /// </summary>
        public decimal WxPayAeceivable
        {
            set { _wxPayAeceivable = value; }
            get { return _wxPayAeceivable; }
        }

        /// <summary>
        /// 折扣
        /// </summary>
        public decimal WxPayDiscount
        {
            set { _wxPayDiscount = value; }
            get { return _wxPayDiscount; }
        }
        /// <summary>
        /// 积分抵扣
        /// </summary>
        public decimal WxPayScoreDiscount
        {
            set { _wxPayScoreDiscount = value; }
            get { return _wxPayScoreDiscount; }
        }
        /// <summary>
        /// 小票抵扣
        /// </summary>
        public decimal WxPayShoppingBillDiscount
        {
            set { _wxPayShoppingBillDiscount = value; }
            get { return _wxPayShoppingBillDiscount; }
        }
        /// <summary>
        /// 实收金额
        /// </summary>
        public decimal WxPayCharge
        {
            set { _wxPayCharge = value; }
            get { return _wxPayCharge; }
        }

        #endregion 微信收费金额

        #region 补缴交易

        /// <summary>
        /// After-payment amounts read as 0 when their column held DBNull, because the constructor
        /// then skips the assignment.
        /// </summary>
        public string AfterPayChargeMonth
        {
            set { _afterPayChargeMonth = value; }
            get { return _afterPayChargeMonth; }
        }
        public decimal AfterPayAeceivable
        {
            set { _afterPayAeceivable = value; }
            get { return _afterPayAeceivable; }
        }
        public decimal AfterPayDiscount
        {
            set { _afterPayDiscount = value; }
            get { return _afterPayDiscount; }
        }

        public decimal AfterPayScoreDiscount
        {
            set { _afterPayScoreDiscount = value; }
            get { return _afterPayScoreDiscount; }
        }

        public decimal AfterPayShoppingBillDiscount
        {
            set { _afterPayShoppingBillDiscount = value; }
            get { return _afterPayShoppingBillDiscount; }
        }

        public decimal AfterPayCharge
        {
            set { _afterPayCharge = value; }
            get { return _afterPayCharge; }
        }

        #endregion 补缴交易

        #region 银行卡收费金额

        /// <summary>
        /// 缴费时间
        /// </summary>
        public string BankCardPayChargeMonth
        {
            set { _bankCardPayChargeMonth = value; }
            get { return _bankCardPayChargeMonth; }
        }
        /// <summary>
        /// 应收金额
        /// </summary>
        public decimal BankCardPayAeceivable
        {
            set { _bankCardPayAeceivable = value; }
            get { return _bankCardPayAeceivable; }
        }

        /// <summary>
        /// 折扣
        /// </summary>
        public decimal BankCardPayDiscount
        {
            set { _bankCardPayDiscount = value; }
            get { return _bankCardPayDiscount; }
        }
        /// <summary>
        /// 积分抵扣
        /// </summary>
        public decimal BankCardPayScoreDiscount
        {
            set { _bankCardPayScoreDiscount = value; }
            get { return _bankCardPayScoreDiscount; }
        }
        /// <summary>
        /// 小票抵扣
        /// </summary>
        public decimal BankCardPayShoppingBillDiscount
        {
            set { _bankCardPayShoppingBillDiscount = value; }
            get { return _bankCardPayShoppingBillDiscount; }
        }
        /// <summary>
        /// 实收金额
        /// </summary>
        public decimal BankCardPayCharge
        {
            set { _bankCardPayCharge = value; }
            get { return _bankCardPayCharge; }
        }

        #endregion 银行卡收费金额

        #region 后台点击收费金额

        /// <summary>
        /// 缴费时间
        /// </summary>
        public string LCDChargeMonth
        {
            set { _lcdChargeMonth = value; }
            get { return _lcdChargeMonth; }
        }
        /// <summary>
        /// 应收金额
        /// </summary>
        public decimal LCDAeceivable
        {
            set { _lcdAeceivable = value; }
            get { return _lcdAeceivable; }
        }

        /// <summary>
        /// 折扣
        /// </summary>
        public decimal LCDDiscount
        {
            set { _lcDDiscount = value; }
            get { return _lcDDiscount; }
        }
        /// <summary>
        /// 积分抵扣
        /// </summary>
        public decimal LCDScoreDiscount
        {
            set { _lcDScoreDiscount = value; }
            get { return _lcDScoreDiscount; }
        }
        /// <summary>
        /// 小票抵扣
        /// </summary>
        public decimal LCDShoppingBillDiscount
        {
            set { _lcDShoppingBillDiscount = value; }
            get { return _lcDShoppingBillDiscount; }
        }
        /// <summary>
        /// 实收金额
        /// </summary>
        public decimal LCDAmount
        {
            // Backed by its own field, separate from LCDCharge, and filled from the LCDAmount
            // column.
            set { _lcdAmount = value; }
            get { return _lcdAmount; }
        }

        /// <summary>
        /// 实收金额
        /// </summary>
        public decimal LCDCharge
        {
            // Backed by _lcdCharge and filled from the LCDCharge column, independently of
            // LCDAmount.
            set { _lcdCharge = value; }
            get { return _lcdCharge; }
        }
        #endregion 后台点击收费金额

        /// <summary>
        /// 总合计
        /// </summary>
        public decimal TTotal
        {
            set { _tTotal = value; }
            get { return _tTotal; }
        }

        /// <summary>
        /// Declared apart from the other fields and never read from the row, so Cash stays 0 until
        /// a caller sets it.
        /// </summary>
        private decimal _cash;
        /// <summary>
        /// 现金
        /// </summary>
        public decimal Cash
        {
            get { return _cash; }
            set { _cash = value; }
        }
        #endregion Model

	}
}
