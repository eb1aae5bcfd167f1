using System;
using System.Runtime.Serialization;

namespace tordenia.UmsService.BCM
{
    /// <summary>
    /// Payment success notice from the provider. Wire keys come from each DataMember Name, so a
    /// property can be renamed but a Name cannot. Amounts and times stay as text and are never
    /// parsed here; callers convert them. FinalTime is 14 characters in yyyyMMddHHmmss form. A key
    /// missing from the notice leaves its property null, because no member is marked IsRequired.
    /// </summary>
    [Serializable]
    [DataContract]
    public class NotifyData
    {
        /// <summary>
        /// 支付成功通知地址
        /// </summary>
        [DataMember(Name = "notify_url")]
        public string NotifyUrl { get; set; }

        /// <summary>
        /// 交易类型
        /// </summary>
        [DataMember(Name = "tran_type")]
        public string TranType { get; set; }

        /// <summary>
        /// 商城交易号
        /// </summary>
        [DataMember(Name = "mer_tran_no")]
        public string MerTranNo { get; set; }

        /// <summary>
        /// 交易状态
        /// </summary>
        [DataMember(Name = "tran_state")]
        public string TranState { get; set; }

        /// <summary>
        /// 交易状态码
        /// </summary>
        [DataMember(Name = "tran_state_code")]
        public string TranStateCode { get; set; }

        /// <summary>
        /// 交易状态描述
        /// </summary>
        [DataMember(Name = "tran_state_msg")]
        public string TranStateMsg { get; set; }

        /// <summary>
        /// 商城合作方编号
        /// </summary>
        [DataMember(Name = "partner_id")]
        public string PartnerId { get; set; }

        /// <summary>
        /// 商户在支付平台唯一交易号
        /// </summary>
        [DataMember(Name = "mer_ptc_id")]
        public string MerPtcId { get; set; }

        /// <summary>
        /// 交易终结时间 yyyyMMddHHmmss
        /// </summary>
        [DataMember(Name = "final_time")]
        public string FinalTime { get; set; }

        /// <summary>
        /// 交易总金额
        /// </summary>
        [DataMember(Name = "total_amount")]
        public string TotalAmount { get; set; }

        /// <summary>
        /// 买家实付金额
        /// </summary>
        [DataMember(Name = "buyer_pay_amount")]
        public string BuyerPayAmount { get; set; }

        /// <summary>
        /// 商家优惠金额
        /// </summary>
        [DataMember(Name = "trd_dsct_amount")]
        public string TrdDsctAmount { get; set; }

        /// <summary>
        /// 支付方优惠金额
        /// </summary>
        [DataMember(Name = "pay_dsct_amount")]
        public string PayDsctAmount { get; set; }

        /// <summary>
        /// 币种
        /// </summary>
        [DataMember(Name = "currency")]
        public string Currency { get; set; }

        /// <summary>
        /// 交易内容
        /// </summary>
        [DataMember(Name = "tran_content")]
        public string TranContent { get; set; }

        /// <summary>
        /// 商户扩展信息
        /// </summary>
        [DataMember(Name = "mer_memo")]
        public string MerMemo { get; set; }
    }
}
