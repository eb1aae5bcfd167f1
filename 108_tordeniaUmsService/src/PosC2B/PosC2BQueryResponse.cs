/*
 * Extends the base C2B reply with bill query fields and a nested PosC2BBillPayment. The error
 * constructor passes errCode and errMsg to the base constructor, while the parameterless one is
 * kept for deserialization.
 */
using System.Runtime.Serialization;

namespace tordenia.UmsService.PosC2B
{
    [DataContract]
    public class PosC2BQueryResponse : PosC2BResponse
    {
        [DataMember(Name = "createTime")]
        public string CreateTime { get; set; }

        [DataMember(Name = "billStatus")]
        public string BillStatus { get; set; }

        [DataMember(Name = "billDesc")]
        public string BillDesc { get; set; }

        /// <summary>
        /// TotalAmount is a string here, unlike the int TotalAmount in PosC2BBillPayment.
        /// </summary>
        [DataMember(Name = "totalAmount")]
        public string TotalAmount { get; set; }

        [DataMember(Name = "billQRCode")]
        public string BillQRCode { get; set; }

        [DataMember(Name = "memberId")]
        public string MemberId { get; set; }

        [DataMember(Name = "counterNo")]
        public string CounterNo { get; set; }

        [DataMember(Name = "merName")]
        public string MerName { get; set; }

        [DataMember(Name = "memo")]
        public string Memo { get; set; }

        [DataMember(Name = "billPayment")]
        public PosC2BBillPayment BillPayment { get; set; }

        /// <summary>
        /// ParkID has no DataMember attribute, so under DataContract serialization it is neither
        /// read nor written.
        /// </summary>
        public int ParkID { get; set; }

        public PosC2BQueryResponse()
        {
        }

        /// <summary>
        /// Builds a reply that carries only the base error values. The bill fields stay null.
        /// </summary>
        public PosC2BQueryResponse(string errCode, string errMsg)
            : base(errCode, errMsg)
        {
        }
    }
}
