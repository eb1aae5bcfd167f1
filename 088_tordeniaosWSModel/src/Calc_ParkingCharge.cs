/*
 * Carries one parking-charge calculation result across a data-contract service boundary: times,
 * card and plate identifiers, receivable and paid amounts, and the discount parts. The two Str
 * members are computed views of the double amounts.
 */
using System;

namespace tordenia.os.WSModel
{
    using System.Runtime.Serialization;
    /// <summary>
    /// 計費結果統計 (server side of the contract the client copy in tordenia.CATone.WSModel reads)
    /// </summary>
    [DataContract]
    [Serializable]
    public class Calc_ParkingCharge
    {
        /// <summary>
        /// The getter formats with two decimals in the current culture, so 12.5 gives 12.50. The
        /// empty setter drops any incoming value, so after deserialization the string is always
        /// recomputed from Aeceivable.
        /// </summary>
        [DataMember(EmitDefaultValue = false)]
        public string AeceivableStr { get { return Aeceivable.ToString("F2"); } set { } }
        [DataMember(EmitDefaultValue = false)]
        public string AmountStr { get { return Amount.ToString("F2"); } set { } }
        [DataMember] public DateTime CalcStartTime { get; set; }
        [DataMember] public DateTime CalcEndTime { get; set; }
        [DataMember] public double Aeceivable { get; set; }
        [DataMember] public double Amount { get; set; }
        [DataMember] public int CardInId { get; set; }
        [DataMember] public string CardNo { get; set; }
        [DataMember] public string CardId { get; set; }
        [DataMember] public int ChargeSeqNo { get; set; }
        [DataMember] public double DiscountMoney { get; set; }
        /// <summary>
        /// DiscountRate is decimal while the money fields are double, so mixing them in arithmetic
        /// needs an explicit conversion.
        /// </summary>
        [DataMember] public decimal DiscountRate { get; set; }
        [DataMember] public int GiveParkTime { get; set; }
        /// <summary>
        /// Nullable, so an unknown entry time stays null instead of DateTime.MinValue.
        /// </summary>
        [DataMember] public DateTime? InTime { get; set; }
        [DataMember] public string LicensePlate { get; set; }
        [DataMember] public string Msg { get; set; }
        [DataMember] public string NumNo { get; set; }
        [DataMember] public string OrderNo { get; set; }
        [DataMember] public double OtherDiscount { get; set; }
        [DataMember] public double OtherDiscountMoney { get; set; }
        [DataMember] public int Result { get; set; }
        [DataMember] public double ScoreMoney { get; set; }
        [DataMember] public double ShoppingMoney { get; set; }
        [DataMember] public int VoucherType { get; set; }
        [DataMember] public bool IncludeInBarcode { get; set; }
        [DataMember] public int ShoppingBillPolicy { get; set; }
        [DataMember] public int CalcID { get; set; }
    }
}
