/*
 * Maps the JSON reply of a SandPay refund to properties through its DataMember names, which are
 * the snake_case keys of the reply. By its own notes, SubCode "200" means success and any other
 * value means failure, and the amount is in fen held as a double. The two-argument constructor
 * builds a reply locally from a code and message. Callers can then read a local failure through
 * the same SubCode and SubMsg fields as a server reply.
 */
using System;
using System.Runtime.Serialization;
using tordenia.Util;

namespace tordenia.UmsService.SandPay
{
    /// <summary>
    /// 杉德支付：退款请求的响应类。
    /// </summary>
    [Serializable]
    [DataContract]
    public class SandPayRefundResponse
    {
        /// <summary>
        /// 获取或设置响应码。
        /// </summary>
        /// <remarks>
        /// 200 成功 其他返回失败。
        /// </remarks>
        [DataMember(Name = "sub_code")]
        public string SubCode { get; set; }

        /// <summary>
        /// 获取或设置响应描述。
        /// </summary>
        [DataMember(Name = "sub_msg")]
        public string SubMsg { get; set; }

        /// <summary>
        /// 获取或设置原商户订单号。
        /// </summary>
        [DataMember(Name = "out_order_no")]
        public string OutOrderNo { get; set; }

        /// <summary>
        /// 获取或设置杉德返回的支付订单号。
        /// </summary>
        [DataMember(Name = "plat_trx_no")]
        public string PlatTrxNo { get; set; }

        /// <summary>
        /// 获取或设置由 access_mode 定义返回的结果。
        /// </summary>
        [DataMember(Name = "bank_order_no")]
        public string BankOrderNo { get; set; }

        /// <summary>
        /// 获取或设置退款金额（单位为分）。
        /// </summary>
        [DataMember(Name = "refund_amount")]
        public double RefundAmount { get; set; }

        /// <summary>
        /// 获取或设置支付方式。
        /// </summary>
        /// <remarks>
        /// 01：微信 02：支付宝 。
        /// </remarks>
        [DataMember(Name = "pay_way_code")]
        public string PayWayCode { get; set; }

        /// <summary>
        /// 获取或设置买家帐号。
        /// </summary>
        [DataMember(Name = "buyer_id")]
        public string BuyerId { get; set; }

        /// <summary>
        /// 获取或设置请求的退款单号（同样的原订单需保证退款单的唯一性）。
        /// </summary>
        [DataMember(Name = "refund_request_no")]
        public string RefundRequestNo { get; set; }

        /// <summary>
        /// 获取或设置杉德退款订单号。
        /// </summary>
        [DataMember(Name = "refund_plat_trx_no")]
        public string RefundPlatTrxNo { get; set; }

        /// <summary>
        /// 获取或设置杉德支付渠道响应的退款订单号。
        /// </summary>
        [DataMember(Name = "refund_bank_order_no")]
        public string RefundBankOrderNo { get; set; }

        /// <summary>
        /// 获取或设置杉德支付渠道响应的退款交易订单号。
        /// </summary>
        [DataMember(Name = "refund_bank_trx_no")]
        public string RefundBankTrxNo { get; set; }

        /// <summary>
        /// 获取或设置请求方保留域。
        /// </summary>
        [DataMember(Name = "req_reserved")]
        public string ReqReserved { get; set; }


        /// <summary>
        /// 初始化<see cref="SandPayRefundResponse"/>类的新实例。
        /// </summary>
        public SandPayRefundResponse()
        { }

        /// <summary>
        /// 初始化<see cref="SandPayRefundResponse"/>类的新实例。
        /// </summary>
        public SandPayRefundResponse(string respCode, string respMsg)
        {
            // The code and message go into the same fields a server reply fills, so one SubCode
            // check covers both cases.
            this.SubCode = respCode;
            this.SubMsg = respMsg;
        }
    }
}
