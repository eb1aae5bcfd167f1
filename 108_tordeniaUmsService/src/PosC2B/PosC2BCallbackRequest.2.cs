/*
 * Callback data about a POS C2B bill, read and written through DataContract. Every member is left
 * out when null, so only the fields present in a given callback appear on the wire.
 */
using System.Runtime.Serialization;

namespace tordenia.UmsService.PosC2B
{
    [DataContract]
    public class PosC2BCallbackRequest : PosC2BRequest
    {
        /// <summary>
        /// 账单创建时间
        /// </summary>
        [DataMember(Name = "createTime", EmitDefaultValue = false)]
        public string CreateTime { get; set; }

        /// <summary>
        /// 账单状态：
        /// 00：已扫描未支付
        /// 02：已支付
        /// 10：欠款
        /// 11：欠款已还
        /// 20：用户退款
        /// 21：强制退款
        /// </summary>
        [DataMember(Name="billStatus", EmitDefaultValue = false)]
        public string BillStatus { get; set; }

        [DataMember(Name="billDesc", EmitDefaultValue = false)]
        public string BillDesc { get; set; }

        /// <summary>
        /// The amount is kept as a string, so its text is carried as sent and not parsed.
        /// </summary>
        [DataMember(Name="totalAmount", EmitDefaultValue = false)]
        public string TotalAmount { get; set; }

        [DataMember(Name="billQRCode", EmitDefaultValue = false)]
        public string BillQRCode { get; set; }

        [DataMember(Name="memberId", EmitDefaultValue = false)]
        public string MemberId { get; set; }

        [DataMember(Name="counterNo", EmitDefaultValue = false)]
        public string CounterNo { get; set; }

        [DataMember(Name="merName", EmitDefaultValue = false)]
        public string MerName { get; set; }

        [DataMember(Name="memo", EmitDefaultValue = false)]
        public string Memo { get; set; }


        /// <summary>
        /// Holds the bill's nested payment details; like the other members, it is left out when
        /// null.
        /// </summary>
        [DataMember(Name="billPayment", EmitDefaultValue = false)]
        public PosC2BBillPayment BillPayment { get; set; }
    }
}
