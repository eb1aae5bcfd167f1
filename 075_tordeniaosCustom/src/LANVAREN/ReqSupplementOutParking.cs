using Newtonsoft.Json;

using System.Runtime.Serialization;
namespace tordenia.os.Custom.LANVAREN
{
    /// <summary>
    /// DataMember without a Name uses the property name as the key, while JsonProperty renames only
    /// Payment to "payMent" for Json.NET, so the two serializers produce different key names for
    /// that field.
    /// </summary>
    [DataContract]
    public class ReqSupplementOutParking : ReqBase
    {
        /// <summary>
        /// 离开卡口(缴费出口卡口编号)
        /// </summary>
        [DataMember]
        public string OutCross { get; set; }
        /// <summary>
        /// 收费员姓名
        /// </summary>
        [DataMember]
        public string OutOperatorName { get; set; }

        /// <summary>
        /// 图片base64
        /// </summary>
        [DataMember]
        public string OutImage { get; set; }
        /// <summary>
        /// 停车卡号(即超时停车卡号)
        /// </summary>
        [DataMember]
        public string OutIdentity { get; set; }
        /// <summary>
        /// 离场时间
        /// </summary>
        [DataMember]
        public string OutTime { get; set; }
        /// <summary>
        /// 实缴费
        /// </summary>
        [DataMember]
        [JsonProperty("payMent")]
        public string Payment { get; set; }
        /// <summary>
        /// 付款方式 1-现金 2-刷卡 3-微信 4-支付宝
        /// </summary>
        [DataMember]
        public string PaymentMode { get; set; }
    }
}
