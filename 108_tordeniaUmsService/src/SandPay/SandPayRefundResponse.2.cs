/*
 * Holds the result of a SandPay refund call, mapped from snake_case keys onto properties that only
 * wrap private fields. SubCode carries the outcome, while the other members echo the order,
 * platform and bank identifiers and the refunded amount in yuan. The two-argument constructor
 * builds a response with only a code and a message, leaving every identifier null and RefundAmount
 * at 0.0. The class is marked both Serializable and DataContract, so serializers that rely on
 * either attribute can handle it.
 */
using System;
using tordenia.UmsService;
using tordenia.Util;
using Newtonsoft.Json;
using System.Runtime.Serialization;

namespace tordenia.UmsService.SandPay
{
    /// <summary>
    /// 杉德退款服务
    /// </summary>
    [Serializable]
    [DataContract]
    public class SandPayRefundResponse
    {
        /// <summary>
        /// Serializers driven by Serializable work on these private fields directly, while contract
        /// serializers use the DataMember names on the properties. Renaming a field and changing a
        /// Name attribute therefore affect different serializers.
        /// </summary>
        private string _subCode;
        private string _subMsg;
        private string _outOrderNo;
        private string _platTrxNo;
        private string _bankOrderNo;
        private double _refundAmount;
        private string _payWayCode;
        private string _buyerId;
        private string _refundRequestNo;
        private string _refundPlatTrxNo;
        private string _refundBankOrderNo;
        private string _refundBankTrxNo;
        private string _reqReserved;

        /// <summary>
        /// "00" 表示已退款、"01" 表示退款处理中、其他表示退款失败
        /// </summary>
        [DataMember(Name = "sub_code")]
        public string SubCode
        {
            // The result has three outcomes: only "00" means refunded, and "01" means still
            // processing. A caller that treats every code other than "00" as failure would report
            // pending refunds as failed.
            get { return _subCode; }
            set { _subCode = value; }
        }

        /// <summary>
        /// 退款结果信息
        /// </summary>
        [DataMember(Name = "sub_msg")]
        public string SubMsg
        {
            get { return _subMsg; }
            set { _subMsg = value; }
        }

        /// <summary>
        /// 退款请求号
        /// </summary>
        [DataMember(Name = "out_order_no")]
        public string OutOrderNo
        {
            get { return _outOrderNo; }
            set { _outOrderNo = value; }
        }

        /// <summary>
        /// 杉德支付平台系统交易流水号
        /// </summary>
        [DataMember(Name = "plat_trx_no")]
        public string PlatTrxNo
        {
            get { return _platTrxNo; }
            set { _platTrxNo = value; }
        }

        /// <summary>
        /// 银行账务交易流水号
        /// </summary>
        [DataMember(Name = "bank_order_no")]
        public string BankOrderNo
        {
            get { return _bankOrderNo; }
            set { _bankOrderNo = value; }
        }

        /// <summary>
        /// 退款金额， 以元为单位。其中，已退款的金额
        /// </summary>
        [DataMember(Name = "refund_amount")]
        public double RefundAmount
        {
            // Yuan as a double. Multiply by 100 to compare with fen amounts, so 10.5 becomes 1050,
            // and round the product, because a double may land just below the whole number.
            get { return _refundAmount; }
            set { _refundAmount = value; }
        }

        /// <summary>
        /// 支付渠道类型： ALIPAY-支付宝, WXPAY-微信
        /// </summary>
        [DataMember(Name = "pay_way_code")]
        public string PayWayCode
        {
            get { return _payWayCode; }
            set { _payWayCode = value; }
        }

        /// <summary>
        /// 支付渠道买家ID
        /// </summary>
        [DataMember(Name = "buyer_id")]
        public string BuyerId
        {
            get { return _buyerId; }
            set { _buyerId = value; }
        }

        /// <summary>
        /// 退款请求号
        /// </summary>
        [DataMember(Name = "refund_request_no")]
        public string RefundRequestNo
        {
            get { return _refundRequestNo; }
            set { _refundRequestNo = value; }
        }

        /// <summary>
        /// 支付渠道退款流水号
        /// </summary>
        [DataMember(Name = "refund_plat_trx_no")]
        public string RefundPlatTrxNo
        {
            get { return _refundPlatTrxNo; }
            set { _refundPlatTrxNo = value; }
        }

        /// <summary>
        /// 接口退款银行请求号
        /// </summary>
        [DataMember(Name = "refund_bank_order_no")]
        public string RefundBankOrderNo
        {
            get { return _refundBankOrderNo; }
            set { _refundBankOrderNo = value; }
        }

        /// <summary>
        /// 渠道退款流水号
        /// </summary>
        [DataMember(Name = "refund_bank_trx_no")]
        public string RefundBankTrxNo
        {
            get { return _refundBankTrxNo; }
            set { _refundBankTrxNo = value; }
        }

        /// <summary>
        /// 请求侧的业务请求参数集合。 该参数对应请求报文的 req_reserved字段内容
        /// </summary>
        [DataMember(Name = "req_reserved")]
        public string ReqReserved
        {
            // Echoes the request's req_reserved text unchanged, which lets a caller tie a response
            // back to the data it sent.
            get { return _reqReserved; }
            set { _reqReserved = value; }
        }

        public SandPayRefundResponse()
        {

        }
        /// <summary>
        /// Fills SubCode and SubMsg through their setters. It reports a code and a message with no
        /// refund data, since every other member keeps its default.
        /// </summary>
        public SandPayRefundResponse(string respCode, string respMsg)
        {
            SubCode = respCode;
            SubMsg = respMsg;
        }
    }
}
