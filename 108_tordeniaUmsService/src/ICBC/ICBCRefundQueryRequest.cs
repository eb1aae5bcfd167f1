/*
 * Query request for a refund record that names the customer, the merchant, the record number and
 * either the merchant's or the bank's refund order number.
 */
using System;
using System.Runtime.Serialization;

namespace tordenia.UmsService.ICBC
{
    /// <summary>
    /// OutTradeNo and OrderId use EmitDefaultValue = false, so a null one is left out of the
    /// output. The rule that one of them must be set is not checked here.
    /// </summary>
    [Serializable]
    [DataContract]
    public class ICBCRefundQueryRequest
    {
        /// <summary>
        /// 建行账户系统唯一用户标识
        /// </summary>
        [DataMember(Name = "cust_id")]
        public string CustId { get; set; }

        /// <summary>
        /// 建行分配给商户的编号
        /// </summary>
        [DataMember(Name = "mer_id")]
        public string MerId { get; set; }

        /// <summary>
        /// 商户退款订单号
        /// 订单号和订单ID必须填写一个
        /// </summary>
        [DataMember(Name = "out_trade_no", EmitDefaultValue = false, IsRequired = false)]
        public string OutTradeNo { get; set; }

        /// <summary>
        /// 建行退款订单号
        /// 订单号和订单ID必须填写一个
        /// </summary>
        [DataMember(Name = "order_id", EmitDefaultValue = false, IsRequired = false)]
        public string OrderId { get; set; }

        /// <summary>
        /// 需要查询的退款记录编号
        /// </summary>
        [DataMember(Name = "reject_no")]
        public string RejectNo { get; set; }
    }
}
