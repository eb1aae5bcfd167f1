using System.Runtime.Serialization;

namespace tordenia.UmsService.SandPay
{
    /// <summary>
    /// 退款请求
    /// </summary>
    [DataContract]
    public class SandPayRefundRequest
    {
        /// <summary>
        /// 订单交易时间
        /// </summary>
        [DataMember(Name = "order_create_time")]
        public string OrderCreateTime { get; set; }

        /// <summary>
        /// 原交易请求的商户订单号
        /// </summary>
        [DataMember(Name = "out_order_no")]
        public string OutOrderNo { get; set; }

        /// <summary>
        /// 原交易请求的直连平台方订单号
        /// </summary>
        [DataMember(Name = "plat_trx_no")]
        public string PlatTrxNo { get; set; }

        /// <summary>
        /// 服务平台联机交易流水号
        /// </summary>
        [DataMember(Name = "bank_order_no")]
        public string BankOrderNo { get; set; }

        /// <summary>
        /// 退款金额
        /// </summary>
        [DataMember(Name = "refund_amount")]
        public double RefundAmount { get; set; }

        /// <summary>
        /// 商户的退款请求订单号
        /// </summary>
        [DataMember(Name = "refund_request_no")]
        public string RefundRequestNo { get; set; }

        /// <summary>
        /// 商户门店编号
        /// </summary>
        [DataMember(Name = "store_id")]
        public string StoreId { get; set; }

        /// <summary>
        /// 终端编号
        /// </summary>
        [DataMember(Name = "terminal_id")]
        public string TerminalId { get; set; }

        /// <summary>
        /// 操作员
        /// </summary>
        [DataMember(Name = "operator_id")]
        public string OperatorId { get; set; }

        /// <summary>
        /// 退款原因
        /// </summary>
        [DataMember(Name = "refund_reason")]
        public string RefundReason { get; set; }

        /// <summary>
        /// 退款发送的自定义数据返回
        /// </summary>
        [DataMember(Name = "req_reserved")]
        public string ReqReserved { get; set; }
    }
}
