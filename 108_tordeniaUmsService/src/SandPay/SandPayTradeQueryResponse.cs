/*
 * Query response for a scan-code payment, with data-contract members mapped to snake_case keys
 * such as sub_code and total_amount. RefundSuccessAmount, TotalAmount and BuyerPayAmount are
 * doubles, while SettleAmount is kept as a string. The req_reserved key is serialized from a
 * private string field and exposed through a double property that parses the text on read and
 * formats it on write. The two-argument constructor fills only the business result code and
 * description.
 */
using System.Globalization;
using System.Runtime.Serialization;

namespace tordenia.UmsService.SandPay
{
    /// <summary>
    /// 杉德通扫码付款—查询响应信息
    /// </summary>
    [DataContract]
    public class SandPayTradeQueryResponse
    {
        #region 属性定义

        /// <summary>
        /// 业务结果码
        /// </summary>
        [DataMember(Name = "sub_code")]
        public string SubCode
        {
            get;
            set;
        }

        /// <summary>
        /// 业务结果描述
        /// </summary>
        [DataMember(Name = "sub_msg")]
        public string SubMsg
        {
            get;
            set;
        }

        /// <summary>
        /// 是否取消标记
        /// </summary>
        [DataMember(Name = "is_cancel")]
        public string IsCancel
        {
            get;
            set;
        }

        /// <summary>
        /// us001，D0
        /// </summary>
        [DataMember(Name = "is_fund_auth_pay")]
        public string IsFundAuthPay
        {
            get;
            set;
        }

        /// <summary>
        /// 是否退款：Y：是；N：否
        /// </summary>
        [DataMember(Name = "is_refund")]
        public string IsRefund
        {
            get;
            set;
        }
        /// <summary>
        /// 已退款金额（元）  实际退款，实际退款的含义是支付方式或支付通道在平台以外的方式进行的退款，不含平台内部做的冲正、撤销等操作
        /// </summary>
        [DataMember(Name = "refund_success_amount")]
        public double RefundSuccessAmount
        {
            // A double, so a missing key deserializes to 0, and a 0 here cannot show whether the
            // amount was absent or really zero.
            get;
            set;
        }

        /// <summary>
        /// 总的支付金额（元），含支持优惠券等金额。
        /// </summary>
        [DataMember(Name = "total_amount")]
        public double TotalAmount
        {
            get;
            set;
        }

        /// <summary>
        /// 支付宝交易号
        /// </summary>
        [DataMember(Name = "out_order_no")]
        public string OutOrderNo
        {
            get;
            set;
        }

        /// <summary>
        /// 平台交易流水号
        /// </summary>
        [DataMember(Name = "plat_trx_no")]
        public string PlatTrxNo
        {
            get;
            set;
        }
        /// <summary>
        /// 银行订单号（如果存在银行订单会返回）
        /// </summary>
        [DataMember(Name = "bank_order_no")]
        public string BankOrderNo
        {
            get;
            set;
        }

        /// <summary>
        /// 微信支付订单号
        /// </summary>
        [DataMember(Name = "bank_trx_no")]
        public string BankTrxNo
        {
            get;
            set;
        }
        /// <summary>
        /// 买家支付宝用户号
        /// </summary>
        [DataMember(Name = "buyer_id")]
        public string BuyerId
        {
            get;
            set;
        }

        /// <summary>
        /// 交易完成时间，格式为yyyyMMddHHmmss
        /// </summary>
        [DataMember(Name = "success_time")]
        public string SuccessTime
        {
            get;
            set;
        }

        /// <summary>
        /// 清算金额(元)  平台内记账金额，清算金额不包含优惠券金额，以单笔订单为维度
        /// </summary>
        [DataMember(Name = "settle_amount")]
        public string SettleAmount
        {
            // Unlike the other amounts this is text and is passed through unparsed.
            get;
            set;
        }

        /// <summary>
        /// 二维码微信支付宏码目前填写WXQR或ALIQR，下单时必填
        /// </summary>
        [DataMember(Name = "pay_way_code")]
        public string PayWayCode
        {
            get;
            set;
        }

        /// <summary>
        /// 交易方式.二维码交易：Qrcode
        /// </summary>
        [DataMember(Name = "pay_mode_code")]
        public string PayModeCode
        {
            get;
            set;
        }
        /// <summary>
        /// 渠道给杉德的通道代码。下单时由杉德统一指定传入。
        /// </summary>
        [DataMember(Name = "bank_way_code")]
        public string BankWayCode
        {
            get;
            set;
        }

        /// <summary>
        /// 买家实付总金额（元）  买家实际付款，等于总金额扣除优惠券金额
        /// </summary>
        [DataMember(Name = "buyer_pay_amount")]
        public double BuyerPayAmount
        {
            get;
            set;
        }

        /// <summary>
        /// 商户扩展字段。查询时原样返回。
        /// </summary>
        [DataMember(Name = "req_reserved")]
        private string reqReservedText;

        /// <summary>
        /// This property is not a data member, because the serialized value lives in
        /// reqReservedText and is converted on each read. For example, the text "12.5" reads as
        /// 12.5, while null or "abc" reads as 0, so a 0 here does not separate a missing value from
        /// a real zero.
        /// </summary>
        public double ReqReserved
        {
            // Declared as a double. The raw text is kept as returned; text that does not parse as a
            // number reads as 0 here.
            get
            {
                double value;
                // Float style with InvariantCulture accepts a dot decimal point, a sign,
                // surrounding spaces and exponent form, so "1e3" reads as 1000. A comma decimal
                // such as "12,5" fails and gives 0.
                return double.TryParse(reqReservedText, NumberStyles.Float, CultureInfo.InvariantCulture, out value) ? value : 0;
            }
            // Format R writes enough digits to parse back to the same double; 0.1 is stored as
            // "0.1". Setting the property replaces whatever text was received.
            set { reqReservedText = value.ToString("R", CultureInfo.InvariantCulture); }
        }
        #endregion 属性定义

        #region 构造函数

        /// <summary>
        /// 默认构造函数
        /// </summary>
        public SandPayTradeQueryResponse()
        {
        }

        /// <summary>
        /// 带参数的构造函数
        /// </summary>
        public SandPayTradeQueryResponse(string respCode, string respMsg)
        {
            // The codes go into the business result fields SubCode and SubMsg; every other member
            // keeps its default.
            this.SubCode = respCode;
            this.SubMsg = respMsg;
        }
        #endregion
    }
}
