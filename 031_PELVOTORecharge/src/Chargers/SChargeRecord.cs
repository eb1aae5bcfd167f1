namespace PELVOTO.Recharge.Chargers
{
    /// <summary>
    /// 储值卡充值记录
    /// </summary>
    public class SChargeRecord : ChargeRecord
    {
        /// <summary>
        /// 充值前余额
        /// </summary>
        public decimal PreBalance { get; set; }

        /// <summary>
        /// 充值后余额
        /// </summary>
        public decimal PostBalance { get; set; }

        /// <summary>
        /// 折扣金额
        /// </summary>
        public decimal Discount { get; set; }
    }
}
