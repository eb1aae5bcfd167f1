/*
 * Refund request data for the bank. It extends the base request with the refund sequence, currency
 * code, refund amount, order number and signature. The refund method fills the business fields
 * first, builds the signing string from the request, and only then stores the signature in
 * SignData.
 */
using System.Xml.Serialization;
using System.Xml;
using System.Runtime.Serialization;
using tordenia.Util;

namespace tordenia.UmsService.Boc
{
    [DataContract]
    [XmlRoot("Document")]
    public class BocRefundRequest : BocC2BRequest
    {
        #region 属性
        /// <summary>
        /// Merchant-side refund sequence. The bank echoes it back as mRefundSeq in each refund
        /// result item.
        /// </summary>
        private string _RefundSeq;
        /// <summary>
        /// 商户系统的退款流水号
        /// </summary>
        [XmlElement("mRefundSeq")]
        [DataMember(Name = "mRefundSeq")]
        public string RefundSeq
        {
            get { return _RefundSeq; }
            set { _RefundSeq = value; }
        }
        private string _CurCode;
        /// <summary>
        /// 接口传支付金额的币种
        /// </summary>
        [XmlElement("curCode")]
        [DataMember(Name = "curCode")]
        public string CurCode
        {
            get { return _CurCode; }
            set { _CurCode = value; }
        }
        /// <summary>
        /// Text rather than a number. The refund method formats it with two decimals, so 12.5m is
        /// sent as "12.50".
        /// </summary>
        private string _RefundAmount;
        /// <summary>
        /// 支付退款请求的金额
        /// </summary>
        [XmlElement("refundAmount")]
        [DataMember(Name = "refundAmount")]
        public string RefundAmount
        {
            get { return _RefundAmount; }
            set { _RefundAmount = value; }
        }
        private string _OrderNo;
        /// <summary>
        /// 商户系统的订单号
        /// </summary>
        [DataMember(Name = "orderNo")]
        [XmlElement("orderNo")]
        public string OrderNo
        {
            get { return _OrderNo; }
            set { _OrderNo = value; }
        }
        /// <summary>
        /// Stays null while the signing string is built, and is assigned only after signing
        /// succeeds. A request that fails signing is never sent.
        /// </summary>
        private string _SignData;
        [XmlElement("signData")]
        [DataMember(Name = "signData")]
        public string SignData
        {
            get { return _SignData; }
            set { _SignData = value; }
        }
        #endregion

        /// <summary>
        /// Every refund request starts with currency code "001" unless a caller replaces it before
        /// signing.
        /// </summary>
        public BocRefundRequest()
        {
            CurCode = "001";
        }
    }
}
