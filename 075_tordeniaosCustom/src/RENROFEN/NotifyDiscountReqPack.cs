using Newtonsoft.Json;

namespace tordenia.os.Custom.RENROFEN
{
    /// <summary>
    /// Discount-notice request to the RENROFEN platform. The JSON names are snake_case as the
    /// platform defines them. The sign field carries the request signature.
    /// </summary>
    public class NotifyDiscountReqPack
    {
        /// <summary>
        /// 合作方ID，引导平台分配
        /// </summary>
        [JsonProperty(PropertyName = "partner_id")]
        public string PartnerId { get; set; }

        /// <summary>
        /// 停车场编号，引导平台分配
        /// </summary>
        [JsonProperty(PropertyName = "park_id")]
        public string ParkId { get; set; }

        /// <summary>
        /// 确认单号
        /// </summary>
        [JsonProperty(PropertyName = "coupon_number")]
        public string CouponNumber { get; set; }

        /// <summary>
        /// 随机字符串
        /// </summary>
        [JsonProperty(PropertyName = "nonce_str")]
        public string NonceStr { get; set; }

        /// <summary>
        /// 签名
        /// </summary>
        [JsonProperty(PropertyName = "sign")]
        public string Sign { get; set; }
    }
}
