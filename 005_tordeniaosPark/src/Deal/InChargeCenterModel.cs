/*
 * Records one charge taken against a parking entry as a serializable record. It holds the ids that
 * tie the charge to a card entry and to outside references, when and where the charge was made,
 * the time span charged, amounts before and after several kinds of discount and adjustment, the
 * payment method, flags and upload state. Most numeric and date values are nullable, so "not
 * recorded" stays distinct from zero, while the ids, the charge date and the boolean flags always
 * hold a value. Properties are plain get/set pairs with no checks or computation, so keeping the
 * fields consistent rests on the code that fills them.
 */
using System;
using System.Runtime.Serialization;

namespace tordenia.os.Park.Deal
{
    /// <summary>
    /// DataContract makes serialization opt-in: only properties marked DataMember are written and
    /// read back, so the serializer drops the three unmarked properties below.
    /// </summary>
    [DataContract]
    public class InChargeCenterModel
    {
        private long autoId;
        private string cardNo;
        private long cardInId;
        private string thirdBusinessId;
        private string licensePlate;
        private long eInvoiceID;
        private DateTime chargeDateTime;
        private string chargeWorkStationNo;
        private bool centerCharge;
        private bool deviceCharge;
        /// <summary>
        /// From here most values are nullable, so a charge can leave parking time, amounts or
        /// discounts as null rather than zero. Readers must handle null before doing arithmetic,
        /// because a lifted decimal sum with a null operand is null: 10m + null gives null.
        /// </summary>
        private long? parkTime;
        private DateTime? chargeInDateTime;
        private DateTime? chargeOutDateTime;
        private long? chargeTime;
        private decimal? charge;
        private decimal? amount;
        private int? discountParktime;
        private decimal? discountMoney;
        private decimal? discount;
        private decimal? aeceivable;
        private int? charger;
        private int? payType;
        private bool isFree;
        private string businessNumber;
        private string pOSNumber;
        private string exchangeId;
        private bool adjustDiscount;
        private decimal? adjustGap;
        private bool printBill;
        private int? adjustFreeType;
        private decimal? adjustRcv;
        private decimal? adjustFact;
        private decimal? scoreDiscountMoney;
        private decimal? scoreDiscount;
        private decimal? shoppingBillDiscountMoney;
        private decimal? shoppingBillDiscount;
        private int? carType;
        private int? mobileChargeType;
        private int? chargeType;
        private string remark;
        private DateTime? payDateTime;
        private string billSN;
        private int? outRemarkID;
        private bool cyveLiaCalcCharge;
        private int? calcChargeType;
        private int? upLoaded;
        private string carTypeName;


        [DataMember]
        public long AutoId { get => autoId; set => autoId = value; }
        [DataMember]
        public string CardNo { get => cardNo; set => cardNo = value; }

        [DataMember]
        public long CardInId { get => cardInId; set => cardInId = value; }

        /// <summary>
        /// Neither this property nor the next two (LicensePlate and EInvoiceID) carries DataMember,
        /// so all three exist only in memory. After a DataContract round trip they come back as
        /// null or 0.
        /// </summary>
        public string ThirdBusinessId { get => thirdBusinessId; set => thirdBusinessId = value; }
        public string LicensePlate { get => licensePlate; set => licensePlate = value; }

        public long EInvoiceID { get => eInvoiceID; set => eInvoiceID = value; }

        /// <summary>
        /// This is non-nullable, so an unassigned charge date is DateTime.MinValue rather than
        /// null, unlike the nullable in and out times below.
        /// </summary>
        [DataMember]
        public DateTime ChargeDateTime { get => chargeDateTime; set => chargeDateTime = value; }
        [DataMember]
        public string ChargeWorkStationNo { get => chargeWorkStationNo; set => chargeWorkStationNo = value; }
        /// <summary>
        /// These are two separate bools, so nothing here stops CenterCharge and DeviceCharge from
        /// both being true or both being false.
        /// </summary>
        [DataMember]
        public bool CenterCharge { get => centerCharge; set => centerCharge = value; }
        [DataMember]
        public bool DeviceCharge { get => deviceCharge; set => deviceCharge = value; }
        [DataMember]
        public long? ParkTime { get => parkTime; set => parkTime = value; }
        [DataMember]
        public DateTime? ChargeInDateTime { get => chargeInDateTime; set => chargeInDateTime = value; }
        [DataMember]
        public DateTime? ChargeOutDateTime { get => chargeOutDateTime; set => chargeOutDateTime = value; }
        [DataMember]
        public long? ChargeTime { get => chargeTime; set => chargeTime = value; }
        [DataMember]
        public decimal? Charge { get => charge; set => charge = value; }
        [DataMember]
        public decimal? Amount { get => amount; set => amount = value; }
        [DataMember]
        public int? DiscountParktime { get => discountParktime; set => discountParktime = value; }
        [DataMember]
        public decimal? DiscountMoney { get => discountMoney; set => discountMoney = value; }
        [DataMember]
        public decimal? Discount { get => discount; set => discount = value; }
        [DataMember]
        public decimal? Aeceivable { get => aeceivable; set => aeceivable = value; }
        [DataMember]
        public int? Charger { get => charger; set => charger = value; }
        /// <summary>
        /// This is a nullable int rather than a typed value, so it accepts any integer code, or
        /// null.
        /// </summary>
        [DataMember]
        public int? PayType { get => payType; set => payType = value; }
        [DataMember]
        public bool IsFree { get => isFree; set => isFree = value; }
        [DataMember]
        public string BusinessNumber { get => businessNumber; set => businessNumber = value; }
        [DataMember]
        public string POSNumber { get => pOSNumber; set => pOSNumber = value; }
        [DataMember]
        public string ExchangeId { get => exchangeId; set => exchangeId = value; }
        /// <summary>
        /// AdjustDiscount is set independently of the nullable adjust amounts, so a false flag can
        /// still sit beside non-null AdjustGap, AdjustRcv or AdjustFact values.
        /// </summary>
        [DataMember]
        public bool AdjustDiscount { get => adjustDiscount; set => adjustDiscount = value; }
        [DataMember]
        public decimal? AdjustGap { get => adjustGap; set => adjustGap = value; }
        [DataMember]
        public bool PrintBill { get => printBill; set => printBill = value; }
        [DataMember]
        public int? AdjustFreeType { get => adjustFreeType; set => adjustFreeType = value; }
        [DataMember]
        public decimal? AdjustRcv { get => adjustRcv; set => adjustRcv = value; }
        [DataMember]
        public decimal? AdjustFact { get => adjustFact; set => adjustFact = value; }
        /// <summary>
        /// The score discount and the shopping-bill discount each come as a money/value pair, like
        /// DiscountMoney and Discount above. The class does not add them into Aeceivable or into
        /// any total.
        /// </summary>
        [DataMember]
        public decimal? ScoreDiscountMoney { get => scoreDiscountMoney; set => scoreDiscountMoney = value; }
        [DataMember]
        public decimal? ScoreDiscount { get => scoreDiscount; set => scoreDiscount = value; }
        [DataMember]
        public decimal? ShoppingBillDiscountMoney { get => shoppingBillDiscountMoney; set => shoppingBillDiscountMoney = value; }
        [DataMember]
        public decimal? ShoppingBillDiscount { get => shoppingBillDiscount; set => shoppingBillDiscount = value; }
        [DataMember]
        public int? CarType { get => carType; set => carType = value; }
        [DataMember]
        public int? MobileChargeType { get => mobileChargeType; set => mobileChargeType = value; }
        [DataMember]
        public int? ChargeType { get => chargeType; set => chargeType = value; }
        [DataMember]
        public string Remark { get => remark; set => remark = value; }
        [DataMember]
        public DateTime? PayDateTime { get => payDateTime; set => payDateTime = value; }
        [DataMember]
        public string BillSN { get => billSN; set => billSN = value; }
        [DataMember]
        public int? OutRemarkID { get => outRemarkID; set => outRemarkID = value; }
        [DataMember]
        public bool CyveLiaCalcCharge { get => cyveLiaCalcCharge; set => cyveLiaCalcCharge = value; }
        [DataMember]
        public int? CalcChargeType { get => calcChargeType; set => calcChargeType = value; }
        /// <summary>
        /// This is a nullable int, so null is a separate state from every uploaded code.
        /// </summary>
        [DataMember]
        public int? UpLoaded { get => upLoaded; set => upLoaded = value; }
        [DataMember]
        public string CarTypeName { get => carTypeName; set => carTypeName = value; }
    }
}
