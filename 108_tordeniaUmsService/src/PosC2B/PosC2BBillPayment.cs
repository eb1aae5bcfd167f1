/*
 * Payment details nested in a C2B bill query reply. Every member uses EmitDefaultValue = false, so
 * unset strings and integer amounts are left out of serialized output. Amounts are ints and times
 * are plain strings, with no parsing or validation in this class.
 */
using System.Runtime.Serialization;

namespace tordenia.UmsService.PosC2B
{
    [DataContract]
    public class PosC2BBillPayment
    {
        /// <summary>
        /// The member name is mapped to camelCase JSON keys through DataMember names, not through
        /// the property name.
        /// </summary>
        [DataMember(Name = "merOrderId", EmitDefaultValue = false)]
        public string MerOrderId { get; set; }

        [DataMember(Name = "billBizType", EmitDefaultValue = false)]
        public string BillBizType { get; set; }

        [DataMember(Name = "paySeqId", EmitDefaultValue = false)]
        public string PaySeqId { get; set; }

        /// <summary>
        /// For these ints, EmitDefaultValue = false drops the value 0 as well as unset ones. A
        /// TotalAmount of 0 therefore produces no totalAmount key, and a missing key deserializes
        /// back to 0.
        /// </summary>
        [DataMember(Name = "totalAmount", EmitDefaultValue = false)]
        public int TotalAmount { get; set; }

        [DataMember(Name = "buyerPayAmount", EmitDefaultValue = false)]
        public int BuyerPayAmount { get; set; }

        [DataMember(Name = "invoiceAmount", EmitDefaultValue = false)]
        public int InvoiceAmount { get; set; }

        [DataMember(Name = "discountAmount", EmitDefaultValue = false)]
        public int DiscountAmount { get; set; }

        [DataMember(Name = "buyerId", EmitDefaultValue = false)]
        public string BuyerId { get; set; }

        [DataMember(Name = "buyerUsername", EmitDefaultValue = false)]
        public string BuyerUsername { get; set; }

        /// <summary>
        /// PayDetail is held as an opaque string, and this class does not parse any structure
        /// inside it.
        /// </summary>
        [DataMember(Name = "payDetail", EmitDefaultValue = false)]
        public string PayDetail { get; set; }
    
        [DataMember(Name = "payTime", EmitDefaultValue = false)]
        public string PayTime { get; set; }

        [DataMember(Name = "settleDate", EmitDefaultValue = false)]
        public string SettleDate { get; set; }

        [DataMember(Name = "status", EmitDefaultValue = false)]
        public string Status { get; set; }

        [DataMember(Name = "targetOrderId", EmitDefaultValue = false)]
        public string TargetOrderId { get; set; }

        [DataMember(Name = "targetSys", EmitDefaultValue = false)]
        public string TargetSys { get; set; }
    }
}
