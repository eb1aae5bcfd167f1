/*
 * Holds one row of a charge summary as plain properties. The columns form a base group plus the
 * Self, Pay, AliPay, WxPay, BankCardPay, AfterPay and LCD groups, most of them with receivable,
 * discount and charge amounts. The DataRow constructor is the only code that reads a row. It picks
 * ChargeDate from the first non-empty of four date columns, then parses each amount with
 * Convert.ToDecimal. Most amounts fall back to 0 on any error. The AfterPay and LCD amounts are
 * guarded only against DBNull, so those columns must exist and hold DBNull or parsable numbers, or
 * construction throws. The other text fields, every DateTime field and Cash are set only by
 * callers.
 */
using System;
using System.Data;

namespace PELVOTO.Entity
{
    /// <summary>
    /// VW_TelneVia_Park_Day_Query object for view 'vw_TelneVia_Park_Day_Query'.
    /// </summary>
    public class VW_TelneVia_Park_Day_Query
    {
        #region Private members for properties

        private string _chargedate;
        /// <summary>
        /// No DateTime field in this class is filled by the DataRow constructor. This one stays
        /// null until a caller assigns it.
        /// </summary>
        private DateTime? _chargedatetime;
        private decimal _aeceivable;
        private decimal _discount;
        private decimal _scorediscount;
        private decimal _shoppingbilldiscount;
        /// <summary>
        /// The only nullable amount. The constructor's catch stores 0, so a row-built object never
        /// holds null here.
        /// </summary>
        private decimal? _charge;
        private decimal _freecharge;
        private decimal _amount;
        private decimal _DZPay;
        private string _workstationno;
        private string _opername;
        private string _selfchargedate;
        /// <summary>
        /// Unlike the Pay, AliPay, WxPay and BankCardPay date-times, this field is not nullable. An
        /// unset value reads as DateTime.MinValue rather than null.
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
        private string _paychargedate;
        private DateTime? _paychargedatetime;
        private decimal _payaeceivable;
        private decimal _paydiscount;
        private decimal _payscorediscount;
        private decimal _payshoppingbilldiscount;
        private decimal _paycharge;
        private string _payworkstationno;
        private string _payopername;
        private decimal _dayCharge;
        private decimal _nightCharge;
        private decimal _tTotal;
        /// <summary>
        /// No column is read into this field and no code here derives it from other amounts. It
        /// holds 0 until a caller assigns it.
        /// </summary>
        private decimal _cash;
        private string _aliPayChargeDate;
        private DateTime? _aliPayChargeDateTime;
        private decimal _aliPayAeceivable;
        private decimal _aliPayDiscount;
        private decimal _aliPayScoreDiscount;
        private decimal _aliPayShoppingBillDiscount;
        private decimal _aliPayCharge;
        private string _wxPayChargeDate;
        private DateTime? _wxPayChargeDateTime;
        private decimal _wxPayAeceivable;
        private decimal _wxPayDiscount;
        private decimal _wxPayScoreDiscount;
        private decimal _wxPayShoppingBillDiscount;
        private decimal _wxPayCharge;
        private string _bankCardPayChargeDate;
        private DateTime? _bankCardPayChargeDateTime;
        private decimal _bankCardPayAeceivable;
        private decimal _bankCardPayDiscount;
        private decimal _bankCardPayScoreDiscount;
        private decimal _bankCardPayShoppingBillDiscount;
        private decimal _bankCardPayCharge;
        /// <summary>
        /// Stored as text, not as a date, and not read from the row. The constructor fills only the
        /// AfterPay amounts.
        /// </summary>
        private string _afterPayChargeMonth;
        private decimal _afterPayAeceivable;
        private decimal _afterPayDiscount;
        private decimal _afterPayScoreDiscount;
        private decimal _afterPayShoppingBillDiscount;
        private decimal _afterPayCharge;

        #endregion

        /// <summary>
        /// Every decimal starts at 0, and every string and nullable field, including Charge, starts
        /// at null.
        /// </summary>
        public VW_TelneVia_Park_Day_Query()
        {
        }

        /// <summary>
        /// Columns are read by name. DataRow throws ArgumentException for a column its table lacks.
        /// The reads of the four date columns and of every AfterPay and LCD amount are outside any
        /// try, so the row's table must contain those columns. Any other amount column may be
        /// absent and reads as 0.
        /// </summary>
        public VW_TelneVia_Park_Day_Query(DataRow dr)
        {
            // ChargeDate takes the first non-empty of ChargeDate, SelfChargeDate, PayChargeDate
            // and AliPayChargeDate. A DBNull cell becomes empty text and falls through to the next
            // column. For example, if ChargeDate is DBNull and SelfChargeDate holds text, the Self
            // value is kept and the later two columns are still read but never used.
            ChargeDate=dr["ChargeDate"].ToString();
            if (string.IsNullOrEmpty(ChargeDate))
            {
                ChargeDate = dr["SelfChargeDate"].ToString();
            }
            if (string.IsNullOrEmpty(ChargeDate))
            {
                ChargeDate = dr["PayChargeDate"].ToString();
            }
            // If all four columns are empty, ChargeDate ends as empty text, not null. The WxPay
            // and BankCardPay date columns are not part of this fallback.
            if (string.IsNullOrEmpty(ChargeDate))
            {
                ChargeDate = dr["AliPayChargeDate"].ToString();
            }
            // Each amount follows the same pattern: Convert.ToDecimal on the cell's text, with any
            // exception mapped to 0. That covers a missing column (ArgumentException), DBNull
            // turned into empty text (FormatException) and too large a number (OverflowException).
            // So a 0 cannot be told apart from absent data. Text "12.50" becomes 12.50m, parsed
            // under the current culture.
            try
            {
                Aeceivable= Convert.ToDecimal(dr["Aeceivable"].ToString());
            }
            catch
            {
                Aeceivable = 0;
            }
            try
            {
                Discount = Convert.ToDecimal(dr["Discount"].ToString());
            }
            catch
            {
                Discount = 0;
            }
            try
            {
                ScoreDiscount = Convert.ToDecimal(dr["ScoreDiscount"].ToString());
            }
            catch
            {
                ScoreDiscount = 0;
            }
            try
            {
                ShoppingBillDiscount = Convert.ToDecimal(dr["ShoppingBillDiscount"].ToString());
            }
            catch
            {
                ShoppingBillDiscount = 0;
            }
            try
            {
                // Charge is decimal?, but this path always stores a value, 0 when the cell fails
                // to parse.
                Charge = Convert.ToDecimal(dr["Charge"].ToString());
            }
            catch
            {
                Charge = 0;
            }
            try
            {
                FreeCharge = Convert.ToDecimal(dr["FreeCharge"].ToString());
            }
            catch
            {
                FreeCharge = 0;
            }
            try
            {
                Amount = Convert.ToDecimal(dr["Amount"].ToString());
            }
            catch
            {
                Amount = 0;
            }
            try
            {
                DZPay = Convert.ToDecimal(dr["DZPay"].ToString());
            }
            catch
            {
                DZPay = 0;
            }

            try
            {
                // The Self group also has SelfAmount and SelfOvercharged columns, which the Pay,
                // AliPay, WxPay and BankCardPay groups do not have.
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
            try
            {
                SelfOvercharged = Convert.ToDecimal(dr["SelfOvercharged"].ToString());
            }
            catch
            {
                SelfOvercharged = 0;
            }
            try
            {
                // TTotal is read as its own column, not computed. Nothing in this class sums
                // amounts across groups.
                TTotal = Convert.ToDecimal(dr["TTotal"].ToString());
            }
            catch
            {
                TTotal = 0;
            }
            try
            {
                // The Pay group reads five columns: receivable, three discount kinds and charge.
                // It has no Amount column.
                PayAeceivable = Convert.ToDecimal(dr["PayAeceivable"].ToString());
            }
            catch
            {
                PayAeceivable = 0;
            }
            try
            {
                PayDiscount = Convert.ToDecimal(dr["PayDiscount"].ToString());
            }
            catch
            {
                PayDiscount = 0;
            }
            try
            {
                PayScoreDiscount = Convert.ToDecimal(dr["PayScoreDiscount"].ToString());
            }
            catch
            {
                PayScoreDiscount = 0;
            }
            try
            {
                PayShoppingBillDiscount = Convert.ToDecimal(dr["PayShoppingBillDiscount"].ToString());
            }
            catch
            {
                PayShoppingBillDiscount = 0;
            }
            try
            {
                PayCharge = Convert.ToDecimal(dr["PayCharge"].ToString());
            }
            catch
            {
                PayCharge = 0;
            }
            try
            {
                // The AliPay and WxPay groups read the same five columns as the Pay group. The
                // AliPay date column only feeds the ChargeDate fallback above, and the AliPay and
                // WxPay date properties stay null.
                AliPayAeceivable = Convert.ToDecimal(dr["AliPayAeceivable"].ToString());
            }
            catch
            {
                AliPayAeceivable = 0;
            }
            try
            {
                AliPayDiscount = Convert.ToDecimal(dr["AliPayDiscount"].ToString());
            }
            catch
            {
                AliPayDiscount = 0;
            }
            try
            {
                AliPayScoreDiscount = Convert.ToDecimal(dr["AliPayScoreDiscount"].ToString());
            }
            catch
            {
                AliPayScoreDiscount = 0;
            }
            try
            {
                AliPayShoppingBillDiscount = Convert.ToDecimal(dr["AliPayShoppingBillDiscount"].ToString());
            }
            catch
            {
                AliPayShoppingBillDiscount = 0;
            }
            try
            {
                AliPayCharge = Convert.ToDecimal(dr["AliPayCharge"].ToString());
            }
            catch
            {
                AliPayCharge = 0;
            }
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

            // From here the AfterPay and LCD amounts use a DBNull check instead of try/catch. A
            // DBNull cell leaves the property at 0. A missing column, or text that Convert cannot
            // parse, throws out of the constructor and no object is produced. Comparing with
            // System.DBNull.Value by reference works because DBNull has a single instance.
            if (dr["AfterPayAeceivable"]!= System.DBNull.Value)
            {
                AfterPayAeceivable = Convert.ToDecimal(dr["AfterPayAeceivable"].ToString());
            }
            if (dr["AfterPayDiscount"] != System.DBNull.Value)
            {
                AfterPayDiscount = Convert.ToDecimal(dr["AfterPayDiscount"].ToString());
            }
            if (dr["AfterPayScoreDiscount"] != System.DBNull.Value)
            {
                AfterPayScoreDiscount = Convert.ToDecimal(dr["AfterPayScoreDiscount"].ToString());
            }
            if (dr["AfterPayShoppingBillDiscount"] != System.DBNull.Value)
            {
                AfterPayShoppingBillDiscount = Convert.ToDecimal(dr["AfterPayShoppingBillDiscount"].ToString());
            }
            if (dr["AfterPayCharge"] != System.DBNull.Value)
            {
                AfterPayCharge = Convert.ToDecimal(dr["AfterPayCharge"].ToString());
            }
            // The LCD amounts are filled the same way as the AfterPay ones. Unlike AfterPay, the
            // LCD group also reads an Amount column.
            if (dr["LCDAeceivable"] != System.DBNull.Value)
            {
                LCDAeceivable = Convert.ToDecimal(dr["LCDAeceivable"].ToString());
            }
            if (dr["LCDDiscount"] != System.DBNull.Value)
            {
                LCDDiscount = Convert.ToDecimal(dr["LCDDiscount"].ToString());
            }
            if (dr["LCDScoreDiscount"] != System.DBNull.Value)
            {
                LCDScoreDiscount = Convert.ToDecimal(dr["LCDScoreDiscount"].ToString());
            }
            if (dr["LCDShoppingBillDiscount"] != System.DBNull.Value)
            {
                LCDShoppingBillDiscount = Convert.ToDecimal(dr["LCDShoppingBillDiscount"].ToString());
            }
            if (dr["LCDAmount"] != System.DBNull.Value)
            {
                LCDAmount = Convert.ToDecimal(dr["LCDAmount"].ToString());
            }
            if (dr["LCDCharge"] != System.DBNull.Value)
            {
                LCDCharge = Convert.ToDecimal(dr["LCDCharge"].ToString());
            }
            // The BankCardPay amounts go back to try/catch with a 0 fallback. They may be missing
            // from the row, while the AfterPay and LCD columns read before them may not.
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
            try
            {
                // DayCharge and NightCharge are read last and fall back to 0 like the other
                // guarded amounts. No code ties them to Charge or TTotal.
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
        }


        #region Public Properties

        /// <summary>
        /// ChargeDate
        /// </summary>
        public string ChargeDate
        {
            // Holds the text chosen by the constructor's fallback. Nothing here parses it into
            // ChargeDateTime.
            get { return _chargedate; }
            set { _chargedate = value; }
        }

        /// <summary>
        /// ChargeDateTime
        /// </summary>
        public DateTime? ChargeDateTime
        {
            get { return _chargedatetime; }
            set { _chargedatetime = value; }
        }

        /// <summary>
        /// Aeceivable
        /// </summary>
        public decimal Aeceivable
        {
            get { return _aeceivable; }
            set { _aeceivable = value; }
        }

        /// <summary>
        /// Discount
        /// </summary>
        public decimal Discount
        {
            get { return _discount; }
            set { _discount = value; }
        }

        /// <summary>
        /// ScoreDiscount
        /// </summary>
        public decimal ScoreDiscount
        {
            get { return _scorediscount; }
            set { _scorediscount = value; }
        }

        /// <summary>
        /// ShoppingBillDiscount
        /// </summary>
        public decimal ShoppingBillDiscount
        {
            get { return _shoppingbilldiscount; }
            set { _shoppingbilldiscount = value; }
        }

        /// <summary>
        /// Charge
        /// </summary>
        public decimal? Charge
        {
            // Returns null only on an object made with the parameterless constructor or after a
            // caller assigns null. A DataRow always leaves a number here.
            get { return _charge; }
            set { _charge = value; }
        }

        /// <summary>
        /// FreeCharge
        /// </summary>
        public decimal FreeCharge
        {
            get { return _freecharge; }
            set { _freecharge = value; }
        }

        /// <summary>
        /// Amount
        /// </summary>
        public decimal Amount
        {
            get { return _amount; }
            set { _amount = value; }
        }

        /// <summary>
        /// DZPay
        /// </summary>
        public decimal DZPay
        {
            get { return _DZPay; }
            set { _DZPay = value; }
        }

        /// <summary>
        /// 现金
        /// </summary>
        public decimal Cash
        {
            // Only a caller can set this value, since no column feeds it. Otherwise it reads 0.
            get { return _cash; }
            set { _cash = value; }
        }

        /// <summary>
        /// WorkstationNo
        /// </summary>
        public string WorkstationNo
        {
            get { return _workstationno; }
            set { _workstationno = value; }
        }

        /// <summary>
        /// OperName
        /// </summary>
        public string OperName
        {
            get { return _opername; }
            set { _opername = value; }
        }

        /// <summary>
        /// SelfChargeDate
        /// </summary>
        public string SelfChargeDate
        {
            get { return _selfchargedate; }
            set { _selfchargedate = value; }
        }

        /// <summary>
        /// SelfChargeDateTime
        /// </summary>
        public DateTime SelfChargeDateTime
        {
            // Returns DateTime.MinValue until set, because its backing field is not nullable.
            get { return _selfchargedatetime; }
            set { _selfchargedatetime = value; }
        }

        /// <summary>
        /// SelfAeceivable
        /// </summary>
        public decimal SelfAeceivable
        {
            get { return _selfaeceivable; }
            set { _selfaeceivable = value; }
        }

        /// <summary>
        /// SelfDiscount
        /// </summary>
        public decimal SelfDiscount
        {
            get { return _selfdiscount; }
            set { _selfdiscount = value; }
        }

        /// <summary>
        /// SelfScoreDiscount
        /// </summary>
        public decimal SelfScoreDiscount
        {
            get { return _selfscorediscount; }
            set { _selfscorediscount = value; }
        }

        /// <summary>
        /// SelfShoppingBillDiscount
        /// </summary>
        public decimal SelfShoppingBillDiscount
        {
            get { return _selfshoppingbilldiscount; }
            set { _selfshoppingbilldiscount = value; }
        }

        /// <summary>
        /// SelfCharge
        /// </summary>
        public decimal SelfCharge
        {
            get { return _selfcharge; }
            set { _selfcharge = value; }
        }

        /// <summary>
        /// SelfAmount
        /// </summary>
        public decimal SelfAmount
        {
            get { return _selfamount; }
            set { _selfamount = value; }
        }

        /// <summary>
        /// SelfOvercharged
        /// </summary>
        public decimal SelfOvercharged
        {
            get { return _selfovercharged; }
            set { _selfovercharged = value; }
        }

        /// <summary>
        /// SelfWorkstationNo
        /// </summary>
        public string SelfWorkstationNo
        {
            get { return _selfworkstationno; }
            set { _selfworkstationno = value; }
        }

        /// <summary>
        /// SelfOperName
        /// </summary>
        public string SelfOperName
        {
            get { return _selfopername; }
            set { _selfopername = value; }
        }

        /// <summary>
        /// PayChargeDate
        /// </summary>
        public string PayChargeDate
        {
            get { return _paychargedate; }
            set { _paychargedate = value; }
        }

        /// <summary>
        /// PayChargeDateTime
        /// </summary>
        public DateTime? PayChargeDateTime
        {
            get { return _paychargedatetime; }
            set { _paychargedatetime = value; }
        }

        /// <summary>
        /// PayAeceivable
        /// </summary>
        public decimal PayAeceivable
        {
            get { return _payaeceivable; }
            set { _payaeceivable = value; }
        }

        /// <summary>
        /// PayDiscount
        /// </summary>
        public decimal PayDiscount
        {
            get { return _paydiscount; }
            set { _paydiscount = value; }
        }

        /// <summary>
        /// PayScoreDiscount
        /// </summary>
        public decimal PayScoreDiscount
        {
            get { return _payscorediscount; }
            set { _payscorediscount = value; }
        }

        /// <summary>
        /// PayShoppingBillDiscount
        /// </summary>
        public decimal PayShoppingBillDiscount
        {
            get { return _payshoppingbilldiscount; }
            set { _payshoppingbilldiscount = value; }
        }

        /// <summary>
        /// PayCharge
        /// </summary>
        public decimal PayCharge
        {
            get { return _paycharge; }
            set { _paycharge = value; }
        }

        /// <summary>
        /// PayWorkstationNo
        /// </summary>
        public string PayWorkstationNo
        {
            get { return _payworkstationno; }
            set { _payworkstationno = value; }
        }

        /// <summary>
        /// PayOperName
        /// </summary>
        public string PayOperName
        {
            get { return _payopername; }
            set { _payopername = value; }
        }

        /// <summary>
        /// Separate from ChargeDate. The constructor may copy the AliPay date column's text into
        /// ChargeDate, but this property still stays null.
        /// </summary>
        public string AliPayChargeDate
        {
            get { return _aliPayChargeDate; }
            set { _aliPayChargeDate = value; }
        }

        public DateTime? AliPayChargeDateTime
        {
            get { return _aliPayChargeDateTime; }
            set { _aliPayChargeDateTime = value; }
        }

        public decimal AliPayAeceivable
        {
            get { return _aliPayAeceivable; }
            set { _aliPayAeceivable = value; }
        }

        public decimal AliPayDiscount
        {
            get { return _aliPayDiscount; }
            set { _aliPayDiscount = value; }
        }

        public decimal AliPayScoreDiscount
        {
            get { return _aliPayScoreDiscount; }
            set { _aliPayScoreDiscount = value; }
        }

        public decimal AliPayShoppingBillDiscount
        {
            get { return _aliPayShoppingBillDiscount; }
            set { _aliPayShoppingBillDiscount = value; }
        }

        public decimal AliPayCharge
        {
            get { return _aliPayCharge; }
            set { _aliPayCharge = value; }
        }

        public string WxPayChargeDate
        {
            get { return _wxPayChargeDate; }
            set { _wxPayChargeDate = value; }
        }

        public DateTime? WxPayChargeDateTime
        {
            get { return _wxPayChargeDateTime; }
            set { _wxPayChargeDateTime = value; }
        }

        public decimal WxPayAeceivable
        {
            get { return _wxPayAeceivable; }
            set { _wxPayAeceivable = value; }
        }

        public decimal WxPayDiscount
        {
            get { return _wxPayDiscount; }
            set { _wxPayDiscount = value; }
        }

        public decimal WxPayScoreDiscount
        {
            get { return _wxPayScoreDiscount; }
            set { _wxPayScoreDiscount = value; }
        }

        public decimal WxPayShoppingBillDiscount
        {
            get { return _wxPayShoppingBillDiscount; }
            set { _wxPayShoppingBillDiscount = value; }
        }

        public decimal WxPayCharge
        {
            get { return _wxPayCharge; }
            set { _wxPayCharge = value; }
        }

        public string BankCardPayChargeDate
        {
            get { return _bankCardPayChargeDate; }
            set { _bankCardPayChargeDate = value; }
        }

        public DateTime? BankCardPayChargeDateTime
        {
            get { return _bankCardPayChargeDateTime; }
            set { _bankCardPayChargeDateTime = value; }
        }

        public decimal BankCardPayAeceivable
        {
            get { return _bankCardPayAeceivable; }
            set { _bankCardPayAeceivable = value; }
        }

        public decimal BankCardPayDiscount
        {
            get { return _bankCardPayDiscount; }
            set { _bankCardPayDiscount = value; }
        }

        public decimal BankCardPayScoreDiscount
        {
            get { return _bankCardPayScoreDiscount; }
            set { _bankCardPayScoreDiscount = value; }
        }

        public decimal BankCardPayShoppingBillDiscount
        {
            get { return _bankCardPayShoppingBillDiscount; }
            set { _bankCardPayShoppingBillDiscount = value; }
        }

        public decimal BankCardPayCharge
        {
            get { return _bankCardPayCharge; }
            set { _bankCardPayCharge = value; }
        }

        /// <summary>
        /// Only a caller can set this value. It is read neither from the row nor from any AfterPay
        /// amount.
        /// </summary>
        public string AfterPayChargeMonth
        {
            get { return _afterPayChargeMonth; }
            set { _afterPayChargeMonth = value; }
        }

        public decimal AfterPayAeceivable
        {
            get { return _afterPayAeceivable; }
            set { _afterPayAeceivable = value; }
        }

        public decimal AfterPayDiscount
        {
            get { return _afterPayDiscount; }
            set { _afterPayDiscount = value; }
        }

        public decimal AfterPayScoreDiscount
        {
            get { return _afterPayScoreDiscount; }
            set { _afterPayScoreDiscount = value; }
        }

        public decimal AfterPayShoppingBillDiscount
        {
            get { return _afterPayShoppingBillDiscount; }
            set { _afterPayShoppingBillDiscount = value; }
        }

        public decimal AfterPayCharge
        {
            get { return _afterPayCharge; }
            set { _afterPayCharge = value; }
        }

        /// <summary>
        /// 白天
        /// </summary>
        public decimal DayCharge
        {
            get { return _dayCharge; }
            set { _dayCharge = value; }
        }

        /// <summary>
        /// 夜场
        /// </summary>
        public decimal NightCharge
        {
            get { return _nightCharge; }
            set { _nightCharge = value; }
        }

        /// <summary>
        /// Returns the TTotal column exactly as read, or 0 if that cell failed to parse. It is not
        /// derived from DayCharge, NightCharge or any group.
        /// </summary>
        public decimal TTotal
        {
            get { return _tTotal; }
            set { _tTotal = value; }
        }

        /// <summary>
        /// The LCD amounts are auto-properties without the private fields the other properties use.
        /// Each stays 0 when its cell is DBNull.
        /// </summary>
        public decimal LCDAeceivable { get; set; }

        public decimal LCDDiscount { get; set; }

        public decimal LCDScoreDiscount { get; set; }

        public decimal LCDShoppingBillDiscount { get; set; }

        public decimal LCDAmount { get; set; }

        public decimal LCDCharge { get; set; }

        #endregion
    }
}
