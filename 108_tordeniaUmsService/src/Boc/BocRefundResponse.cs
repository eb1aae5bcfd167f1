/*
 * Describes a refund response whose XML root is res, with a header giving merchant number, refund
 * mode, processing status, body flag and exception text, and an optional body listing refund
 * records. Each record holds refund sequence, currency, refund amount, order number and order
 * sequence, plus original amount, bank serial, time, UnionPay trace number and signature data. A
 * second constructor builds a header-only response from a status and an exception message.
 */
using System;
using System.Collections.Generic;
using System.Xml.Serialization;
using System.Runtime.Serialization;

namespace tordenia.UmsService.Boc
{
    /// <summary>
    /// With DataContractSerializer and no Order given, members are ordered by name, so body is
    /// expected before header.
    /// </summary>
    [XmlRoot(ElementName = "res")]
    [DataContract]
    public class BocRefundResponse
    {
        /// <summary>
        /// 头部
        /// </summary>
        [XmlElement(ElementName = "header")]
         [DataMember(Name = "header")]
        public BocRefundResponseHead Head { get; set; }
        /// <summary>
        /// 正文
        /// </summary>
        [XmlElement(ElementName = "body")]
         [DataMember(Name = "body", IsRequired = false)]
        public BocRefundResponseBody Body { get; set; }

        /// <summary>
        /// XmlSerializer needs a public parameterless constructor; this one leaves Head and Body
        /// null until the reader fills them.
        /// </summary>
        public BocRefundResponse()
        {

        }
        /// <summary>
        /// Creates a header-only response: passing "1" and a message gives Head.DealStatus "1" and
        /// Head.Exception set to that message, while Body stays null and MerchantNo, ReturnActFlag
        /// and BodyFlag stay null.
        /// </summary>
        public BocRefundResponse(string dealStatus, string exception)
        {
            // Head is null after construction, so it has to be created here before its fields can
            // be set.
            Head = new BocRefundResponseHead();
            Head.DealStatus = dealStatus;
            Head.Exception = exception;
        }
    }

    /// <summary>
    /// All header fields are strings, so dealStatus values such as 0, 1 or 2 are kept as the text
    /// received rather than as numbers.
    /// </summary>
    [XmlRoot(ElementName = "header")]
    [DataContract]
    public class BocRefundResponseHead
    {
        /// <summary>
        /// 商户号
        /// </summary>
        [XmlElement(ElementName = "merchantNo")]
         [DataMember(Name = "merchantNo")]
        public string MerchantNo { get; set; } 

        /// <summary>
        /// 退货方式（目前仅支持01标准退货模式）
        /// </summary>
        [XmlElement(ElementName = "returnActFlag")]
         [DataMember(Name = "returnActFlag")]
        public string ReturnActFlag { get; set; }

        /// <summary>
        /// 处理结果
        /// DealStatus为0表明请求正常处理成功，退货结果信息在Body中返回。
        /// DealStatus为2表示平台核心异常，需要退货确认。
        /// DealStatus为1表示发局业务异常，不需要退货确认。
        /// </summary>
        [XmlElement(ElementName = "dealStatus")]
        [DataMember(Name = "dealStatus")]
        public string DealStatus { get; set; } 

        /// <summary>
        /// 退货信息标识（B-退货信息在body中）
        /// </summary>
        [XmlElement(ElementName = "bodyFlag")]
         [DataMember(Name = "bodyFlag")]
        public string BodyFlag { get; set; } 

        /// <summary>
        /// 异常信息(正确时返回空)
        /// </summary>
        [XmlElement(ElementName = "exception")]
        [DataMember(Name = "exception")]
        public string Exception { get; set; } 
    }


    /// <summary>
    /// Because the list carries XmlElement rather than XmlArray, each orderTrans element sits
    /// directly under body with no wrapping element and may repeat; the item class's XmlRoot is not
    /// used in that position.
    /// </summary>
    [DataContract]
    [XmlRoot(ElementName = "body")]
    public class BocRefundResponseBody
    {
        /// <summary>
        /// 原交易信息
        /// </summary>
        [XmlElement(ElementName = "orderTrans")]
         [DataMember(Name = "orderTrans", IsRequired = false)]
        public List<BocRefundResponseBodyItem> OrderTrans { get; set; }
    }
    /// <summary>
    /// Amounts, currency and time are kept as strings, so no numeric or date parsing happens on
    /// reading; the last five members may be absent and then stay null.
    /// </summary>
    [XmlRoot(ElementName = "orderTrans")]
    [DataContract]
    public class BocRefundResponseBodyItem
    {
        /// <summary>
        /// 退款序号
        /// </summary>
        [XmlElement(ElementName = "mRefundSeq")]
         [DataMember(Name = "mRefundSeq")]
        public string RefundSeq { get; set; }

        /// <summary>
        /// 币种
        /// </summary>
        [XmlElement(ElementName = "curCode")]
         [DataMember(Name = "curCode")]
        public string CurCode { get; set; }

        /// <summary>
        /// 退款金额
        /// </summary>
        [XmlElement(ElementName = "refundAmount")]
        [DataMember(Name = "refundAmount")]
        public string RefundAmount { get; set; }

        /// <summary>
        /// 订单号
        /// </summary>
        [XmlElement(ElementName = "orderNo")]
         [DataMember(Name = "orderNo")]
        public string OrderNo { get; set; }

        /// <summary>
        /// 订单序号
        /// </summary>
        [XmlElement(ElementName = "orderSeq")]
         [DataMember(Name = "orderSeq")]
        public string OrderSeq { get; set; }

        // **************在退货成功的情况下返回以下信息******************

        /// <summary>
        /// 原交易金额
        /// </summary>
        [XmlElement(ElementName = "orderAmount")]
         [DataMember(Name = "orderAmount", IsRequired = false)]
        public string OrderAmount { get; set; }

        /// <summary>
        /// 原交易银行流水
        /// </summary>
        [XmlElement(ElementName = "bankTranSeq")]
         [DataMember(Name = "bankTranSeq", IsRequired = false)]
        public string BankTranSeq { get; set; }

        /// <summary>
        /// 原交易时间
        /// </summary>
        [XmlElement(ElementName = "tranTime")]
         [DataMember(Name = "tranTime", IsRequired = false)]
        public string TranTime { get; set; }

        /// <summary>
        /// 原交易中国银联的跟踪号
        /// </summary>
        [XmlElement(ElementName = "unionPaySeq")]
         [DataMember(Name = "unionPaySeq", IsRequired = false)]
        public string UnionPaySeq { get; set; }

        /// <summary>
        /// 签名数据；签名原串由退款序号、订单号、币种、退款金额 4个字段(使用连字符“-”连接)
        /// </summary>
        [XmlElement(ElementName = "signData")]
         [DataMember(Name = "signData", IsRequired = false)]
        public string SignData { get; set; }

    }
}
