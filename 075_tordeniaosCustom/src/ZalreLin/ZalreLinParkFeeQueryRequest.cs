/*
 * Request body for a park-fee query, extending ZalreLinRequest. Each DataMember name maps a
 * property to its wire field, such as StrCarNo to strCarNo. The constructor fills in the store id,
 * so callers set only the order, customer, vehicle, time and amount fields.
 */
using System.Runtime.Serialization;

namespace tordenia.os.Custom.ZalreLin
{
    /// <summary>
    /// Vehicle matching prefers the plate, then the card number, then the phone, as the member
    /// comments state.
    /// </summary>
    [DataContract]
    public class ZalreLinParkFeeQueryRequest : ZalreLinRequest
    {
        /// <summary>
        /// 订单号，停车宝侧唯一标识
        /// </summary>
        [DataMember(Name = "strOrderNo")]
        public string StrOrderNo { get; set; }
        /// <summary>
        /// 门店号
        /// </summary>
        [DataMember(Name = "strStoreId")]
        public string StrStoreId { get; set; }

        /// <summary>
        /// 买家会员号，用以标识买家的唯一值
        /// </summary>
        [DataMember(Name = "strCustomerNo")]
        public string StrCustomerNo { get; set; }

        /// <summary>
        /// 车牌号，有车牌号优先用车牌号进行匹配，取值格式"浙AD111111"。
        /// </summary>
        [DataMember(Name = "strCarNo")]
        public string StrCarNo { get; set; }
        /// <summary>
        /// 手机号，无车牌号和卡号等其他参数时传手机号码
        /// </summary>
        [DataMember(Name = "strTele")]
        public string StrTele { get; set; }

        /// <summary>
        /// 卡号，无车牌号时传卡号
        /// </summary>
        [DataMember(Name = "strCardNo")]
        public string StrCardNo { get; set; }

        /// <summary>
        /// 入场时间
        /// </summary>
        [DataMember(Name = "strEnterTime")]
        public string StrEnterTime { get; set; }

        /// <summary>
        /// 优惠金额，支付时传的值，格式"1.00"
        /// </summary>
        [DataMember(Name = "decPay")]
        public decimal DecPay { get; set; }

        /// <summary>
        /// 消耗时段，查询时可忽略
        /// </summary>
        [DataMember(Name = "intElapsedTime")]
        public int IntElapsedTime { get; set; }

        /// <summary>
        /// 是否使用优惠卷，暂不支持
        /// </summary>
        [DataMember(Name = "strUseCoupon")]
        public string StrUseCoupon { get; set; }

        /// <summary>
        /// 是否使用折扣，暂不支持
        /// </summary>
        [DataMember(Name = "strUseAccount")]
        public string StrUseAccount { get; set; }

        /// <summary>
        /// 是否使用积分，暂不支持
        /// </summary>
        [DataMember(Name = "strUseScore")]
        public string StrUseScore { get; set; }

        /// <summary>
        /// Runs the base constructor first, then applies the store id default.
        /// </summary>
        public ZalreLinParkFeeQueryRequest()
            : base()
        {
            // Reads ZalreLinConfig.StoreId at construction time, so a request built before that
            // value changes keeps the old one. Callers can still overwrite StrStoreId afterwards
            // through its setter.
            StrStoreId = ZalreLinConfig.StoreId;
        }
    }
}
