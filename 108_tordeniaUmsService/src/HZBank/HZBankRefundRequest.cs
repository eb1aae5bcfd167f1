using Newtonsoft.Json;

namespace tordenia.UmsService.HZBank
{
    /// <summary>
    /// 在杭州银行交易退款(支付退款)--请求对象
    /// </summary>
    [System.Runtime.Serialization.DataContract]
    public class HZBankRefundRequest:HZBankRequest
    {        
        /// <summary>
        /// 交易退款请求对象构造函数
        /// </summary>
        public HZBankRefundRequest()
        {
            //交易类型 退款交易类型=1008
            this.TxnType = "1008";
            //交易子类型  退款交易 固定值=100800
            this.TxnSubType = "100800";
            //渠道机构代码
            this.CertId = "17010100001";
        }
                       
        /// <summary>
        /// 商户简称
        /// </summary>
        [System.Runtime.Serialization.DataMember(Name = "merName")]
        public string MerName { get; set; }       
      
        /// <summary>
        /// 原商户订单号
        /// </summary>
        [System.Runtime.Serialization.DataMember(Name = "origTxnOrderId")]
        public string OrigTxnOrderId { get; set; }

        /// <summary>
        /// 原系统受理编号
        /// </summary>
        [System.Runtime.Serialization.DataMember(Name = "origRespTxnSsn")]
        public string OrigRespTxnSsn { get; set; }

        /// <summary>
        /// 原系统受理时间
        /// </summary>
        [System.Runtime.Serialization.DataMember(Name = "origRespTxnTime")]
        public string OrigRespTxnTime { get; set; }

        /// <summary>
        /// 交易金额
        /// </summary>
        [System.Runtime.Serialization.DataMember(Name = "txnAmt")]
        public string TxnAmt { get; set; }    
    }
}
