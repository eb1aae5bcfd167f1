namespace tordenia.os.Pub.Sync.Car
{
    /// <summary>
    /// 支付方式定义
    /// </summary>
    public class PayType
    {
        /// <summary>
        /// 其他方式
        /// </summary>
        public const int Other = 0;

        /// <summary>
        /// 现金
        /// </summary>
        public const int RMB = 1;

        /// <summary>
        /// 在线支付
        /// </summary>
        public const int OnlinePayment = 2;

        /// <summary>
        /// 收费现金兑换
        /// </summary>
        public const int CashierExchange = 3;

        /// <summary>
        /// 积分兑换
        /// </summary>
        public const int IntegralExchange = 4;
    }
}
