/*
 * Request body for a query of a plate's parking records over a time window, serialized with
 * Newtonsoft.Json under snake_case keys. All values are strings, and no code here checks them.
 */
using Newtonsoft.Json;

namespace tordenia.os.Custom.RENROFEN
{
    /// <summary>
    /// 车牌停车数据请求报文
    /// </summary>
    public class QueryCarParkInfoReqPack
    {
        /// <summary>
        /// 合作商id(对方提供)
        /// </summary>
        [JsonProperty(PropertyName = "partner_id")]
        public string PartnerId
        {
            get;
            set;
        }

        /// <summary>
        /// 车场id
        /// </summary>
        [JsonProperty(PropertyName = "park_id")]
        public string ParkId
        {
            get;
            set;
        }

        /// <summary>
        /// 车牌号
        /// </summary>
        [JsonProperty(PropertyName = "car_no")]
        public string CarNo
        {
            get;
            set;
        }

        /// <summary>
        /// 开始查询时间（YYYYMMDDHHmmss）
        /// </summary>
        [JsonProperty(PropertyName = "start_time")]
        public string StartTime
        {
            // start_time and end_time use the 14-digit form YYYYMMDDHHmmss, that is year, month,
            // day, hour, minute and second with no separators, but nothing checks the format or
            // that the start comes before the end.
            get;
            set;
        }

        /// <summary>
        /// 结束查询时间（YYYYMMDDHHmmss）
        /// </summary>
        [JsonProperty(PropertyName = "end_time")]
        public string EndTime
        {
            get;
            set;
        }

        /// <summary>
        /// 随机字符串
        /// </summary>
        [JsonProperty(PropertyName = "nonce_str")]
        public string NonceStr
        {
            get;
            set;
        }

        /// <summary>
        /// 签名
        /// </summary>
        [JsonProperty(PropertyName = "sign")]
        public string Sign
        {
            get;
            // The signature is set by the caller along with the nonce.
            set;
        }
    }
}
