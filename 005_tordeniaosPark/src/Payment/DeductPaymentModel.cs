/*
 * Holds one payment deduction record together with a result code and message. It is marked as a
 * data contract, so a DataContractSerializer writes and reads exactly the properties tagged
 * DataMember, which here is every property. ActualPay, DealTime and PaidType can be absent. The
 * non-nullable numbers default to 0 and CreateTime to DateTime.MinValue when unset.
 */
using System;
using System.Runtime.Serialization;
namespace tordenia.os.Park.Payment
{
    [DataContract]
    public class DeductPaymentModel
    {
        /// <summary>
        /// 字段:BillID
        /// </summary>
        [DataMember]
        public string BillID
        { get; set; }

        /// <summary>
        /// 字段:PlateNo
        /// </summary>
        [DataMember]
        public string PlateNo
        { get; set; }

        /// <summary>
        /// 字段:ShouldPay
        /// </summary>
        [DataMember]
        public int ShouldPay
        { get; set; }

        /// <summary>
        /// 字段:PayStatus
        /// </summary>
        [DataMember]
        public int PayStatus
        { get; set; }

        /// <summary>
        /// 字段:ActualPay
        /// </summary>
        [DataMember]
        public Nullable<int> ActualPay
        { get; set; }

        /// <summary>
        /// 字段:DealTime
        /// </summary>
        [DataMember]
        public Nullable<DateTime> DealTime
        { get; set; }

        /// <summary>
        /// 字段:OrderCode
        /// </summary>
        [DataMember]
        public string OrderCode
        { get; set; }

        /// <summary>
        /// 字段:PaidType
        /// </summary>
        [DataMember]
        public Nullable<int> PaidType
        { get; set; }

        /// <summary>
        /// 字段:AfterPay
        /// </summary>
        [DataMember]
        public short AfterPay
        { get; set; }

        /// <summary>
        /// 字段:CreateTime
        /// </summary>
        [DataMember]
        public DateTime CreateTime
        { get; set; }
        /// <summary>
        /// ResultCode and Msg are serialized alongside the record fields. Nothing in this class
        /// sets them, so they stay null until a caller assigns them.
        /// </summary>
        [DataMember]
        public string ResultCode { get; set; }
        [DataMember]
        public string Msg { get; set; }

    }
}
