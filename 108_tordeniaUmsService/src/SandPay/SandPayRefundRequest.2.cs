/*
 * Carries the parameters of a refund request sent to SandPay, serialized under snake_case
 * DataContract names such as "refund_amount". Each property just stores its value in a private
 * field. The empty constructor sets nothing, so a caller must fill in the order identifiers, the
 * amount and RefundRequestNo before sending. Amounts are in yuan as a double, unlike the fen-based
 * integer amounts elsewhere in this service.
 */
using tordenia.UmsService;
using tordenia.Util;
using Newtonsoft.Json;
using System.Runtime.Serialization;

namespace tordenia.UmsService.SandPay
{
    /// <summary>
    /// 杉德退款请求
    /// </summary>
    [DataContract]
    public class SandPayRefundRequest
    {
        /// <summary>
        /// Every field starts null and _refundAmount starts at 0.0, so an amount left unset is
        /// serialized as a zero refund rather than being left out.
        /// </summary>
        private string _orderCreateTime;
        private string _outOrderNo;
        private string _platTrxNo;
        private string _bankOrderNo;
        private double _refundAmount;
        private string _refundRequestNo;
        private string _storeId;
        private string _terminalId;
        private string _operatorId;
        private string _refundReason;
        private string _reqReserved;

        /// <summary>
        /// 订单创建时间， yyyyMMddHHmmss
        /// </summary>
        [DataMember(Name = "order_create_time")]
        public string OrderCreateTime
        {
            get { return _orderCreateTime; }
            set { _orderCreateTime = value; }
        }

        /// <summary>
        /// 商户订单号 与目标订单的商户号对应
        /// </summary>
        [DataMember(Name = "out_order_no")]
        public string OutOrderNo
        {
            get { return _outOrderNo; }
            set { _outOrderNo = value; }
        }

        /// <summary>
        /// 杉德平台业务流水号
        /// 四川杉德支付平台系统交易流水号
        /// </summary>
        [DataMember(Name = "plat_trx_no")]
        public string PlatTrxNo
        {
            get { return _platTrxNo; }
            set { _platTrxNo = value; }
        }

        /// <summary>
        /// 银联支付金融专网的业务流水号
        /// 四川银行账务交易流水号
        /// </summary>
        [DataMember(Name = "bank_order_no")]
        public string BankOrderNo
        {
            get { return _bankOrderNo; }
            set { _bankOrderNo = value; }
        }

        /// <summary>
        /// 退款金额， 以元为单位
        /// </summary>
        [DataMember(Name = "refund_amount")]
        public double RefundAmount
        {
            // A double in yuan, so an amount held in fen must be divided by 100; for example, 1050
            // fen becomes 10.5. A double cannot hold some decimal fractions, such as 0.1, exactly.
            get { return _refundAmount; }
            set { _refundAmount = value; }
        }

        /// <summary>
        /// 退款请求号,唯一。 建议拼写格式为： 商户号 + 退款总数
        /// </summary>
        [DataMember(Name = "refund_request_no")]
        public string RefundRequestNo
        {
            // The class neither generates nor checks this value, so its uniqueness rests entirely
            // on the caller.
            get { return _refundRequestNo; }
            set { _refundRequestNo = value; }
        }

        /// <summary>
        /// 商户门店编号
        /// </summary>
        [DataMember(Name = "store_id")]
        public string StoreId
        {
            get { return _storeId; }
            set { _storeId = value; }
        }

        /// <summary>
        /// 商户终端编号  POS机编号，必填
        /// </summary>
        [DataMember(Name = "terminal_id")]
        public string TerminalId
        {
            get { return _terminalId; }
            set { _terminalId = value; }
        }

        /// <summary>
        /// 操作员
        /// </summary>
        [DataMember(Name = "operator_id")]
        public string OperatorId
        {
            get { return _operatorId; }
            set { _operatorId = value; }
        }

        /// <summary>
        /// 退款原因
        /// </summary>
        [DataMember(Name = "refund_reason")]
        public string RefundReason
        {
            get { return _refundReason; }
            set { _refundReason = value; }
        }

        /// <summary>
        /// 请求侧的业务请求参数集合
        /// 字段 : 证件类型：cert_type、证件号码：cert_no、姓名：cert_name 、手机号：out_user_phone
        /// 示例： {'cert_type':'01' ,'cert_no':'110101190001010000','cert_name':'张三','out_user_phone':'13800000000'}
        /// </summary>
        [DataMember(Name = "req_reserved")]
        public string ReqReserved
        {
            // Sent as a single string, so the caller must first serialize the certificate and
            // phone fields into text; this class does not build or validate that text.
            get { return _reqReserved; }
            set { _reqReserved = value; }
        }

        /// <summary>
        /// Leaves every member at its default; no field is filled in or checked here.
        /// </summary>
        public SandPayRefundRequest()
        {

        }
    }
}
