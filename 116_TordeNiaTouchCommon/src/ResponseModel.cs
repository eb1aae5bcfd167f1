/*
 * Holds a bank-POS terminal reply as flat string properties with no parsing, defaults or checks.
 * Amounts, dates, times and codes stay as text, and each property the reply doesn't fill stays
 * null. Every reader must convert and validate what it uses.
 */
namespace TordeNia.Touch.Common
{
    /// <summary>
    /// One bank-POS terminal reply, field by field as SeriaHelper.GetResponse cuts it from the fixed-width text.
    /// </summary>
    public class ResponseModel
    {
        /// <summary>
        /// The return code is kept as text, so any test for success must compare strings and handle
        /// null.
        /// </summary>
        public string RETURNCODE { get; set; }
        public string TranType { get; set; }
        public string BANKNO { get; set; }
        public string CARDNO { get; set; }
        public string ORDERID { get; set; }
        /// <summary>
        /// MONEY, like DiscountAmount and the remaining-balance fields, is a string; a reader must
        /// parse it and handle null or non-numeric text.
        /// </summary>
        public string MONEY { get; set; }
        public string ERRORMSG { get; set; }
        public string BUSINESSNO { get; set; }
        public string TERMINAL { get; set; }
        public string BATCHNO { get; set; }
        /// <summary>
        /// Date and time fields are also unparsed text, so combining or comparing them is left to
        /// the reader.
        /// </summary>
        public string PAYDATE { get; set; }
        public string PAYTIME { get; set; }
        public string REFERENCE { get; set; }
        public string AUTHORIZE { get; set; }
        public string CLEARDATE { get; set; }
        public string LRC { get; set; }
        public string DiscountAmount { get; set; }
        public string TwoCode { get; set; }
        public string QRnum { get; set; }
        public string QRtime { get; set; }
        public string TranCode { get; set; }
        public string UseDate { get; set; }
        public string PathType { get; set; }
        public string CashRemainMoney { get; set; }
        public string IntegralRemainMoney { get; set; }
        public string MemCardTranDate { get; set; }
        public string MemTranOrderNum { get; set; }
        public string TemTranNum { get; set; }
        /// <summary>
        /// The union_ and rld_ fields are filled only if the reply sets them; otherwise they stay
        /// null.
        /// </summary>
        public string union_quire_id { get; set; }
        public string union_tranNo { get; set; }
        public string union_tranTime { get; set; }
        public string union_settle_time { get; set; }
        public string union_settle_ccode { get; set; }
        public string union_settle_amount { get; set; }
        public string rld_card_type { get; set; }
        public string rld_cardId { get; set; }
    }
}
