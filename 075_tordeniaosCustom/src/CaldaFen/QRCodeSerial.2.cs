namespace tordenia.os.Custom.CaldaFen
{
    /// <summary>
    /// 二维码主要字段定义
    /// </summary>
    public class QRCodeSerial
    {
        /// <summary>
        /// 时间戳
        /// </summary>
        [Newtonsoft.Json.JsonProperty(PropertyName = "timestamp")]
        public long TimeStamp  { get; set; }
        /// <summary>
        /// 设备ID
        /// </summary>
        [Newtonsoft.Json.JsonProperty(PropertyName = "deviceId")]
        public int DeviceId  { get; set; }
        /// <summary>
        /// 停车缴费用车牌
        /// </summary>
        [Newtonsoft.Json.JsonProperty(PropertyName = "plate")]
        public string Plate  { get; set; }
        /// <summary>
        /// 二维码类型，如果'1'表示该码用于支付获取临停费用
        /// </summary>
        [Newtonsoft.Json.JsonProperty(PropertyName = "codeType")]
        public int CodeType  { get; set; }
    }
}
