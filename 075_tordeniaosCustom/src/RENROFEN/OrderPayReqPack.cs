/*
 * Request body for a payment, serialized with Newtonsoft.Json under the snake_case keys given in
 * the JsonProperty attributes. Unlike the exit-gate request, it has no ignored fields, so every
 * property below goes into the JSON. All values are strings that the caller must fill in and
 * format. The class carries both the pay terminal's order number (ref_no) and the smart-exit order
 * number (order_no), together with a notify_url and the lane_no.
 */
using Newtonsoft.Json;

namespace tordenia.os.Custom.RENROFEN
{
    /// <summary>
    ///交费请求
    /// </summary>
    public class OrderPayReqPack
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
        /// 月卡卡号（类型为月卡时发送）
        /// </summary>
        [JsonProperty(PropertyName = "card_no")]
        public string CardNo
        {
            get;
            set;
        }

        /// <summary>
        /// 缴费机订单号
        /// </summary>
        [JsonProperty(PropertyName = "ref_no")]
        public string RefNo
        {
            // ref_no holds the pay terminal's own order number, while order_no below holds the
            // smart-exit order number, and the two keys have to be kept apart.
            get;
            set;
        }

        /// <summary>
        /// 停车费
        /// </summary>
        [JsonProperty(PropertyName = "service_fee")]
        public string ServiceFee
        {
            get;
            set;
        }

        /// <summary>
        /// 总费用
        /// </summary>
        [JsonProperty(PropertyName = "total_fee")]
        public string TotalFee
        {
            // Fees, the accumulated discount and the discount time are all strings, so their units
            // and decimal format come from the caller.
            get;
            set;
        }

        /// <summary>
        /// 累计优惠费用
        /// </summary>
        [JsonProperty(PropertyName = "discount_fee")]
        public string DiscountFee
        {
            get;
            set;
        }

        /// <summary>
        /// 累计优惠时长
        /// </summary>
        [JsonProperty(PropertyName = "discount_time")]
        public string DiscountTime
        {
            // discount_time is plain text, and the unit of time is not fixed anywhere in this
            // class.
            get;
            set;
        }

        /// <summary>
        /// 智能出闸订单号
        /// </summary>
        [JsonProperty(PropertyName = "order_no")]
        public string OrderNo
        {
            get;
            set;
        }

        /// <summary>
        /// 通知地址
        /// </summary>
        [JsonProperty(PropertyName = "notify_url")]
        public string NotifyUrl
        {
            // notify_url is sent as it stands; nothing here builds or checks the address.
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
            // The signature is assigned by the caller, and the class does not compute it from the
            // other fields.
            set;
        }

        /// <summary>
        /// 通道号
        /// </summary>
        [JsonProperty(PropertyName = "lane_no")]
        public string LaneNo
        {
            // By default Newtonsoft writes members in declaration order, so lane_no appears after
            // sign in the output.
            get;
            set;
        }
    }
}
