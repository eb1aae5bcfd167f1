/*
 * Holds three string values of a trade record as plain auto-properties without validation, so any
 * value, null included, is stored and returned unchanged.
 */
namespace tordenia.AlipayServices.AlipayF2FPay
{
    public class TradeInfo
    {
        /// <summary>
        /// out_trade_no|
        /// </summary>
        public string OTN
        {
            get;
            set;
        }
        /// <summary>
        /// Total_amount|
        /// </summary>
        public string TC
        {
            get;
            set;
        }
        /// <summary>
        /// trade_status |
        /// </summary>
        public string STAT
        {
            get;
            set;
        }
    }
}
