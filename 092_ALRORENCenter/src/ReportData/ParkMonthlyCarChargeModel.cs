/*
 * Holds one row of the monthly-rental car charge report as a data contract. Each member is a
 * property over a private field, and only the properties carry DataMember, so the wire names are
 * the property names. Every member except the pay type is a string, so amounts, counts and dates
 * pass through as text with no parsing or format check.
 */
using System.Runtime.Serialization;

namespace ALROREN.Center.ReportData
{
    /// <summary>
    /// 月租车收费表模型
    /// </summary>
    [DataContract]
    public class ParkMonthlyCarChargeModel
    {
        /// <summary>
        /// EmitDefaultValue is true on every member, so a null value such as this one is still
        /// written, marked nil, rather than left out.
        /// </summary>
        private string seqNo1;
        /// <summary>
        /// 序号
        /// </summary>
        [DataMember(IsRequired = false, EmitDefaultValue = true)]
        public string seqNo { get => seqNo1; set => seqNo1 = value; }

        /// <summary>
        /// IsRequired is false, so input without a cardNo element deserializes with this left null.
        /// </summary>
        private string cardNo1;
        /// <summary>
        /// 卡号
        /// </summary>
        [DataMember(IsRequired = false, EmitDefaultValue = true)]
        public string cardNo { get => cardNo1; set => cardNo1 = value; }

        private string plateNo1;
        /// <summary>
        /// 车牌
        /// </summary>
        [DataMember(IsRequired = false, EmitDefaultValue = true)]
        public string plateNo { get => plateNo1; set => plateNo1 = value; }

        /// <summary>
        /// The type code and its display name are separate strings, and nothing here keeps them
        /// consistent.
        /// </summary>
        private string chargeType1;
        /// <summary>
        /// 收费类型
        /// </summary>
        [DataMember(IsRequired = false, EmitDefaultValue = true)]
        public string chargeType { get => chargeType1; set => chargeType1 = value; }

        private string chargeTypeName1;
        /// <summary>
        /// 收费类型名称
        /// </summary>
        [DataMember(IsRequired = false, EmitDefaultValue = true)]
        public string chargeTypeName { get => chargeTypeName1; set => chargeTypeName1 = value; }

        /// <summary>
        /// Code and display name again travel separately, like the charge type pair.
        /// </summary>
        private string cardGroupType1;
        /// <summary>
        /// 用户卡类型
        /// </summary>
        [DataMember(IsRequired = false, EmitDefaultValue = true)]
        public string cardGroupType { get => cardGroupType1; set => cardGroupType1 = value; }

        private string cardGroupTypeName1;
        /// <summary>
        /// 用户卡类型名称
        /// </summary>
        [DataMember(IsRequired = false, EmitDefaultValue = true)]
        public string cardGroupTypeName { get => cardGroupTypeName1; set => cardGroupTypeName1 = value; }

        private string userGroupName1;
        /// <summary>
        /// 用户卡组名称
        /// </summary>
        [DataMember(IsRequired = false, EmitDefaultValue = true)]
        public string userGroupName { get => userGroupName1; set => userGroupName1 = value; }

        /// <summary>
        /// Kept as text, so a value like "2" must be parsed before any arithmetic, and non-numeric
        /// content is not rejected here.
        /// </summary>
        private string berthCount1;
        /// <summary>
        /// 车位数
        /// </summary>
        [DataMember(IsRequired = false, EmitDefaultValue = true)]
        public string berthCount { get => berthCount1; set => berthCount1 = value; }

        /// <summary>
        /// The month and day counts are independent fields, and nothing combines them.
        /// </summary>
        private string payMonth1;
        /// <summary>
        /// 缴费月数
        /// </summary>
        [DataMember(IsRequired = false, EmitDefaultValue = true)]
        public string payMonth { get => payMonth1; set => payMonth1 = value; }

        private string payDay1;
        /// <summary>
        /// 缴费天数
        /// </summary>
        [DataMember(IsRequired = false, EmitDefaultValue = true)]
        public string payDay { get => payDay1; set => payDay1 = value; }

        /// <summary>
        /// IsRequired is true, so deserializing input without payDateTime throws. The same holds
        /// for curExpiry, amount and realAmount.
        /// </summary>
        private string payDateTime1;
        /// <summary>
        /// 缴费时间
        /// </summary>
        [DataMember(IsRequired = true, EmitDefaultValue = true)]
        public string payDateTime { get => payDateTime1; set => payDateTime1 = value; }

        /// <summary>
        /// This is optional, unlike curExpiry, so a row may carry a new expiry without a previous
        /// one.
        /// </summary>
        private string preExpiry1;
        /// <summary>
        /// 原到期日期
        /// </summary>
        [DataMember(IsRequired = false, EmitDefaultValue = true)]
        public string preExpiry { get => preExpiry1; set => preExpiry1 = value; }

        private string curExpiry1;
        /// <summary>
        /// 现到期日期
        /// </summary>
        [DataMember(IsRequired = true, EmitDefaultValue = true)]
        public string curExpiry { get => curExpiry1; set => curExpiry1 = value; }

        /// <summary>
        /// Both amount and realAmount are required. Their doc labels tell them apart, and no
        /// relation to discountAmount is enforced.
        /// </summary>
        private string amount1;
        /// <summary>
        /// 实际金额
        /// </summary>
        [DataMember(IsRequired = true, EmitDefaultValue = true)]
        public string amount { get => amount1; set => amount1 = value; }

        private string realAmount1;
        /// <summary>
        /// 应收金额
        /// </summary>
        [DataMember(IsRequired = true, EmitDefaultValue = true)]
        public string realAmount { get => realAmount1; set => realAmount1 = value; }

        /// <summary>
        /// This is optional text, like the other count fields.
        /// </summary>
        private string giftMonth1;
        /// <summary>
        /// 赠送月数
        /// </summary>
        [DataMember(IsRequired = false, EmitDefaultValue = true)]
        public string giftMonth { get => giftMonth1; set => giftMonth1 = value; }

        private string discountAmount1;
        /// <summary>
        /// 优惠金额
        /// </summary>
        [DataMember(IsRequired = false, EmitDefaultValue = true)]
        public string discountAmount { get => discountAmount1; set => discountAmount1 = value; }

        /// <summary>
        /// The payer name and workstation number are optional and are not checked.
        /// </summary>
        private string chargeName1;
        /// <summary>
        /// 收费人
        /// </summary>
        [DataMember(IsRequired = false, EmitDefaultValue = true)]
        public string chargeName { get => chargeName1; set => chargeName1 = value; }

        private string chargeWorkStationNo1;
        /// <summary>
        /// 收费工作站号
        /// </summary>
        [DataMember(IsRequired = false, EmitDefaultValue = true)]
        public string chargeWorkStationNo { get => chargeWorkStationNo1; set => chargeWorkStationNo1 = value; }

        /// <summary>
        /// This is the only int member, so its default 0 is emitted and is left at 0 when absent on
        /// input. The explicit Name keeps the wire name lowercase like the others while the
        /// property is PayType.
        /// </summary>
        private int payType1;
        /// <summary>
        /// 缴费方式
        /// </summary>
        [DataMember(Name = "payType", IsRequired = false, EmitDefaultValue = true)]
        public int PayType { get => payType1; set => payType1 = value; }
    }
}
