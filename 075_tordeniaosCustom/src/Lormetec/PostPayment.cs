namespace tordenia.os.Custom.Lormetec
{
    /// <summary>
    /// Plain properties with no data contract attributes, so serialized names match the lower-case
    /// property names.
    /// </summary>
    public class PostPayment
    {
        /// <summary>
        /// //APPID
        /// </summary>
        public string appId { get; set; }
        /// <summary>
        /// //KEY
        /// </summary>
        public string key { get; set; }
        /// <summary>
        /// //停车场唯一标志
        /// </summary>
        public string parkId { get; set; }
        /// <summary>
        /// //请求毫秒级时间戳
        /// </summary>
        public long ts { get; set; }
        /// <summary>
        /// //请求流水键值对 用于验证请求的可靠性和有效性的唯一键
        /// </summary>
        public long reqId { get; set; }
        /// <summary>
        /// //车牌号码
        /// </summary>
        public string plateNo { get; set; }
        /// <summary>
        /// //订单编号:用于泊车停入到缴费，缴费到出场的一个全程唯一编码
        /// </summary>
        public string orderNo { get; set; }
        /// <summary>
        /// //缴费金额(单位:分 无小数)
        /// </summary>
        public int money { get; set; }
        /// <summary>
        /// //入场时间
        /// </summary>
        public string entryTime { get; set; }
        /// <summary>
        /// //入场时间至离场的时长(单位:分钟 无小数)
        /// </summary>
        public long elapsedTime { get; set; }
    }
}
