using Newtonsoft.Json;
namespace tordenia.os.Custom.CaldaFenBJ
{
    /// <summary>
    /// 二维码主要字段定义
    /// </summary>
    public class QRCodeSerial
    {
        /// <summary>
        /// 时间戳
        /// </summary>
        [JsonProperty(PropertyName = "timestamp")]
        public ulong TimeStamp { get; set; }
        /// <summary>
        /// 设备ID
        /// </summary>
        [JsonProperty(PropertyName = "deviceId")]
        public string DeviceId { get; set; }
        /// <summary>
        /// 停车缴费用车牌
        /// </summary>
        [JsonProperty(PropertyName = "plate")]
        public string Plate { get; set; }

        /// <summary>
        /// 二维码类型，如果'1'表示该码用于支付获取临停费用
        /// </summary>
        [JsonProperty(PropertyName = "codeType")]
        public string CodeType { get; set; }
    }
}
