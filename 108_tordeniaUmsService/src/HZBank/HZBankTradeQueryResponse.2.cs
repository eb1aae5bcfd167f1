/*
 * Carries the HZBank answer to a trade query. It holds the common response code and message from
 * HZBankResponse, plus the result of the original transaction: its order identifiers, status,
 * serial number, times, and settlement amount, currency and date. Each field is a plain string
 * bound to a lowercase DataMember name, so values arrive exactly as sent and nothing here parses
 * or checks them.
 */
using System.Runtime.Serialization;

namespace tordenia.UmsService.HZBank
{
    /// <summary>
    /// 查询结果返回信息包装对象
    /// </summary>
    [DataContract]
    public class HZBankTradeQueryResponse : HZBankResponse
    {
        /// <summary>
        /// 原交易返回码
        /// </summary>
        private string origRespCode;

        /// <summary>
        /// 原交易返回信息
        /// </summary>
        private string origRespMsg;

        /// <summary>
        /// 交易订单号
        /// </summary>
        private string txnOrderId;

        /// <summary>
        /// 原交易订单号
        /// </summary>
        private string origTxnOrderId;

        /// <summary>
        /// 原交易订单时间
        /// </summary>
        private string origTxnOrderTime;

        /// <summary>
        /// 订单状态
        /// </summary>
        private string orderStat;

        /// <summary>
        /// 原响应交易流水号
        /// </summary>
        private string origRespTxnSsn;

        /// <summary>
        /// 原响应交易时间
        /// </summary>
        private string origRespTxnTime;

        /// <summary>
        /// 原交易结算金额
        /// </summary>
        private string origSettleAmt;

        /// <summary>
        /// 原交易结算币种
        /// </summary>
        private string origSettleCcyType;

        /// <summary>
        /// 原交易结算日期
        /// </summary>
        private string origSettleDate;

        /// <summary>
        /// Kept separate from the inherited RespCode, so one response can carry both the code of
        /// the query call and the code reported for the original transaction.
        /// </summary>
        [DataMember(Name = "origRespCode")]
        public string OrigRespCode
        {
            get { return this.origRespCode; }
            set { this.origRespCode = value; }
        }

        [DataMember(Name = "origRespMsg")]
        public string OrigRespMsg
        {
            get { return this.origRespMsg; }
            set { this.origRespMsg = value; }
        }

        [DataMember(Name = "txnOrderId")]
        public string TxnOrderId
        {
            get { return this.txnOrderId; }
            set { this.txnOrderId = value; }
        }

        [DataMember(Name = "origTxnOrderId")]
        public string OrigTxnOrderId
        {
            get { return this.origTxnOrderId; }
            set { this.origTxnOrderId = value; }
        }

        [DataMember(Name = "origTxnOrderTime")]
        public string OrigTxnOrderTime
        {
            get { return this.origTxnOrderTime; }
            set { this.origTxnOrderTime = value; }
        }

        /// <summary>
        /// The order status is kept verbatim as a string and is not mapped to any enum here.
        /// </summary>
        [DataMember(Name = "orderStat")]
        public string OrderStat
        {
            get { return this.orderStat; }
            set { this.orderStat = value; }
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
        /// The settlement amount stays a string, so any arithmetic needs an explicit parse by the
        /// caller.
        /// </summary>
        [DataMember(Name = "origSettleAmt")]
        public string OrigSettleAmt
        {
            get { return this.origSettleAmt; }
            set { this.origSettleAmt = value; }
        }

        [DataMember(Name = "origSettleCcyType")]
        public string OrigSettleCcyType
        {
            get { return this.origSettleCcyType; }
            set { this.origSettleCcyType = value; }
        }

        [DataMember(Name = "origSettleDate")]
        public string OrigSettleDate
        {
            get { return this.origSettleDate; }
            set { this.origSettleDate = value; }
        }

        /// <summary>
        /// Leaves every field null until a serializer or a caller sets it.
        /// </summary>
        public HZBankTradeQueryResponse() { }

        /// <summary>
        /// Sets only the inherited RespCode and RespMsg; the eleven query-specific fields stay
        /// null, so a reply built this way reports no order status or settlement data.
        /// </summary>
        public HZBankTradeQueryResponse(string respCode, string respMsg)
        {
            this.RespCode = respCode;
            this.RespMsg = respMsg;
        }
    }
}
