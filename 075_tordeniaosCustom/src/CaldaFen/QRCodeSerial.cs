using Newtonsoft.Json;

namespace tordenia.os.Custom.CaldaFen
{
    /// <summary>
    /// The wire names come from JsonProperty. Renaming a C# property leaves the JSON field names
    /// unchanged.
    /// 二维码主要字段定义
    /// </summary>
    public class QRCodeSerial
    {
        /// <summary>
        /// 时间戳
        /// </summary>
        [JsonProperty("timestamp")]
        public long TimeStamp { get; set; }

        /// <summary>
        /// 设备编号
        /// </summary>
        [JsonProperty("deviceId")]
        public int DeviceId { get; set; }

        /// <summary>
        /// 车牌号
        /// </summary>
        [JsonProperty("plate")]
        public string Plate { get; set; }

        /// <summary>
        /// 码商类型
        /// </summary>
        [JsonProperty("codeType")]
        public int CodeType { get; set; }
    }
}
