/*
 * Data contract for a callback body from the bank side, adding order, bank-transaction and
 * settlement fields to the members it inherits from HZBankResponse. Each added member sets
 * EmitDefaultValue to false, so a null field is left out when serialized, and a key missing from
 * incoming data leaves its property null.
 */
using System.Runtime.Serialization;

namespace tordenia.UmsService.HZBank
{
    [DataContract]
    public class HZBankCallbackRequest : HZBankResponse
    {
        /// <summary>
        /// All values, including times and amounts, stay as strings, and nothing here parses the
        /// yyyyMMddHHmmss or yyyyMMdd formats or checks lengths.
        /// </summary>
        private string txnOrderId;
        private string txnOrderTime;
        private string respTxnSsn;
        private string respTxnTime;
        private string settleAmt;
        private string settleCcyType;
        /// <summary>
        /// The settlement fields are required only for normal trades, so a callback may arrive
        /// without them and leave these properties null.
        /// </summary>
        private string settleDate;

        /// <summary> 
        /// 【txnOrderId】 支付或退款流水号 【自动生成】 交易平台生成(1)，位数为20位(2)，系统唯一(3) 
        /// </summary>
        [DataMember(Name = "txnOrderId", EmitDefaultValue = false)]
        public string TxnOrderId
        {
            get { return txnOrderId; }
            set { txnOrderId = value; }
        }

        /// <summary> 
        /// 【txnOrderTime】 交易请求时间 【自动生成】 交易平台生成(1)，v2.0版本新增字段(2)，格式（yyyyMMddHHmmss） 
        /// </summary>
        [DataMember(Name = "txnOrderTime", EmitDefaultValue = false)]
        public string TxnOrderTime
        {
            get { return txnOrderTime; }
            set { txnOrderTime = value; }
        }

        /// <summary> 
        /// 【respTxnSsn】 交易流水号 【必输】 客户端：不需要处理 
        /// 平台端：银行返回的8数字的交易号，交易在银行端唯一标识 
        /// </summary>
        [DataMember(Name = "respTxnSsn", EmitDefaultValue = false)]
        public string RespTxnSsn
        {
            get { return respTxnSsn; }
            set { respTxnSsn = value; }
        }

        /// <summary> 
        /// 【respTxnTime】 交易流水时间 【必输】 客户端：不需要处理 平台端：银行返回的订单时间，格式（yyyyMMddHHmmss） 
        /// </summary>
        [DataMember(Name = "respTxnTime", EmitDefaultValue = false)]
        public string RespTxnTime
        {
            get { return respTxnTime; }
            set { respTxnTime = value; }
        }

        /// <summary> 
        /// 【settleAmt】 清算金额 【正常交易时必输】 不超过18位，保留两位小数，单位 元(1) 
        /// </summary>
        [DataMember(Name = "settleAmt", EmitDefaultValue = false)]
        public string SettleAmt
        {
            // SettleAmt is text in yuan with two decimals, for example "12.50", unlike the
            // cent-based string amounts in the Cmb request, so amounts from the two sources need
            // converting before they are compared.
            get { return settleAmt; }
            set { settleAmt = value; }
        }

        /// <summary> 
        /// 【settleCcyType】 清算币种 【正常交易时必输】 
        /// </summary>
        [DataMember(Name = "settleCcyType", EmitDefaultValue = false)]
        public string SettleCcyType
        {
            get { return settleCcyType; }
            set { settleCcyType = value; }
        }

        /// <summary> 
        /// 【settleDate】 清算日期 【自动生成】 杭州银行提供，格式（yyyyMMdd） 
        /// </summary>
        [DataMember(Name = "settleDate", EmitDefaultValue = false)]
        public string SettleDate
        {
            get { return settleDate; }
            set { settleDate = value; }
        }
    }
}
