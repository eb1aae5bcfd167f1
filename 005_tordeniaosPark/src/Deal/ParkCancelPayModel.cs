/*
 * Carries one parking charge record, including its cancellation time, as a data contract: card and
 * entry identifiers, in and out times, charge and discount amounts in several parts, day and night
 * splits, payment codes and an upload status. Every property simply reads or writes its backing
 * field with no checks and no derived values. Fields such as ParkTime or Amount therefore hold
 * only what the sender set, and nothing keeps them consistent with the times or the other amounts.
 * Implementing ClientSyncCommunicatorRequest lets the object be passed wherever that type is
 * expected.
 */
using System;
using System.Runtime.Serialization;
using tordenia.os.Util;

 
namespace tordenia.os.Park.Deal
{
      /// <summary>
      /// Only [DataContract] is applied, without [Serializable], so members travel through
      /// DataContractSerializer. It writes each [DataMember] under its property name and, with no
      /// Order set, sorts the members alphabetically after any inherited ones. Renaming a property
      /// therefore changes the wire format that the other side must match.
      /// </summary>
      [DataContract]
      public class ParkCancelPayModel:ModelBase,ClientSyncCommunicatorRequest
      {
        /// <summary>
        /// Int64 identifiers cover values up to about 9.2 quintillion, so 64-bit keys fit without
        /// truncation. When unset, the identifier is serialized as 0.
        /// </summary>
        private Int64 autoId;
        [DataMember]
        public Int64 AutoId
        {
            get { return this.autoId; }
            set { this.autoId = value; }
        }

        /// <summary>
        /// CardNo and CardId are separate strings. A null value is written as a nil element rather
        /// than dropped, since no member here sets EmitDefaultValue to false.
        /// </summary>
        private String cardNo;
        [DataMember]
        public String CardNo
        {
            get { return this.cardNo; }
            set { this.cardNo = value; }
        }

        private String cardId;
        [DataMember]
        public String CardId
        {
            get { return this.cardId; }
            set { this.cardId = value; }
        }

        /// <summary>
        /// CardInId and CardInDetailId are independent 64-bit values, and nothing here checks that
        /// the detail belongs to the given entry.
        /// </summary>
        private Int64 cardInId;
        [DataMember]
        public Int64 CardInId
        {
            get { return this.cardInId; }
            set { this.cardInId = value; }
        }

        private Int64 cardInDetailId;
        [DataMember]
        public Int64 CardInDetailId
        {
            get { return this.cardInDetailId; }
            set { this.cardInDetailId = value; }
        }

        private String chargeWorkStationNo;
        [DataMember]
        public String ChargeWorkStationNo
        {
            get { return this.chargeWorkStationNo; }
            set { this.chargeWorkStationNo = value; }
        }

        /// <summary>
        /// An unset DateTime stays DateTime.MinValue, because neither construction nor
        /// deserialization assigns it. That MinValue is then written out like any real time.
        /// </summary>
        private DateTime inDateTime;
        [DataMember]
        public DateTime InDateTime
        {
            get { return this.inDateTime; }
            set { this.inDateTime = value; }
        }

        private DateTime outDateTime;
        [DataMember]
        public DateTime OutDateTime
        {
            get { return this.outDateTime; }
            set { this.outDateTime = value; }
        }

        /// <summary>
        /// ParkTime is not computed from InDateTime and OutDateTime. With the two times set two
        /// hours apart, ParkTime still holds whatever number was assigned, or 0 if none was.
        /// </summary>
        private Int64 parkTime;
        [DataMember]
        public Int64 ParkTime
        {
            get { return this.parkTime; }
            set { this.parkTime = value; }
        }

        /// <summary>
        /// The charge window has its own start and end, separate from the in and out times, so the
        /// two pairs may differ and nothing here aligns them.
        /// </summary>
        private DateTime chargeInDateTime;
        [DataMember]
        public DateTime ChargeInDateTime
        {
            get { return this.chargeInDateTime; }
            set { this.chargeInDateTime = value; }
        }

        private DateTime chargeOutDateTime;
        [DataMember]
        public DateTime ChargeOutDateTime
        {
            get { return this.chargeOutDateTime; }
            set { this.chargeOutDateTime = value; }
        }

        private Int64 chargeTime;
        [DataMember]
        public Int64 ChargeTime
        {
            get { return this.chargeTime; }
            set { this.chargeTime = value; }
        }

        /// <summary>
        /// Money fields use Decimal, which stores base-10 values exactly, so 0.10 plus 0.20 gives
        /// 0.30 with no binary rounding error when amounts are added up.
        /// </summary>
        private Decimal charge;
        [DataMember]
        public Decimal Charge
        {
            get { return this.charge; }
            set { this.charge = value; }
        }

        /// <summary>
        /// Amount is not derived from Charge minus the discounts. For example, a Charge of 10 with
        /// DiscountMoney of 3 leaves Amount at whatever was set, not at 7.
        /// </summary>
        private Decimal amount;
        [DataMember]
        public Decimal Amount
        {
            get { return this.amount; }
            set { this.amount = value; }
        }

        /// <summary>
        /// IsCenterCharge and IsDeviceCharge are Int32 rather than bool, so any integer is accepted
        /// and serialized, and the setters do not limit them to 0 and 1.
        /// </summary>
        private Int32 isCenterCharge;
        [DataMember]
        public Int32 IsCenterCharge
        {
            get { return this.isCenterCharge; }
            set { this.isCenterCharge = value; }
        }

        private Int32 isDeviceCharge;
        [DataMember]
        public Int32 IsDeviceCharge
        {
            get { return this.isDeviceCharge; }
            set { this.isDeviceCharge = value; }
        }

        private Int32 charger;
        [DataMember]
        public Int32 Charger
        {
            get { return this.charger; }
            set { this.charger = value; }
        }

        private DateTime chargeDateTime;
        [DataMember]
        public DateTime ChargeDateTime
        {
            get { return this.chargeDateTime; }
            set { this.chargeDateTime = value; }
        }

        /// <summary>
        /// DiscountParktime is Int32 while ParkTime and ChargeTime are Int64. Moving a time into it
        /// needs an explicit cast, and an unchecked cast wraps any value above 2,147,483,647.
        /// </summary>
        private Int32 discountParktime;
        [DataMember]
        public Int32 DiscountParktime
        {
            get { return this.discountParktime; }
            set { this.discountParktime = value; }
        }

        private Decimal discountMoney;
        [DataMember]
        public Decimal DiscountMoney
        {
            get { return this.discountMoney; }
            set { this.discountMoney = value; }
        }

        private Decimal discount;
        [DataMember]
        public Decimal Discount
        {
            get { return this.discount; }
            set { this.discount = value; }
        }

        /// <summary>
        /// The member name on the wire is Aeceivable exactly as spelled, so a peer must use the
        /// same name for the value to bind.
        /// </summary>
        private Decimal aeceivable;
        [DataMember]
        public Decimal Aeceivable
        {
            get { return this.aeceivable; }
            set { this.aeceivable = value; }
        }

        /// <summary>
        /// ScoreDiscount and ScoreDiscountMoney are two independent decimals, and setting one does
        /// not update the other.
        /// </summary>
        private Decimal scoreDiscount;
        [DataMember]
        public Decimal ScoreDiscount
        {
            get { return this.scoreDiscount; }
            set { this.scoreDiscount = value; }
        }

        private Decimal shoppingBillDiscount;
        [DataMember]
        public Decimal ShoppingBillDiscount
        {
            get { return this.shoppingBillDiscount; }
            set { this.shoppingBillDiscount = value; }
        }

        /// <summary>
        /// AdjustRcv and AdjustFact are stored as given, and no code here applies them to Amount or
        /// Aeceivable.
        /// </summary>
        private Decimal adjustRcv;
        [DataMember]
        public Decimal AdjustRcv
        {
            get { return this.adjustRcv; }
            set { this.adjustRcv = value; }
        }

        private Decimal adjustFact;
        [DataMember]
        public Decimal AdjustFact
        {
            get { return this.adjustFact; }
            set { this.adjustFact = value; }
        }

        private Decimal scoreDiscountMoney;
        [DataMember]
        public Decimal ScoreDiscountMoney
        {
            get { return this.scoreDiscountMoney; }
            set { this.scoreDiscountMoney = value; }
        }

        /// <summary>
        /// CarType, MobileChargeType and the other Int32 code fields carry bare numbers, and the
        /// code that reads them decides what each value means.
        /// </summary>
        private Int32 carType;
        [DataMember]
        public Int32 CarType
        {
            get { return this.carType; }
            set { this.carType = value; }
        }

        private Int32 mobileChargeType;
        [DataMember]
        public Int32 MobileChargeType
        {
            get { return this.mobileChargeType; }
            set { this.mobileChargeType = value; }
        }

        private String remark;
        [DataMember]
        public String Remark
        {
            get { return this.remark; }
            set { this.remark = value; }
        }

        private DateTime payDateTime;
        [DataMember]
        public DateTime PayDateTime
        {
            get { return this.payDateTime; }
            set { this.payDateTime = value; }
        }

        /// <summary>
        /// BillSN is a plain string with no format or uniqueness check in this class.
        /// </summary>
        private String billSN;
        [DataMember]
        public String BillSN
        {
            get { return this.billSN; }
            set { this.billSN = value; }
        }

        private Int32 outRemarkID;
        [DataMember]
        public Int32 OutRemarkID
        {
            get { return this.outRemarkID; }
            set { this.outRemarkID = value; }
        }

        /// <summary>
        /// CyveLiaCalcCharge and CalcChargeType are independent integers, and CalcType further down
        /// is a third one; none is checked against the others.
        /// </summary>
        private Int32 cyveLiaCalcCharge;
        [DataMember]
        public Int32 CyveLiaCalcCharge
        {
            get { return this.cyveLiaCalcCharge; }
            set { this.cyveLiaCalcCharge = value; }
        }

        private Int32 calcChargeType;
        [DataMember]
        public Int32 CalcChargeType
        {
            get { return this.calcChargeType; }
            set { this.calcChargeType = value; }
        }

        private DateTime createDateTime;
        [DataMember]
        public DateTime CreateDateTime
        {
            get { return this.createDateTime; }
            set { this.createDateTime = value; }
        }

        private Int32 chargeType;
        [DataMember]
        public Int32 ChargeType
        {
            get { return this.chargeType; }
            set { this.chargeType = value; }
        }

        /// <summary>
        /// The score-card day and night fields split time as Int32 and charge as Decimal. This is
        /// the same pattern as DayChargeTime, NightChargeTime, DayCharge and NightCharge further
        /// down.
        /// </summary>
        private Int32 scoreCardDayChargeTime;
        [DataMember]
        public Int32 ScoreCardDayChargeTime
        {
            get { return this.scoreCardDayChargeTime; }
            set { this.scoreCardDayChargeTime = value; }
        }

        private Int32 scoreCardNightChargeTime;
        [DataMember]
        public Int32 ScoreCardNightChargeTime
        {
            get { return this.scoreCardNightChargeTime; }
            set { this.scoreCardNightChargeTime = value; }
        }

        private Decimal scoreCardDayCharge;
        [DataMember]
        public Decimal ScoreCardDayCharge
        {
            get { return this.scoreCardDayCharge; }
            set { this.scoreCardDayCharge = value; }
        }

        private Decimal scoreCardNightCharge;
        [DataMember]
        public Decimal ScoreCardNightCharge
        {
            get { return this.scoreCardNightCharge; }
            set { this.scoreCardNightCharge = value; }
        }

        /// <summary>
        /// ChargeCancel is an Int32 like the other flags and is not tied to CancelTime, so setting
        /// one leaves the other unchanged.
        /// </summary>
        private Int32 chargeCancel;
        [DataMember]
        public Int32 ChargeCancel
        {
            get { return this.chargeCancel; }
            set { this.chargeCancel = value; }
        }

        private Int32 dayChargeTime;
        [DataMember]
        public Int32 DayChargeTime
        {
            get { return this.dayChargeTime; }
            set { this.dayChargeTime = value; }
        }

        private Int32 nightChargeTime;
        [DataMember]
        public Int32 NightChargeTime
        {
            get { return this.nightChargeTime; }
            set { this.nightChargeTime = value; }
        }

        /// <summary>
        /// DayTime and NightTime are separate from DayChargeTime and NightChargeTime, and the class
        /// sums neither pair into ParkTime or ChargeTime.
        /// </summary>
        private Int32 dayTime;
        [DataMember]
        public Int32 DayTime
        {
            get { return this.dayTime; }
            set { this.dayTime = value; }
        }

        private Decimal dayCharge;
        [DataMember]
        public Decimal DayCharge
        {
            get { return this.dayCharge; }
            set { this.dayCharge = value; }
        }

        private Int32 nightTime;
        [DataMember]
        public Int32 NightTime
        {
            get { return this.nightTime; }
            set { this.nightTime = value; }
        }

        private Decimal nightCharge;
        [DataMember]
        public Decimal NightCharge
        {
            get { return this.nightCharge; }
            set { this.nightCharge = value; }
        }

        /// <summary>
        /// PayType and CalcType are plain Int32 values with no enum behind them here, so new codes
        /// pass through serialization unchecked.
        /// </summary>
        private Int32 payType;
        [DataMember]
        public Int32 PayType
        {
            get { return this.payType; }
            set { this.payType = value; }
        }

        private Int32 calcType;
        [DataMember]
        public Int32 CalcType
        {
            get { return this.calcType; }
            set { this.calcType = value; }
        }

        /// <summary>
        /// ThirdPayId is a string, so an identifier with leading zeros or letters is kept exactly
        /// as given.
        /// </summary>
        private String thirdPayId;
        [DataMember]
        public String ThirdPayId
        {
            get { return this.thirdPayId; }
            set { this.thirdPayId = value; }
        }

        /// <summary>
        /// The discount day and night fields mirror the day and night split, using Int32 for time
        /// and Decimal for money. They are not subtracted from DayCharge or NightCharge here.
        /// </summary>
        private Int32 discountDayChargeTime;
        [DataMember]
        public Int32 DiscountDayChargeTime
        {
            get { return this.discountDayChargeTime; }
            set { this.discountDayChargeTime = value; }
        }

        private Int32 discountNightChargeTime;
        [DataMember]
        public Int32 DiscountNightChargeTime
        {
            get { return this.discountNightChargeTime; }
            set { this.discountNightChargeTime = value; }
        }

        private Decimal discountDayCharge;
        [DataMember]
        public Decimal DiscountDayCharge
        {
            get { return this.discountDayCharge; }
            set { this.discountDayCharge = value; }
        }

        private Decimal discountNightCharge;
        [DataMember]
        public Decimal DiscountNightCharge
        {
            get { return this.discountNightCharge; }
            set { this.discountNightCharge = value; }
        }

        /// <summary>
        /// BusinessAllFree is an Int32, not a bool, and setting it does not zero Amount or any
        /// charge field in this class.
        /// </summary>
        private Int32 businessAllFree;
        [DataMember]
        public Int32 BusinessAllFree
        {
            get { return this.businessAllFree; }
            set { this.businessAllFree = value; }
        }

        /// <summary>
        /// RecordFlag is a string rather than a number, so a null value is serialized as nil
        /// instead of as 0.
        /// </summary>
        private String recordFlag;
        [DataMember]
        public String RecordFlag
        {
            get { return this.recordFlag; }
            set { this.recordFlag = value; }
        }

        /// <summary>
        /// Unlike the AreaID in the parking space status model, this one uses default DataMember
        /// settings, so an AreaID of 0 is written out instead of omitted.
        /// </summary>
        private Int32 areaID;
        [DataMember]
        public Int32 AreaID
        {
            get { return this.areaID; }
            set { this.areaID = value; }
        }

        /// <summary>
        /// UploadStatus is a bare Int32 that nothing in this class changes after it is set.
        /// </summary>
        private Int32 uploadStatus;
        [DataMember]
        public Int32 UploadStatus
        {
            get { return this.uploadStatus; }
            set { this.uploadStatus = value; }
        }

        /// <summary>
        /// CancelTime is written as DateTime.MinValue when it was never set, so from the serialized
        /// value alone a reader cannot tell an unset time apart from MinValue.
        /// </summary>
        private DateTime cancelTime;
        [DataMember]
        public DateTime CancelTime
        {
            get { return this.cancelTime; }
            set { this.cancelTime = value; }
        }
      }
}
