namespace tordenia.AlipayServices.Parking
{
    /// <summary>
    /// 订单查询接口返回参数实体
    /// </summary>   
    public class OrderQueryResultEntity : ResultEntity
    {
        /// <summary>
        /// 买家账号id
        /// </summary>
        public string buyer_id = string.Empty;
        /// <summary>
        /// 买家账号登录邮箱或者手机号
        /// </summary>
        public string buyer_logon_id = string.Empty;
        /// <summary>
        /// 商户收费编号，和交易号二选一必填
        /// </summary>
        public string biz_trade_no = string.Empty;
        /// <summary>
        /// 支付宝交易号，和商户收费编号二选一必填
        /// </summary>
        public string trade_no = string.Empty;
        /// <summary>
        /// 商户的门店编号
        /// </summary>
        public string shop_id = string.Empty;
        /// <summary>
        /// 账单类交易类型
        /// </summary>
        public string trade_type = string.Empty;
        /// <summary>
        /// 商品名称
        /// </summary>
        public string subject = string.Empty;
        /// <summary>
        /// 订单描述
        /// </summary>
        public string summary = string.Empty;
        /// <summary>
        /// 交易金额。单位为：元，精确到小数点后两位
        /// </summary>
        public string total_fee = string.Empty;
        /// <summary>
        /// 交易状态
        /// </summary>
        public string trade_status = string.Empty;
        /// <summary>
        /// 交易付款时间
        /// </summary>
        public string gmt_payment = string.Empty;
        /// <summary>
        /// 交易成功时间
        /// </summary>
        public string gmt_payment_success = string.Empty;
        /// <summary>
        /// 交易退款时间
        /// </summary>
        public string gmt_refund = string.Empty;
        /// <summary>
        /// 交易退款成功时间
        /// </summary>
        public string gmt_refund_success = string.Empty;
        /// <summary>
        /// 折扣金额。单位为：元，精确到小数点后两位
        /// </summary>
        public string send_back_fee = string.Empty;
        /// <summary>
        /// 交易关闭时间
        /// </summary>
        public string gmt_closed = string.Empty;
        /// <summary>
        /// 交易创建时间
        /// </summary>
        public string gmt_created = string.Empty;
        /// <summary>
        /// 交易修改时间
        /// </summary>
        public string gmt_updated = string.Empty;
    }
}
