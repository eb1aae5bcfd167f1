/*
 * A data-contract model that carries the result of one parking charge settlement, and it inherits
 * whatever ResultData adds. It holds the vehicle's plate and its entry, exit, charge and posting
 * times. It holds day and night charge hours and amounts, including the score-card versions. It
 * also holds the amount receivable, the score, shopping-bill and general discount amounts, the
 * final paid amount, and display names for the payment, operator, workstation and area. Every
 * property is a plain get/set over its own private field, and the class computes nothing itself.
 * Any rule that links these values, such as how Amount relates to Aeceivable and the discounts, is
 * kept by the code that fills the model.
 */
using tordenia.os.Util;
using System;
using System.Runtime.Serialization;

namespace tordenia.os.CATone.Order
{
    /// <summary>
    /// 结算实体
    /// </summary>
    [DataContract]
    public class ChargeModel : ResultData
    {
        /// <summary>
        /// The field is null until it is set, and the setter stores the value as given, with no
        /// trimming, upper-casing or validation.
        /// </summary>
        private string licensePlate;
        /// <summary>
        ///  字段名:LicensePlate 
        /// </summary>
        [DataMember]
        public string LicensePlate
        {
            // Because the property, not the field, carries [DataMember], DataContractSerializer
            // writes this value under the name LicensePlate.
            get { return this.licensePlate; }
            set { this.licensePlate = value; }
        }

        /// <summary>
        /// DateTime is a value type, so an unset time is DateTime.MinValue rather than null, and it
        /// is serialized that way.
        /// </summary>
        private DateTime inDateTime;
        /// <summary>
        ///  字段名:InDateTime 
        /// </summary>
        [DataMember]
        public DateTime InDateTime
        {
            get { return this.inDateTime; }
            set { this.inDateTime = value; }
        }

        private DateTime outDateTime;
        /// <summary>
        /// 出场时间
        /// </summary>
        [DataMember]
        public DateTime OutDateTime
        {
            get { return this.outDateTime; }
            set { this.outDateTime = value; }
        }

        /// <summary>
        /// This is kept separate from InDateTime so the two can differ. The class does not check
        /// that either one comes before OutDateTime or ChargeDateTime.
        /// </summary>
        private DateTime chargeInDateTime;
        /// <summary>
        /// 计费入场时间
        /// </summary>
        [DataMember]
        public DateTime ChargeInDateTime
        {
            get { return this.chargeInDateTime; }
            set { this.chargeInDateTime = value; }
        }

        /// <summary>
        /// This is stored independently of OutDateTime, and no code here derives one from the
        /// other.
        /// </summary>
        private DateTime chargeDateTime;
        /// <summary>
        /// 计费时间
        /// </summary>
        [DataMember]
        public DateTime ChargeDateTime
        {
            get { return this.chargeDateTime; }
            set { this.chargeDateTime = value; }
        }

        /// <summary>
        /// As with the other times, the setter accepts any value, so ordering against InDateTime or
        /// ChargeDateTime is up to the caller.
        /// </summary>
        private DateTime postDateTime;
        /// <summary>
        /// 入账时间（即开始扣费时间）
        /// </summary>
        [DataMember]
        public DateTime PostDateTime
        {
            get { return this.postDateTime; }
            set { this.postDateTime = value; }
        }

        /// <summary>
        /// This is an int that is stored as given. It is not worked out here from InDateTime and
        /// OutDateTime, and the code does not fix its unit.
        /// </summary>
        private int parkTime;
        /// <summary>
        ///  字段名:ParkTime 
        /// </summary>
        [DataMember]
        public int ParkTime
        {
            get { return this.parkTime; }
            set { this.parkTime = value; }
        }

        /// <summary>
        /// The explicit initializer gives the same 0 that a double field gets by default, so an
        /// unset value reads as zero hours. Using double allows part hours, such as 1.5.
        /// </summary>
        private double scoreCardDayChargeTimeH = 0;
        /// <summary>
        /// 计积分计费时间
        /// 临时车结算时，白天收费时间
        /// </summary>
        [DataMember]
        public double ScoreCardDayChargeTimeH
        {
            get { return this.scoreCardDayChargeTimeH; }
            set { this.scoreCardDayChargeTimeH = value; }
        }

        /// <summary>
        /// This starts at 0 like its day counterpart. A value left unset therefore reads as no
        /// night hours, not as missing.
        /// </summary>
        private double scoreCardNightChargeTimeH = 0;
        /// <summary>
        /// 计积分计费时间
        /// 临时车结算时，夜晚间收费时间
        /// </summary>
        [DataMember]
        public double ScoreCardNightChargeTimeH
        {
            get { return this.scoreCardNightChargeTimeH; }
            set { this.scoreCardNightChargeTimeH = value; }
        }

        /// <summary>
        /// There is no initializer, but the field still defaults to 0.0, so it behaves the same as
        /// the score-card hour fields when unset.
        /// </summary>
        private double dayChargeTimeH;
        /// <summary>
        /// 白天收费时间
        /// </summary>
        [DataMember]
        public double DayChargeTimeH
        {
            get { return this.dayChargeTimeH; }
            set { this.dayChargeTimeH = value; }
        }

        private double nightChargeTimeH;
        /// <summary>
        /// 夜晚收费时间
        /// </summary>
        [DataMember]
        public double NightChargeTimeH
        {
            get { return this.nightChargeTimeH; }
            set { this.nightChargeTimeH = value; }
        }

        /// <summary>
        /// Money values use decimal, so amounts such as 0.1 + 0.2 add up to exactly 0.3 without
        /// binary rounding error.
        /// </summary>
        private decimal aeceivable;
        /// <summary>
        /// 应收
        /// </summary>
        [DataMember]
        public decimal Aeceivable
        {
            get { return this.aeceivable; }
            set { this.aeceivable = value; }
        }

        /// <summary>
        /// This is a separate amount from DayCharge. Setting one does not change the other.
        /// </summary>
        private decimal scoreCardDayCharge;
        /// <summary>
        /// 计积分费用
        /// 临时车结算时，白天收费金额
        /// </summary>
        [DataMember]
        public decimal ScoreCardDayCharge
        {
            get { return this.scoreCardDayCharge; }
            set { this.scoreCardDayCharge = value; }
        }

        private decimal scoreCardNightCharge;
        /// <summary>
        /// 计积分费用
        /// 临时车结算时，夜晚收费金额
        /// </summary>
        [DataMember]
        public decimal ScoreCardNightCharge
        {
            get { return this.scoreCardNightCharge; }
            set { this.scoreCardNightCharge = value; }
        }

        /// <summary>
        /// This is stored independently of ScoreDiscount, and neither value is worked out from the
        /// other here.
        /// </summary>
        private decimal scoreDiscountMoney;
        /// <summary>
        /// 积分抵扣费用
        /// </summary>
        [DataMember]
        public decimal ScoreDiscountMoney
        {
            get { return this.scoreDiscountMoney; }
            set { this.scoreDiscountMoney = value; }
        }

        private decimal scoreDiscount;
        /// <summary>
        /// 积分抵扣折扣费用
        /// 已经改成金额，没打折量
        /// </summary>
        [DataMember]
        public decimal ScoreDiscount
        {
            get { return this.scoreDiscount; }
            set { this.scoreDiscount = value; }
        }

        /// <summary>
        /// This pairs with ShoppingBillDiscount. Both are plain decimals, and the class does not
        /// check that they agree.
        /// </summary>
        private decimal shoppingBillDiscountMoney;
        /// <summary>
        /// 购物抵扣费用
        /// </summary>
        [DataMember]
        public decimal ShoppingBillDiscountMoney
        {
            get { return this.shoppingBillDiscountMoney; }
            set { this.shoppingBillDiscountMoney = value; }
        }

        private decimal shoppingBillDiscount;
        /// <summary>
        /// 购物抵扣折扣费用
        /// </summary>
        [DataMember]
        public decimal ShoppingBillDiscount
        {
            get { return this.shoppingBillDiscount; }
            set { this.shoppingBillDiscount = value; }
        }

        private decimal discountMoney;
        /// <summary>
        /// 优惠抵扣金额
        /// </summary>
        [DataMember]
        public decimal DiscountMoney
        {
            get { return this.discountMoney; }
            set { this.discountMoney = value; }
        }

        /// <summary>
        /// This is a count held as an int, apart from DiscountMoney. Zero is the default when no
        /// discounts are recorded.
        /// </summary>
        private int discountCount;
        /// <summary>
        /// 优惠抵扣数量
        /// </summary>
        [DataMember]
        public int DiscountCount
        {
            get { return this.discountCount; }
            set { this.discountCount = value; }
        }

        /// <summary>
        /// This is a decimal that is stored as given. No code here links it to DiscountMoney,
        /// ScoreDiscount or ShoppingBillDiscount.
        /// </summary>
        private decimal discount;
        /// <summary>
        ///  字段名:Discount 
        /// </summary>
        [DataMember]
        public decimal Discount
        {
            get { return this.discount; }
            set { this.discount = value; }
        }

        /// <summary>
        /// The explicit = 0 matches the decimal default, so DayCharge and NightCharge read as 0
        /// until a settlement assigns them.
        /// </summary>
        private decimal dayCharge = 0;
        /// <summary>
        /// 白天结算费用
        /// </summary>
        [DataMember]
        public decimal DayCharge
        {
            get { return this.dayCharge; }
            set { this.dayCharge = value; }
        }

        private decimal nightCharge = 0;
        /// <summary>
        /// 夜晚结算费用
        /// </summary>
        [DataMember]
        public decimal NightCharge
        {
            get { return this.nightCharge; }
            set { this.nightCharge = value; }
        }

        /// <summary>
        /// This is not computed from Aeceivable minus the discounts inside this class. It holds
        /// whatever the settlement code assigns.
        /// </summary>
        private decimal amount;
        /// <summary>
        /// 支付费用
        /// </summary>
        [DataMember]
        public decimal Amount
        {
            get { return this.amount; }
            set { this.amount = value; }
        }

        /// <summary>
        /// The name fields from here on hold display text. Each stays null unless it is set.
        /// </summary>
        private string payTypeName;
        /// <summary>
        /// 支付方式名称
        /// </summary>
        [DataMember]
        public string PayTypeName
        {
            get { return this.payTypeName; }
            set { this.payTypeName = value; }
        }

        private string custPayTypeName;
        /// <summary>
        /// 付款人支付方式名称
        /// </summary>
        [DataMember]
        public string CustPayTypeName
        {
            get { return this.custPayTypeName; }
            set { this.custPayTypeName = value; }
        }

        private string isFreeName;
        /// <summary>
        /// 是否优惠名称
        /// </summary>
        [DataMember]
        public string IsFreeName
        {
            get { return this.isFreeName; }
            set { this.isFreeName = value; }
        }

        private string operName;
        /// <summary>
        /// 操作员名称
        /// </summary>
        [DataMember]
        public string OperName
        {
            get { return this.operName; }
            set { this.operName = value; }
        }

        private string workstationName;
        /// <summary>
        /// 工作站名称
        /// </summary>
        [DataMember]
        public string WorkstationName
        {
            get { return this.workstationName; }
            set { this.workstationName = value; }
        }

        /// <summary>
        /// The area is held here as a string code, and the class does not check or parse it.
        /// </summary>
        private string areaNo;
        /// <summary>
        /// 场区编号
        /// </summary>
        [DataMember]
        public string AreaNo
        {
            get { return this.areaNo; }
            set { this.areaNo = value; }
        }
    }  
}
