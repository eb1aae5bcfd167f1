namespace tordenia.UmsService.Boc
{
    /// <summary>
    /// 中行水单订单状态值
    /// 0-未支付
    /// 1-已支付
    /// 2-已撤销
    /// 3-已退货
    /// 4-已执行
    /// 5-预授权失败
    /// 6-订单已新建
    /// </summary>
    public sealed class BocOrderStatus
    {
        /// <summary>
        /// String constants, so they compare directly with the string OrderStatus; a code outside 0
        /// to 6 has no constant here.
        /// </summary>
        public const string Undo = "0";
        public const string Pay = "1";
        public const string Cancel = "2";
        public const string Refund = "3";
        public const string Undefined = "4";
        public const string Failed = "5";
        public const string NewOrder = "6";
    }
}
