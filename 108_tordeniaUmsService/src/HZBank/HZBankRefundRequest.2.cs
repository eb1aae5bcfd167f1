/*
 * Refund message for the HZBank channel, built on HZBankRequest and serialized under its lowercase
 * DataMember names. The constructor fixes the inherited transaction type, subtype and certificate
 * id. The caller fills the merchant name, the original order id, response serial number and
 * response time of the payment being refunded, and the amount.
 */
namespace tordenia.UmsService.HZBank
{
    using System.Xml.Serialization;
    using System.Runtime.Serialization;
    using tordenia.Util;

    /// <summary>
    /// 银联退款请求XML消息报文实体
    /// </summary>
    [DataContract]
    public class HZBankRefundRequest : HZBankRequest
    {
        /// <summary>
        /// 商家名称
        /// </summary>
        private string merName;

        /// <summary>
        /// 原交易订单号
        /// </summary>
        private string origTxnOrderId;

        /// <summary>
        /// 原响应交易流水号
        /// </summary>
        private string origRespTxnSsn;

        /// <summary>
        /// 原交易时间
        /// </summary>
        private string origRespTxnTime;

        /// <summary>
        /// 交易金额
        /// </summary>
        private string txnAmt;

        [DataMember(Name = "merName")]
        public string MerName
        {
            get { return this.merName; }
            set { this.merName = value; }
        }

        [DataMember(Name = "origTxnOrderId")]
        public string OrigTxnOrderId
        {
            get { return this.origTxnOrderId; }
            set { this.origTxnOrderId = value; }
        }

        [DataMember(Name = "origRespTxnSsn")]
        public string OrigRespTxnSsn
        {
            get { return this.origRespTxnSsn; }
            set { this.origRespTxnSsn = value; }
        }

        [DataMember(Name = "origRespTxnTime")]
        public string OrigRespTxnTime
        {
            get { return this.origRespTxnTime; }
            set { this.origRespTxnTime = value; }
        }

        /// <summary>
        /// Kept as a string, so its format and unit are whatever the caller supplies; nothing here
        /// converts or checks it.
        /// </summary>
        [DataMember(Name = "txnAmt")]
        public string TxnAmt
        {
            get { return this.txnAmt; }
            set { this.txnAmt = value; }
        }

        /// <summary>
        /// Every instance starts with these three inherited fields already set, so a refund needs
        /// no further type or certificate setup.
        /// </summary>
        public HZBankRefundRequest()
        {
            this.TxnType = "1008";
            this.TxnSubType = "100800";
            this.CertId = "17010100001";
        }
    }
}
