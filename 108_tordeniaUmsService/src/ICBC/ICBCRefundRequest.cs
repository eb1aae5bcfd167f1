#region using

//----------------------------------
using System;
using System.Runtime.Serialization;
//----------------------------------

#endregion

namespace tordenia.UmsService.ICBC
{
    /// <summary>
    /// Refund payload mapped to snake_case wire names; CustId, OutTradeNo and OrderId are omitted
    /// when null, and the other five members are always written, null or not.
    /// </summary>
    [Serializable]
    [DataContract]
    public class ICBCRefundRequest
    {
        [DataMember(Name = "cust_id", EmitDefaultValue = false, IsRequired = false)]
        public string CustId { get; set; }

        [DataMember(Name = "mer_id")]
        public string MerId { get; set; }

        [DataMember(Name = "out_trade_no", EmitDefaultValue = false, IsRequired = false)]
        public string OutTradeNo { get; set; }

        [DataMember(Name = "order_id", EmitDefaultValue = false, IsRequired = false)]
        public string OrderId { get; set; }

        [DataMember(Name = "reject_no")]
        public string RejectNo { get; set; }

        /// <summary>
        /// The amount is plain text, so its format is whatever the caller supplies; nothing in this
        /// type parses or checks it.
        /// </summary>
        [DataMember(Name = "reject_amt")]
        public string RejectAmt { get; set; }

        [DataMember(Name = "oper_id")]
        public string OperId { get; set; }

        [DataMember(Name = "merattach")]
        public string Merattach { get; set; }
    }
}
