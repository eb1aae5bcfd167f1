/*
 * Data-contract record for one bill, holding order number, amount, pay type, charge time, bill ID
 * and license plate on top of the ResultData base, for serialization.
 */
using tordenia.os.Util;
using System;
using System.Runtime.Serialization;

namespace tordenia.os.Park.Deal
{
    [DataContract]
    public class PlatformBillModel : ResultData
    {
        [DataMember]
        public long AutoID { get; set; }

        [DataMember]
        public string OrderNo { get; set; }

        [DataMember]
        public decimal Amount { get; set; }

        [DataMember]
        public int PayType { get; set; }

        [DataMember]
        public DateTime ChargeTime { get; set; }

        [DataMember]
        public string BillID { get; set; }

        [DataMember]
        public string LicensePlate { get; set; }
    }
}
