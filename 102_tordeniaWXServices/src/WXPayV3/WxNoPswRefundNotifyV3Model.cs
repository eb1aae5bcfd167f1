/*
 * Data contract for a refund notification payload: merchant and order ids, refund ids and status,
 * success time, receiving account and amounts. Property names match the payload keys directly.
 * With DataContractSerializer, a member marked IsRequired true that is absent fails
 * deserialization; transaction_id and success_time may be missing.
 */
using log4net;
using Newtonsoft.Json.Linq;
using System;
using System.Runtime.Serialization;

namespace tordenia.WXServices.WXPayV3
{
    [Serializable]
    [DataContract]
    public class WxNoPswRefundNotifyV3Model
    {
        [DataMember(IsRequired = true)]
        public string mchid { get; set; }

        [DataMember(IsRequired = true)]
        public string out_trade_no { get; set; }

        [DataMember(IsRequired = false)]
        public string transaction_id { get; set; }

        [DataMember(IsRequired = true)]
        public string out_refund_no { get; set; }

        [DataMember(IsRequired = true)]
        public string refund_id { get; set; }

        [DataMember(IsRequired = true)]
        public string refund_status { get; set; }

        [DataMember(IsRequired =false)]
        public string success_time { get; set; }

        [DataMember(IsRequired =true)]
        public string user_received_account { get; set; }

        /// <summary>
        /// Nested object carrying the four integer amounts: total, refund, payer_total and
        /// payer_refund.
        /// </summary>
        [DataMember(IsRequired =true)]
        public RefundAmountNotify amount { get; set; }
    }
    public class RefundAmountNotify
    {
        [DataMember(IsRequired =true)]
        public int total { get; set; }

        [DataMember(IsRequired = true)]
        public int refund { get; set; }

        [DataMember(IsRequired = true)]
        public int payer_total { get; set; }

        [DataMember(IsRequired = true)]
        public int payer_refund { get; set; }
    }
}
