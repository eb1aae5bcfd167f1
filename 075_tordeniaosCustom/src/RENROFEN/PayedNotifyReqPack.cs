/*
 * Notice that a payment has been made at a pay terminal, mapped to and from JSON by
 * Newtonsoft.Json under the snake_case keys in the JsonProperty attributes. It links the pay
 * terminal's order number (ref_no) to the smart-exit order number (order_no) and reports the
 * payment status, time and method. Every field is a string, and the status and payment-method
 * codes are numeric text, so they have to be compared as strings.
 */
using Newtonsoft.Json;

namespace tordenia.os.Custom.RENROFEN
{
    /// <summary>
    /// 缴费机缴费成功通知报文
    /// </summary>
    public class PayedNotifyReqPack
    {
        /// <summary>
        /// 供货商id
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
        /// 缴费机订单号
        /// </summary>
        [JsonProperty(PropertyName = "ref_no")]
        public string RefNo
        {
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
        /// 缴费状态；0：缴费成功；1：缴费失败
        /// </summary>
        [JsonProperty(PropertyName = "pay_status")]
        public string PayStatus
        {
            // According to the doc comment, "0" means the payment succeeded and "1" means it
            // failed; the value is a string, so a check against "0" and a check against 0 are not
            // the same.
            get;
            set;
        }

        /// <summary>
        /// 缴费时间
        /// </summary>
        [JsonProperty(PropertyName = "pay_time")]
        public string PayTime
        {
            get;
            set;
        }

        /// <summary>
        /// 缴费机缴费方式：1.微信2.支付宝3.现金4.会员积分
        /// </summary>
        [JsonProperty(PropertyName = "pay_type")]
        public string PayType
        {
            // The payment methods run from "1" to "4" (WeChat, Alipay, cash, member points), all
            // sent as text.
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
            // Like nonce_str, the signature is a plain property, and nothing here creates or
            // checks it.
            set;
        }
    }
}
