/*
 * Holds the two identifiers of a trade query, which JsonBuilder.BuildJson turns into the JSON
 * request content.
 */
namespace tordenia.AlipayServices.AlipayF2FPay
{
    public class AlipayTradeQueryContentBuilder : JsonBuilder
    {
        /// <summary>
        /// 支付宝交易号，和商户订单号不能同时为空 
        /// </summary>
        public string trade_no { get; set; }

        /// <summary>
        /// 订单支付时传入的商户订单号,和支付宝交易号不能同时为空
        /// </summary>
        public string out_trade_no { get; set; }

        public override bool Validate()
        {
            // The object is valid when at least one identifier is non-empty; if both are null or
            // empty, validation fails.
            return !(string.IsNullOrEmpty(trade_no) && string.IsNullOrEmpty(out_trade_no));
        }
    }
}
