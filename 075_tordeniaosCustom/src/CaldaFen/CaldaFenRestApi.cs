namespace tordenia.os.Custom.CaldaFen
{
    /// <summary>
    /// Lower-case property names are kept as they stand, presumably because they are serialized by
    /// name.
    /// </summary>
    public class TemporaryPayRequest
    {
        /// <summary> 
        /// 停车场编码
        /// </summary>
        public string serial { get; set; }

        /// <summary>
        /// 内部流水号(唯一9位序列号)
        /// </summary>
        public string ID { get; set; }

        /// <summary>
        /// 车辆进入时间
        /// </summary>
        public string timestamp { get; set; }

        /// <summary>
        /// 支付金额
        /// </summary>
        public uint fee { get; set; }

        /// <summary>
        /// 支付码
        /// </summary>
        public string bill { get; set; }

        /// <summary>
        /// 卡片编码
        /// </summary>
        public string chargeinfo { get; set; }

        /// <summary>
        /// 支付方式
        /// </summary>
        public string channelType { get; set; }

        /// <summary>
        /// 优惠信息
        /// </summary>
        public TemporaryPayRequestDiscount discount { get; set; }
    }

    /// <summary>
    /// Discount amount and its text; fee is unsigned, so negative values cannot be represented.
    /// </summary>
    public class TemporaryPayRequestDiscount
    {
        public uint fee { get; set; }

        public string description { get; set; }
    }
}
