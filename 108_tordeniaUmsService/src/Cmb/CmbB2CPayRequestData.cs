using tordenia.Util;
using System;
using System.Runtime.Serialization;

namespace tordenia.UmsService.Cmb
{
    /// <summary>
    /// B2C支付请求数据
    /// </summary>
    [Serializable]
    [DataContract]
    public class CmbB2CPayRequestData
    {
        /// <summary>
        /// 商户订单号
        /// </summary>
        [DataMember(Name = "out_no")]
        public string OutNo { get; set; }

        /// <summary>
        /// 支付类型
        /// </summary>
        [DataMember(Name = "pmt_tag")]
        public string PmtTag { get; set; }

        /// <summary>
        /// 商品名称
        /// </summary>
        [DataMember(Name = "pmt_name")]
        public string PmtName { get; set; }

        /// <summary>
        /// 商户名称
        /// </summary>
        [DataMember(Name = "ord_name")]
        public string OrdName { get; set; }

        /// <summary>
        /// 原始交易金额
        /// </summary>
        [DataMember(Name = "original_amount")]
        public string OriginalAmoUnt { get; set; }

        /// <summary>
        /// 折扣金额
        /// </summary>
        [DataMember(Name = "discount_amount")]
        public string DiscountAmoUnt { get; set; }

        /// <summary>
        /// 公共优惠金额
        /// </summary>
        [DataMember(Name = "ignore_amount")]
        public string IgnoreAmount { get; set; }

        /// <summary>
        /// 扣款金额
        /// </summary>
        [DataMember(Name = "trade_amount")]
        public string TradeAmount { get; set; }

        /// <summary>
        /// 指定支付的到期时间
        /// </summary>
        [DataMember(Name = "time_expire")]
        public string TimeExpire { get; set; }

        /// <summary>
        /// 备注
        /// </summary>
        [DataMember(Name = "remark")]
        public string Remark { get; set; }

        /// <summary>
        /// 设备参数标签
        /// </summary>
        [DataMember(Name = "tag")]
        public string Tag { get; set; }

        /// <summary>
        /// 通知URL
        /// </summary>
        [DataMember(Name = "notify_url")]
        public string NotifyRrl { get; set; }

        /// <summary>
        /// 支付授权码
        /// </summary>
        [DataMember(Name = "auth_code")]
        public string AuthCode { get; set; }
    }
}
