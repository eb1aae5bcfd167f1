namespace tordenia.os.Park.Bill
{
    // The bill states the bill code (BillDaoSqlServer) names and no file holds.
    /// <summary>
    /// 账单支付状态
    /// </summary>
    public static class PayStatus
    {
        /// <summary>
        /// 未支付
        /// </summary>
        public const int E_NO = 0;
    }

    /// <summary>
    /// 账单付费方式
    /// </summary>
    public enum BillPayType
    {
        /// <summary>
        /// 先离场后付费 (Park_InDataDetail.PayType 22, as the bill queries read it)
        /// </summary>
        赊账 = 22
    }
}
