/*
 * Carries a pending-payment request as a data contract: the entry record and card identifiers, the
 * entry, exit and charge times, the calculation type and ID, the order number and two decimal
 * amounts.
 */
using System;
using System.Runtime.Serialization;

namespace tordenia.os.Park.Order
{
    /// <summary>
    /// 待缴费参数
    /// </summary>
    [DataContract]
    public class ZenrerioWaitPost
    {
        [DataMember]
        public long CardInId { get; set; }

        [DataMember]
        public string CardNo { get; set; }

        [DataMember]
        public int CalcType { get; set; }

        [DataMember]
        public DateTime InDateTime { get; set; }

        /// <summary>
        /// Only OutDateTime is nullable, so a request can be built before the vehicle has left,
        /// while InDateTime and ChargeDateTime always hold a value.
        /// </summary>
        [DataMember]
        public DateTime? OutDateTime { get; set; }

        [DataMember]
        public DateTime ChargeDateTime { get; set; }

        [DataMember]
        public string CardId { get; set; }

        [DataMember]
        public int CalcID { get; set; }

        [DataMember]
        public string OrderNo { get; set; }

        [DataMember]
        public decimal Amount { get; set; }
        [DataMember]
        public decimal Aeceivable { get; set; }
    }
}
