/*
 * Holds one parking charge record as a plain data carrier that can be serialized and sent between
 * components. Each value lives in a private field and is exposed through a matching public
 * property marked as a data member, so the data contract serializer reads and writes the
 * properties, not the fields. No property checks, converts or derives anything: a getter returns
 * exactly what the last setter stored, and nothing keeps the amounts, discounts and times
 * consistent with one another. Callers fill the properties in any order before the object is
 * serialized or read.
 */
using tordenia.os.Util;
using System;
using System.Runtime.Serialization;

namespace tordenia.os.Park.Deal
{
    /// <summary>
    /// Because the class opts in with DataContract, only members carrying DataMember take part in
    /// serialization, and the private fields below have no attribute of their own. Wire names
    /// default to the property names, so renaming a property changes the contract seen by peers
    /// even when its field is unchanged.
    /// </summary>
    [DataContract]
    public class InOutChargeCenterModel : ModelBase, ClientSyncCommunicatorRequest
    {
        /// <summary>
        /// AutoId is the only non-nullable integer here, so a new instance, or one deserialized
        /// without this member, reports 0 rather than null, and a null check cannot detect a
        /// missing id.
        /// </summary>
        Int64 autoId;
        string cardNo;
        Int64? cardInId;
        string thirdBusinessId;
        /// <summary>
        /// ChargeDateTime is non-nullable, unlike the other timestamps, so when never set it holds
        /// DateTime.MinValue and is still serialized with that value.
        /// </summary>
        DateTime chargeDateTime;
        string chargeWorkStationNo;
        /// <summary>
        /// The bool? flags are three-state: null means not set, which is different from false, so
        /// code needing a plain yes or no has to pick how null is treated, for example with == true
        /// or GetValueOrDefault().
        /// </summary>
        bool? centerCharge;
        bool? deviceCharge;
        /// <summary>
        /// ParkTime and ChargeTime are 64-bit, while DiscountParktime and the day and night time
        /// counts further down are 32-bit int?; moving a large ParkTime into one of those needs an
        /// explicit cast, which wraps silently in an unchecked context.
        /// </summary>
        Int64? parkTime;
        DateTime? chargeInDateTime;
        DateTime? chargeOutDateTime;
        Int64? chargeTime;
        /// <summary>
        /// Money values use decimal? so sums of charges and discounts stay exact in base 10,
        /// without binary floating-point rounding; null means the value was never supplied, not
        /// zero.
        /// </summary>
        decimal? charge;
        decimal? amount;
        int? discountParktime;
        decimal? discountMoney;
        decimal? discount;
        /// <summary>
        /// Aeceivable is stored as given and is not computed from Charge, the discounts or the
        /// adjust values anywhere in this class.
        /// </summary>
        decimal? aeceivable;
        int? charger;
        int? payType;
        bool? isFree;
        string businessNumber;
        string posNumber;
        string exchangeId;
        bool? adjustDiscount;
        decimal? adjustGap;
        bool? printBill;
        int? adjustFreeType;
        decimal? adjustRcv;
        decimal? adjustFact;
        decimal? scoreDiscountMoney;
        decimal? scoreDiscount;
        decimal? shoppingBillDiscountMoney;
        decimal? shoppingBillDiscount;
        int? carType;
        int? mobileChargeType;
        int? chargeType;
        string remark;
        DateTime? payDateTime;
        string billSN;
        int? outRemarkId;
        bool? cyveLiaCalcCharge;
        int? calcChargeType;
        /// <summary>
        /// UpLoaded is an int? rather than a bool, so it can hold more than two states; what each
        /// value means is decided outside this class.
        /// </summary>
        int? upLoaded;
        /// <summary>
        /// The name strings sit beside coded fields (CarType and CarTypeName, IsFree and
        /// IsFreeName, PayType and PayTypeName), but nothing here keeps a name in step with its
        /// code, so setting one leaves the other untouched.
        /// </summary>
        string carTypeName;
        DateTime? custOrderCreateDateTime;
        decimal? freeCharge;
        string isFreeName;
        string payTypeName;
        string custPayType;
        string tempPayName;



        /// <summary>
        /// The day and night split values and their score card counterparts are independent fields;
        /// the class does not check that they add up to Charge or ChargeTime.
        /// </summary>
        int? discountCount;
        decimal? dayCharge;
        decimal? nightCharge;
        int? dayChargeTime;
        int? nightChargeTime;
        decimal? scoreCardDayCharge;
        decimal? scoreCardNightCharge;
        int? scoreCardDayChargeTime;
        int? scoreCardNightChargeTime;
        string licensePlate;
        DateTime? postDateTime;
        string cloudTradeNo;

        /// <summary>
        /// Every property below follows this pattern: a DataMember wrapper whose getter and setter
        /// touch only its own backing field, so it has no side effects and the properties can be
        /// set in any order.
        /// </summary>
        [DataMember]
        public Int64 AutoId
        {
            get { return autoId; }
            set { autoId = value; }
        }
        [DataMember]
        public string CardNo
        {
            get { return cardNo; }
            set { cardNo = value; }
        }
        [DataMember]
        public Int64? CardInId
        {
            get { return cardInId; }
            set { cardInId = value; }
        }
        [DataMember]
        public string ThirdBusinessId
        {
            get { return thirdBusinessId; }
            set { thirdBusinessId = value; }
        }
        [DataMember]
        public DateTime ChargeDateTime
        {
            get { return chargeDateTime; }
            set { chargeDateTime = value; }
        }
        [DataMember]
        public string ChargeWorkStationNo
        {
            get { return chargeWorkStationNo; }
            set { chargeWorkStationNo = value; }
        }
        [DataMember]
        public bool? CenterCharge
        {
            get { return centerCharge; }
            set { centerCharge = value; }
        }
        [DataMember]
        public bool? DeviceCharge
        {
            get { return deviceCharge; }
            set { deviceCharge = value; }
        }
        [DataMember]
        public Int64? ParkTime
        {
            get { return parkTime; }
            set { parkTime = value; }
        }
        [DataMember]
        public DateTime? ChargeInDateTime
        {
            get { return chargeInDateTime; }
            set { chargeInDateTime = value; }
        }
        [DataMember]
        public DateTime? ChargeOutDateTime
        {
            get { return chargeOutDateTime; }
            set { chargeOutDateTime = value; }
        }
        [DataMember]
        public Int64? ChargeTime
        {
            get { return chargeTime; }
            set { chargeTime = value; }
        }
        [DataMember]
        public decimal? Charge
        {
            get { return charge; }
            set { charge = value; }
        }
        [DataMember]
        public decimal? Amount
        {
            get { return amount; }
            set { amount = value; }
        }
        [DataMember]
        public int? DiscountParktime
        {
            get { return discountParktime; }
            set { discountParktime = value; }
        }
        [DataMember]
        public decimal? DiscountMoney
        {
            get { return discountMoney; }
            set { discountMoney = value; }
        }
        [DataMember]
        public decimal? Discount
        {
            get { return discount; }
            set { discount = value; }
        }
        [DataMember]
        public decimal? Aeceivable
        {
            get { return aeceivable; }
            set { aeceivable = value; }
        }
        [DataMember]
        public int? Charger
        {
            get { return charger; }
            set { charger = value; }
        }
        [DataMember]
        public int? PayType
        {
            get { return payType; }
            set { payType = value; }
        }
        [DataMember]
        public bool? IsFree
        {
            get { return isFree; }
            set { isFree = value; }
        }
        [DataMember]
        public string BusinessNumber
        {
            get { return businessNumber; }
            set { businessNumber = value; }
        }
        /// <summary>
        /// The wire name comes from the property spelling POSNumber, not the field name posNumber,
        /// so the property spelling is what peers depend on.
        /// </summary>
        [DataMember]
        public string POSNumber
        {
            get { return posNumber; }
            set { posNumber = value; }
        }
        [DataMember]
        public string ExchangeId
        {
            get { return exchangeId; }
            set { exchangeId = value; }
        }
        [DataMember]
        public bool? AdjustDiscount
        {
            get { return adjustDiscount; }
            set { adjustDiscount = value; }
        }
        [DataMember]
        public decimal? AdjustGap
        {
            get { return adjustGap; }
            set { adjustGap = value; }
        }
        [DataMember]
        public bool? PrintBill
        {
            get { return printBill; }
            set { printBill = value; }
        }
        [DataMember]
        public int? AdjustFreeType
        {
            get { return adjustFreeType; }
            set { adjustFreeType = value; }
        }
        [DataMember]
        public decimal? AdjustRcv
        {
            get { return adjustRcv; }
            set { adjustRcv = value; }
        }
        [DataMember]
        public decimal? AdjustFact
        {
            get { return adjustFact; }
            set { adjustFact = value; }
        }
        [DataMember]
        public decimal? ScoreDiscountMoney
        {
            get { return scoreDiscountMoney; }
            set { scoreDiscountMoney = value; }
        }
        [DataMember]
        public decimal? ScoreDiscount
        {
            get { return scoreDiscount; }
            set { scoreDiscount = value; }
        }
        [DataMember]
        public decimal? ShoppingBillDiscountMoney
        {
            get { return shoppingBillDiscountMoney; }
            set { shoppingBillDiscountMoney = value; }
        }
        [DataMember]
        public decimal? ShoppingBillDiscount
        {
            get { return shoppingBillDiscount; }
            set { shoppingBillDiscount = value; }
        }
        [DataMember]
        public int? CarType
        {
            get { return carType; }
            set { carType = value; }
        }
        [DataMember]
        public int? MobileChargeType
        {
            get { return mobileChargeType; }
            set { mobileChargeType = value; }
        }
        [DataMember]
        public int? ChargeType
        {
            get { return chargeType; }
            set { chargeType = value; }
        }
        [DataMember]
        public string Remark
        {
            get { return remark; }
            set { remark = value; }
        }
        [DataMember]
        public DateTime? PayDateTime
        {
            get { return payDateTime; }
            set { payDateTime = value; }
        }
        [DataMember]
        public string BillSN
        {
            get { return billSN; }
            set { billSN = value; }
        }
        /// <summary>
        /// The contract name here is OutRemarkID, ending in ID, while the field ends in Id;
        /// changing the property spelling would change the serialized member name.
        /// </summary>
        [DataMember]
        public int? OutRemarkID
        {
            get { return outRemarkId; }
            set { outRemarkId = value; }
        }
        [DataMember]
        public bool? CyveLiaCalcCharge
        {
            get { return cyveLiaCalcCharge; }
            set { cyveLiaCalcCharge = value; }
        }
        [DataMember]
        public int? CalcChargeType
        {
            get { return calcChargeType; }
            set { calcChargeType = value; }
        }

        [DataMember]
        public int? UpLoaded
        {
            get { return upLoaded; }
            set { upLoaded = value; }
        }
        [DataMember]
        public string CarTypeName
        {
            get { return carTypeName; }
            set { carTypeName = value; }
        }
        [DataMember]
        public DateTime? CustOrderCreateDateTime
        {
            get { return custOrderCreateDateTime; }
            set { custOrderCreateDateTime = value; }
        }
        [DataMember]
        public decimal? FreeCharge
        {
            get { return freeCharge; }
            set { freeCharge = value; }
        }
        [DataMember]
        public string IsFreeName {
            get { return isFreeName; }
            set { isFreeName = value; }
        }
        [DataMember]
        public string PayTypeName {
            get { return payTypeName; }
            set { payTypeName = value; }
        }
        /// <summary>
        /// CustPayType is a string, unlike the int? PayType, so it is not limited to the coded
        /// pay-type values, and the two are not checked against each other.
        /// </summary>
        [DataMember]
        public string CustPayType
        {
            get { return custPayType; }
            set { custPayType = value; }
        }
        [DataMember]
        public string TempPayName {
            get { return tempPayName; }
            set { tempPayName = value; }
        }

        [DataMember]
        public int? DiscountCount
        {
            get { return discountCount; }
            set { discountCount = value; }
        }

        /// <summary>
        /// Each split charge and its matching time are set on their own; a null charge with a
        /// non-null time, or the reverse, is stored and serialized exactly as given.
        /// </summary>
        [DataMember]
        public decimal? DayCharge
        {
            get { return dayCharge; }
            set { dayCharge = value; }
        }
        [DataMember]
        public decimal? NightCharge
        {
            get { return nightCharge; }
            set { nightCharge = value; }
        }
        [DataMember]
        public int? DayChargeTime
        {
            get { return dayChargeTime; }
            set { dayChargeTime = value; }
        }
        [DataMember]
        public int? NightChargeTime
        {
            get { return nightChargeTime; }
            set { nightChargeTime = value; }
        }
        [DataMember]
        public decimal? ScoreCardDayCharge
        {
            get { return scoreCardDayCharge; }
            set { scoreCardDayCharge = value; }
        }
        [DataMember]
        public decimal? ScoreCardNightCharge
        {
            get { return scoreCardNightCharge; }
            set { scoreCardNightCharge = value; }
        }
        [DataMember]
        public int? ScoreCardDayChargeTime
        {
            get { return scoreCardDayChargeTime; }
            set { scoreCardDayChargeTime = value; }
        }
        [DataMember]
        public int? ScoreCardNightChargeTime
        {
            get { return scoreCardNightChargeTime; }
            set { scoreCardNightChargeTime = value; }
        }

        [DataMember]
        public string LicensePlate
        {
            get { return licensePlate; }
            set { licensePlate = value; }
        }

        /// <summary>
        /// PostDateTime, like the other timestamps, keeps whatever DateTimeKind the caller
        /// supplies, and the serializer writes local and UTC values differently, so mixing kinds
        /// changes what a peer reads back.
        /// </summary>
        [DataMember]       
        public DateTime? PostDateTime
        {
            get { return postDateTime; }
            set { postDateTime = value; }
        }
        /// <summary>
        /// CloudTradeNo and LicensePlate are unchecked strings with no length or format rule; null
        /// and an empty string stay distinct through serialization.
        /// </summary>
        [DataMember]
        public string CloudTradeNo
        {
            get { return cloudTradeNo; }
            set { cloudTradeNo = value; }
        }
    }
}
