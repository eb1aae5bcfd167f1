/*
 * Data contract for a Hangzhou Bank unified-order response. It adds order number, signature, token
 * pay data, bank serial number and response time to the inherited response code and message.
 */
using System;
using System.Runtime.Serialization;

namespace tordenia.UmsService.HZBank
{
    /// <summary>
    /// 杭州银行统一下单单响应类
    /// </summary>
    [Serializable]
    [DataContract]
    public class HZBankPayResponse : HZBankResponse
    {
        /// <summary>
        /// 订单号
        /// </summary>
        [DataMember(Name = "txnOrderId")]
        public string TxnOrderId { get; set; }

        /// <summary>
        /// 签名字段
        /// </summary>
        [DataMember(Name = "signAture")]
        public string SignAture { get; set; }

        /// <summary>
        /// 【控件产生的密文】
        /// </summary>
        [DataMember(Name = "txnTokenPayData")]
        public string TxnTokenPayData { get; set; }

        /// <summary>
        /// 【杭行分配的序列号】
        /// </summary>
        [DataMember(Name = "respTxnSsn")]
        public string RespTxnSsn { get; set; }

        /// <summary>
        /// 【收单行返回的交易时间】
        /// </summary>
        [DataMember(Name = "respTxnTime")]
        public string RespTxnTime { get; set; }

        public HZBankPayResponse() { }

        /// <summary>
        /// Builds a response from just a code and a message, so a result can be made without
        /// deserializing a bank reply. All the other fields stay null.
        /// </summary>
        public HZBankPayResponse(string respCode, string respMsg)
        {
            this.RespCode = respCode;
            this.RespMsg = respMsg;
        }
    }
}
