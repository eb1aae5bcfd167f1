/*
 * Models the refund result document, whose root is res. It holds a header with the merchant
 * number, flags, deal status and exception text, and an optional body of refund transaction items.
 * The refund call in the trade business class builds header-only instances of this type through
 * the two-argument constructor to report local failures. It deserializes real bank replies through
 * the parameterless constructor.
 */
using System;
using System.Collections.Generic;
using System.Xml.Serialization;
using System.Runtime.Serialization;
using tordenia.Util;
using System.Web;

namespace tordenia.UmsService.Boc
{
    /// <summary>
    /// 中国银行支付退款结果
    /// </summary>
    [DataContract]
    [XmlRoot("res")]
    public class BocRefundResponse
    {
        /// <summary>
        /// Needed by the deserializers, which create the object before they fill it from the reply
        /// XML.
        /// </summary>
        public BocRefundResponse() { }
        /// <summary>
        /// Builds a header-only response for failures detected before a reply could be parsed. Body
        /// stays null, so callers must check Head.DealStatus and Head.Exception before they touch
        /// Body.
        /// </summary>
        public BocRefundResponse(string dealStatus, String exception)
        {

            Head = new BocRefundResponseHead();
            Head.DealStatus = dealStatus;
            Head.Exception = exception;
        }
        #region 属性
        private BocRefundResponseHead _Head;
        [XmlElement("header")]
        [DataMember(Name = "header")]
        public BocRefundResponseHead Head
        {
            get { return _Head; }
            set { _Head = value; }
        }
        /// <summary>
        /// IsRequired is false, and the constructor-built failure responses never set it, so null
        /// is a normal value here.
        /// </summary>
        private BocRefundResponseBody _Body;
        [XmlElement("body")]
        [DataMember(Name = "body", IsRequired = false)]
        public BocRefundResponseBody Body
        {
            get { return _Body; }
            set { _Body = value; }
        }
        #endregion
    }
    [DataContract]
    [XmlRoot("header")]
    public class BocRefundResponseHead
    {
        #region 属性
        [XmlElement("merchantNo")]
        [DataMember(Name = "merchantNo")]
        public string MerchantNo { get; set; }
        [DataMember(Name = "returnActFlag")]
        [XmlElement("returnActFlag")]
        public string ReturnActFlag { get; set; }
        /// <summary>
        /// The refund caller sets this to "1" together with an exception message for signing,
        /// empty-reply and parse failures. A value from the bank arrives as a plain string.
        /// </summary>
        [DataMember(Name = "dealStatus")]
        [XmlElement("dealStatus")]
        public string DealStatus { get; set; }
        [DataMember(Name = "bodyFlag")]
        [XmlElement("bodyFlag")]
        public string BodyFlag { get; set; }
        [XmlElement("exception")]
        [DataMember(Name = "exception")]
        public string Exception { get; set; }
        #endregion
    }
    [DataContract]
    [XmlRoot("body")]
    public class BocRefundResponseBody
    {

        #region 属性
        /// <summary>
        /// XmlElement on a List makes each orderTrans element a direct child of body, with no
        /// wrapper element. Repeated orderTrans elements collect into this list in document order.
        /// </summary>
        private List<BocRefundResponseBodyItem> _OrderTrans;
        [XmlElement("orderTrans")]
        [DataMember(Name = "orderTrans", IsRequired = false)]
        public List<BocRefundResponseBodyItem> OrderTrans
        {
            get { return _OrderTrans; }
            set { _OrderTrans = value; }
        }
        #endregion
    }
    [DataContract]
    [XmlRoot("orderTrans")]
    public class BocRefundResponseBodyItem
    {
        #region 属性
        /// <summary>
        /// The element name mRefundSeq matches the refund request's field, so an item can be paired
        /// with the refund sequence sent for it.
        /// </summary>
        [DataMember(Name = "mRefundSeq")]
        [XmlElement("mRefundSeq")]
        public string RefundSeq { get; set; }
        [DataMember(Name = "curCode")]
        [XmlElement("curCode")]
        public string CurCode { get; set; }
        [DataMember(Name = "refundAmount")]
        [XmlElement("refundAmount")]
        public string RefundAmount { get; set; }
        [DataMember(Name = "orderNo")]
        [XmlElement("orderNo")]
        public string OrderNo { get; set; }
        [DataMember(Name = "orderSeq")]
        [XmlElement("orderSeq")]
        public string OrderSeq { get; set; }
        /// <summary>
        /// 原支付金额
        /// </summary>
        [XmlElement("orderAmount")]
        [DataMember(Name = "orderAmount", IsRequired = false)]
        public string OrderAmount { get; set; }
        /// <summary>
        /// 银行交易流水号
        /// </summary>
        [XmlElement("bankTranSeq")]
        [DataMember(Name = "bankTranSeq", IsRequired = false)]
        public string BankTranSeq { get; set; }
        /// <summary>
        /// 交易时间
        /// </summary>
        [XmlElement("tranTime")]
        [DataMember(Name = "tranTime", IsRequired = false)]
        public string TranTime { get; set; }
        /// <summary>
        /// 银联交易流水号
        /// </summary>
        [XmlElement("unionPaySeq")]
        [DataMember(Name = "unionPaySeq", IsRequired = false)]
        public string UnionPaySeq { get; set; }
        /// <summary>
        /// Each item may carry its own signature string. The type only stores it and does not check
        /// it.
        /// </summary>
        [DataMember(Name = "signData", IsRequired = false)]
        [XmlElement("signData")]
        public string SignData { get; set; }
        #endregion
    }
}
