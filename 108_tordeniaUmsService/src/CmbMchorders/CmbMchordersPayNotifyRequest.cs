using Newtonsoft.Json;

namespace tordenia.UmsService.CmbMchorders
{
    /// <summary>
    /// 微信支付请求对象
    /// </summary>
    [System.Runtime.Serialization.DataContract]
    public class CmbMchordersPayNotifyRequest : CmbMchordersRequest
    {
        /// <summary>
        /// 微信支付宝订单号(必填)
        /// </summary>
        [System.Runtime.Serialization.DataMember(Name = "cmbOrderId")]
        public string CmbOrderId { get; set; }

        /// <summary>
        /// 订单贴现后金额(必填)
        /// 	折扣支付优惠额+现金支付额+不优惠支付额，单位分
        /// </summary>
        [System.Runtime.Serialization.DataMember(Name = "txnAmt")]
        public string TxnAmt { get; set; }

        /// <summary>
        /// 折扣支付优惠额(必填)
        /// </summary>
        [System.Runtime.Serialization.DataMember(Name = "dscAmt")]
        public string DscAmt { get; set; }

        /// <summary>
        /// 卡券使用情况 (非必填)
        /// </summary>
        [System.Runtime.Serialization.DataMember(Name = "couponInfo",IsRequired=false)]
        public string CouponInfo { get; set; }

        /// <summary>
        /// 折扣前总价格 (非必填)
        /// </summary>
        [System.Runtime.Serialization.DataMember(Name = "orderOrigAmt", IsRequired = false)]
        public string OrderOrigAmt { get; set; }

        /// <summary>
        /// 优惠金额 (非必填)
        /// </summary>
        [System.Runtime.Serialization.DataMember(Name = "orderCouponAmt", IsRequired = false)]
        public string OrderCouponAmt { get; set; }

        /// <summary>
        /// 优惠信息(非必填)
        /// </summary>
        [System.Runtime.Serialization.DataMember(Name = "promotionDetail", IsRequired = false)]
        public string PromotionDetail { get; set; }

        /// <summary>
        /// 交易币种(必填)
        /// </summary>
        [System.Runtime.Serialization.DataMember(Name = "currencyCode")]
        public string CurrencyCode { get; set; }

        /// <summary>
        /// 支付类型(必填)
        /// </summary>
        [System.Runtime.Serialization.DataMember(Name = "payType")]
        public string PayType { get; set; }

        /// <summary>
        /// 微信帐号ID(必填)
        /// </summary>
        [System.Runtime.Serialization.DataMember(Name = "openId", IsRequired = false)]
        public string OpenId { get; set; }

        /// <summary>
        /// 付款银行(必填)
        /// </summary>
        [System.Runtime.Serialization.DataMember(Name = "payBank", IsRequired = false)]
        public string PayBank { get; set; }

        /// <summary>
        /// 第三方订单号
        /// </summary>
        [System.Runtime.Serialization.DataMember(Name = "thirdOrderId", IsRequired = false)]
        public string ThirdOrderId { get; set; }

        /// <summary>
        /// 第三方购买账号
        /// </summary>
        [System.Runtime.Serialization.DataMember(Name = "buyerLogonId", IsRequired = false)]
        public string BuyerLogonId { get; set; }

        /// <summary>
        /// 交易结束时间(必填)
        /// </summary>
        [System.Runtime.Serialization.DataMember(Name = "txnTime")]
        public string TxnTime { get; set; }

        /// <summary>
        /// 结束日期 (非必填)
        /// </summary>
        [System.Runtime.Serialization.DataMember(Name = "endDate", IsRequired = false)]
        public string EndDate { get; set; }

        /// <summary>
        /// 结束时间(非必填)
        /// </summary>
        [System.Runtime.Serialization.DataMember(Name = "endTime", IsRequired = false)]
        public string EndTime { get; set; }

        /// <summary>
        /// 商户回显信息(非必填)
        /// </summary>
        [System.Runtime.Serialization.DataMember(Name = "mchReserved", IsRequired = false)]
        public string MchReserved { get; set; }
    }
}
