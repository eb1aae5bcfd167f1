using System;
using System.Runtime.Serialization;


namespace tordenia.UmsService.Cmb
{
    /// <summary>
    /// 退款业务 请求数据   https://open.cmbchina.com/Platform/InterfaceDocNewDetail?docId=3
    /// </summary>
    [Serializable]
    [DataContract]
    public class CmbPayReFundRequestData
    {
        /// <summary>
        /// 订单号(原交易订单号)，订单号产生的规则、规范和限制参数见附录一
        /// </summary>
        [DataMember(Name = "out_no")]
        public string OutNo { get; set; }
        /// <summary>
        /// 支付请求流水号，见附录一取值规则，该字段与out_no必有一个不为空
        /// </summary>
        [DataMember(Name = "ord_no")]
        public string OrdNo { get; set; }
        /// <summary>
        /// 退款单号，该单号与原交易单号是一对多的关系，需符合附录一订单号规则
        /// </summary>
        [DataMember(Name = "refund_out_no")]
        public string RefundOutNo { get; set; }
        /// <summary>
        /// 退款说明
        /// </summary>
        [DataMember(Name = "refund_ord_name")]
        public string RefundOrderName { get; set; }
        /// <summary>
        /// 退款金额
        /// </summary>
        [DataMember(Name = "refund_amount")]
        public string RefundAmount { get; set; }
        /// <summary>
        /// 备注
        /// </summary>
        [DataMember(Name = "remark")]
        public string Remark { get; set; }
        /// <summary>
        /// 商户与支付平台约定的识别密码，由支付平台统一分配。该字段值不会在支付平台交换，可用于商户自定义密锁信息，比如商户名称等，仅做验签使用
        /// </summary>
        [DataMember(Name = "shop_pass")]
        public string ShopPass { get; set; }
    }
}
