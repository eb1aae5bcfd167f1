using System.Runtime.Serialization;

namespace tordenia.os.Custom.Teltara
{
    /// <summary>
    /// DZLjycx 出站记录请求
    /// </summary>
    [DataContract]
    public class TeltaraCarOutRequest
    {
        /// <summary>
        /// 车牌
        /// </summary>
        [DataMember(Name = "plateNo")]
        public string PlateNo { get; set; }
        /// <summary>
        /// 车辆类型
        /// </summary>
        [DataMember(Name = "vehicleType")]
        public string VehicleType { get; set; }
        /// <summary>
        /// 入站时间
        /// </summary>
        [DataMember(Name = "entryTime")]
        public long EntryTime { get; set; }
        /// <summary>
        /// 出站时间
        /// </summary>
        [DataMember(Name = "exitTime")]
        public long ExitTime { get; set; }
        /// <summary>
        /// 出口  ID
        /// </summary>
        [DataMember(Name = "exitId")]
        public string ExitId { get; set; }
        /// <summary>
        /// 入口id
        /// </summary>
        [DataMember(Name = "entryId")]
        public string EntryId { get; set; }
        /// <summary>
        /// 出口照片  Base64编码
        /// </summary>
        [DataMember(Name = "exitPhoto")]
        public string ExitPhoto { get; set; }
        /// <summary>
        /// 入口照片
        /// </summary>
        [DataMember(Name = "entryPhoto")]
        public string EntryPhoto { get; set; }
        /// <summary>
        /// 支付方式/交易类型
        /// </summary>
        [DataMember(Name = "tradeType")]
        public string TradeType { get; set; }
        /// <summary>
        /// 交易时间
        /// </summary>
        [DataMember(Name = "tradeTime")]
        public long TradeTime { get; set; }
        /// <summary>
        /// 电纸券支付金额
        /// </summary>
        [DataMember(Name = "accounts")]
        public decimal? Accounts { get; set; }
        /// <summary>
        /// 现金支付金额
        /// </summary>
        [DataMember(Name = "cash")]
        public decimal? Cash { get; set; }
        /// <summary>
        /// 工号 收费员
        /// </summary>
        [DataMember(Name = "tollCollectorName")]
        public string TollCollectorName { get; set; }

    }
}
