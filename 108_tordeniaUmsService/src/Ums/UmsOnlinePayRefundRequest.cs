/*
 * Carries a refund request for a scan payment, in data-contract form; the amount, reserved and
 * signature fields are also tagged for XmlSerializer. OutTradeNo goes out under the wire name
 * OrderNo. Both constructors set the same fixed transaction type, charset and version. The
 * parameterized one also passes the merchant code to UmsOnlinePayRequestBase and stores the
 * original order date as text from DateUtil.ToShortText. Neither constructor sets SignMsg or
 * Reserved.
 */
using System;
using System.Runtime.Serialization;
using System.Xml.Serialization;
using tordenia.Util;

namespace tordenia.UmsService.Ums
{
    /// <summary>
    ///     退货交易请求
    /// </summary>
    [Serializable, DataContract]
    public class UmsOnlinePayRefundRequest : UmsOnlinePayRequestBase
    {
        /// <summary>
        /// 交易代码（退款为40301）
        /// </summary>
        public const string TRANS_ID = "40301";

        /// <summary>
        ///     交易类型（31-银联扫码退货）
        /// </summary>
        [DataMember(Name = "TranType")]
        public string TranType { get; set; }

        /// <summary>
        ///     中文字符集
        /// </summary>
        [DataMember(Name = "JavaCharset")]
        public string JavaCharset { get; set; }

        /// <summary>
        ///     版本号
        /// </summary>
        [DataMember(Name = "Version")]
        public string Version { get; set; }

        /// <summary>
        /// 退款流水号
        /// </summary>
        [DataMember(Name = "RefundNo")]
        public string RefundNo { get; set; }

        /// <summary>
        ///     原订单号（即申请扫码支付时返回的订单号）
        /// </summary>
        [DataMember(Name = "OrderNo")]
        public string OutTradeNo { get; set; }

        /// <summary>
        ///     原订单日期（即申请扫码支付时返回的商户日期）
        /// </summary>
        [DataMember(Name = "ShoppingDate")]
        public string ShoppingDate { get; set; }

        /// <summary>
        ///     原订单金额，格式为（数字最大12位）
        /// </summary>
        [DataMember(Name = "PayAmount")]
        [XmlElement("PayAmount")]
        public decimal PayAmount { get; set; }

        /// <summary>
        ///     退款金额，格式为（数字最大12位）
        /// </summary>
        [XmlElement("RefundAmount")]
        [DataMember(Name = "RefundAmount")]
        public decimal RefundAmount { get; set; }

        /// <summary>
        /// 商户保留域
        /// </summary>
        [XmlElement("Reserved")]
        [DataMember(Name = "Reserved")]
        public string Reserved { get; set; }

        /// <summary>
        ///     签名信息
        /// </summary>
        [DataMember(Name = "SignMsg")]
        [XmlElement("SignMsg")]
        public string SignMsg { get; set; }

        /// <summary>
        /// The data-contract serializer does not run this constructor when it deserializes, so
        /// these defaults apply only to objects created in code; the order fields stay null and
        /// both amounts stay 0.
        /// </summary>
        public UmsOnlinePayRefundRequest()
        {
            TranType = "31";
            JavaCharset = "UTF-8";
            Version = "V36";
        }

        /// <summary>
        /// 构造函数
        /// </summary>
        /// <param name="merCode">商户代码</param>
        /// <param name="refundNo">退款流水号</param>
        /// <param name="shoppingDate">原订单时间</param>
        /// <param name="outTradeNo">原订单流水号</param>
        /// <param name="amount">原支付金额</param>
        /// <param name="refundAmount">退款金额</param>
        public UmsOnlinePayRefundRequest(string merCode, string refundNo, string outTradeNo, DateTime shoppingDate, decimal amount, decimal refundAmount)
            : base(merCode)
        {
            // These defaults are repeated because this constructor chains to base(merCode) and not
            // to this(), so a changed default has to be edited in both constructors.
            TranType = "31";
            JavaCharset = "UTF-8";
            Version = "V36";

            // The arguments follow the signature order (refundNo, outTradeNo, shoppingDate), which
            // differs from the order of the param tags above.
            RefundNo = refundNo;
            OutTradeNo = outTradeNo;
            // The date is stored as text, so its format is whatever DateUtil.ToShortText produces.
            ShoppingDate = DateUtil.ToShortText(shoppingDate);
            // Both amounts are stored as given, without comparing them to each other or checking
            // the 12-digit limit noted on the fields.
            PayAmount = amount;
            RefundAmount = refundAmount;
        }
    }
}
