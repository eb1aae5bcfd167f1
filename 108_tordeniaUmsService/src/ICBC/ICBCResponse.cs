/*
 * Data contracts for a refund-query reply. An outer envelope carries the business payload next to
 * a sign string, and the inner class holds the payload fields under their snake_case wire names.
 * Every payload value, amounts included, stays a string, so callers must parse any number
 * themselves.
 */
using System;
using System.Runtime.Serialization;
using System.Xml.Serialization;

namespace tordenia.UmsService.ICBC
{
    /// <summary>
    /// The outer object has two members. ResponseBizContent is deserialized into the nested payload
    /// type, and Sign stays beside it as a separate sibling value.
    /// </summary>
    [Serializable]
    [DataContract]
    public class ICBCRefundQueryResponse
    {
        /// <summary>
        /// The payload is a nested object here, so any sign check needs the payload's serialized
        /// text, not this parsed object.
        /// </summary>
        [DataMember(Name = "response_biz_content")]
        public ICBCRefundQueryResponseData ResponseBizContent { get; set; }

        [DataMember(Name = "sign")]
        public string Sign { get; set; }
    }

    [Serializable]
    [DataContract]
    public class ICBCRefundQueryResponseData
    {
        /// <summary>
        /// These two fields omit EmitDefaultValue, so serializing writes them as null when unset
        /// instead of dropping them.
        /// </summary>
        [DataMember(Name = "return_code")]
        public string ReturnCode { get; set; }

        [DataMember(Name = "return_msg")]
        public string ReturnMsg { get; set; }

        /// <summary>
        /// EmitDefaultValue = false drops null fields from serialized output. IsRequired = false
        /// lets incoming JSON leave them out without a deserialization error.
        /// </summary>
        [DataMember(Name = "msg_id", EmitDefaultValue = false, IsRequired = false)]
        public string MsgId { get; set; }

        [DataMember(Name = "out_trade_no", EmitDefaultValue = false, IsRequired = false)]
        public string OutTradeNo { get; set; }

        [DataMember(Name = "cust_id", EmitDefaultValue = false, IsRequired = false)]
        public string CustId { get; set; }

        [DataMember(Name = "reject_no", EmitDefaultValue = false, IsRequired = false)]
        public string RejectNo { get; set; }

        [DataMember(Name = "real_reject_amt", EmitDefaultValue = false, IsRequired = false)]
        public string RealRejectAmt { get; set; }

        [DataMember(Name = "card_no", EmitDefaultValue = false, IsRequired = false)]
        public string CardNo { get; set; }

        [DataMember(Name = "reject_amt", EmitDefaultValue = false, IsRequired = false)]
        public string RejectAmt { get; set; }

        [DataMember(Name = "reject_point", EmitDefaultValue = false, IsRequired = false)]
        public string RejectPoint { get; set; }

        [DataMember(Name = "reject_ecoupon", EmitDefaultValue = false, IsRequired = false)]
        public string RejectEcoupon { get; set; }

        [DataMember(Name = "reject_mer_disc_amt", EmitDefaultValue = false, IsRequired = false)]
        public string RejectMerDiscAmt { get; set; }

        [DataMember(Name = "reject_bank_disc_amt", EmitDefaultValue = false, IsRequired = false)]
        public string RejectBankDiscAmt { get; set; }

        [DataMember(Name = "order_id", EmitDefaultValue = false, IsRequired = false)]
        public string OrderId { get; set; }

        [DataMember(Name = "order_channel", EmitDefaultValue = false, IsRequired = false)]
        public string OrderChannel { get; set; }

        [DataMember(Name = "refund_detail", EmitDefaultValue = false, IsRequired = false)]
        public string RefundDetail { get; set; }
    }
}
