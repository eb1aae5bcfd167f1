namespace tordenia.AlipayServices.Parking
{
    /// <summary>
    /// 订单支付接口返回参数实体
    /// </summary>   
    public class OrderPayResultEntity : ResultEntity
    {
        /// <summary>
        /// 支付宝交易凭证号，这次付款的支付宝交易号
        /// </summary>
        public string trade_no = string.Empty;
        /// <summary>
        /// 外部订单号
        /// </summary>
        public string out_trade_no = string.Empty;
        /// <summary>
        /// 交易金额，单位为：元，精确到小数点后两位
        /// </summary>
        public string total_fee = string.Empty;
        /// <summary>
        /// 交易付款时间
        /// </summary>
        public string gmt_payment = string.Empty;
        /// <summary>
        /// 买家的支付宝用户id
        /// </summary>
        public string user_id = string.Empty;
    }
}
