/*
 * Serializable request body that carries one parking code, a day's record count, should-pay,
 * actual-pay and discount totals as whole numbers, and a detail string; each DataMember name
 * equals its property name, so the wire keys match the properties exactly.
 */
using System.Runtime.Serialization;
using Newtonsoft.Json;
using tordenia.os.Util;

namespace tordenia.os.Custom.Eltelix
{
    [DataContract]
    public class EltelixCheckDailyBillReq
    {
        [DataMember(Name = "parkingCode")]
        public string parkingCode { get; set; }

        [DataMember(Name = "dailyCount")]
        public int dailyCount { get; set; }

        [DataMember(Name = "dailyShouldPay")]
        public int dailyShouldPay { get; set; }

        [DataMember(Name = "dailyActualPay")]
        public int dailyActualPay { get; set; }

        [DataMember(Name = "dailyDiscountPay")]
        public int dailyDiscountPay { get; set; }

        [DataMember(Name = "detail")]
        public string detail { get; set; }
    }
}
