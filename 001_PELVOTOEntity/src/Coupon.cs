/*
 * Holds one coupon record as a data contract, plus a subclass for showing query results. Coupon
 * keeps each value in a private backing field behind a plain get/set property marked DataMember,
 * so serialization goes through those properties. QueryCoupon adds preformatted text and looked-up
 * names alongside the inherited values.
 */
using System;
using System.Runtime.Serialization;

namespace PELVOTO.Entity
{
    /// <summary>
    /// Under DataContract, only members marked DataMember are serialized, so the private fields
    /// below travel only through their properties.
    /// </summary>
    [DataContract]
    public class Coupon
    {
        /// <summary>
        /// Not nullable, so a new Coupon reports ID 0 until one is assigned.
        /// </summary>
        private int id;
        private string couponNumber;
        /// <summary>
        /// Most fields are nullable, so a value that was never set stays null and can be told apart
        /// from a real 0, false or DateTime.MinValue.
        /// </summary>
        private int? couponType;
        private bool? used;
        private DateTime? usedTime;
        private int? businessId;
        private DateTime? expiryDate;
        private string memoStr;
        private DateTime? importDate;
        /// <summary>
        /// CouponNo holds the same two limits as non-nullable ints, so copying from here to there
        /// needs a rule for null.
        /// </summary>
        private int? everyDayMaxNo;
        private int? maxNo;
        private string headText;
        private string footerText;
        private string printPcName;
        private DateTime? printTime;
        private int? mainId;
        private int? usageCount;
        private int? operId;
        /// <summary>
        /// Like id, this is a plain int, so it reads 0 until set, which is neither of the codes 1
        /// or 5 noted on PicType.
        /// </summary>
        private int picType;

        /// <summary>
        /// 自动ID
        /// </summary>
        [DataMember]
        public int ID
        {
            get { return this.id; }
            set { this.id = value; }
        }
        /// <summary>
        /// 优惠券编号
        /// </summary>
        [DataMember]
        public string CouponNumber
        {
            get { return this.couponNumber; }
            set { this.couponNumber = value; }
        }
        /// <summary>
        /// 优惠券类型ID
        /// </summary>
        [DataMember]
        public int? CouponType
        {
            get { return this.couponType; }
            set { this.couponType = value; }
        }
        /// <summary>
        /// 是否使用
        /// </summary>
        [DataMember]
        public bool? Used
        {
            get { return this.used; }
            set { this.used = value; }
        }
        /// <summary>
        /// 使用时间
        /// </summary>
        [DataMember]
        public DateTime? UsedTime
        {
            get { return this.usedTime; }
            set { this.usedTime = value; }
        }
        /// <summary>
        /// 使用商家ID
        /// </summary>
        [DataMember]
        public int? BusinessId
        {
            get { return this.businessId; }
            set { this.businessId = value; }
        }
        /// <summary>
        /// 过期时间
        /// </summary>
        [DataMember]
        public DateTime? ExpiryDate
        {
            get { return this.expiryDate; }
            set { this.expiryDate = value; }
        }
        /// <summary>
        /// 备注信息
        /// </summary>
        [DataMember]
        public string MemoStr
        {
            get { return this.memoStr; }
            set { this.memoStr = value; }
        }
        /// <summary>
        /// 导入时间
        /// </summary>
        [DataMember]
        public DateTime? ImportDate
        {
            get { return this.importDate; }
            set { this.importDate = value; }
        }
        /// <summary>
        /// 每天发放最大数
        /// </summary>
        [DataMember]
        public int? EveryDayMaxNo
        {
            get { return this.everyDayMaxNo; }
            set { this.everyDayMaxNo = value; }
        }
        /// <summary>
        /// 发放总数
        /// </summary>
        [DataMember]
        public int? MaxNo
        {
            get { return this.maxNo; }
            set { this.maxNo = value; }
        }
        /// <summary>
        /// 折扣名称
        /// </summary>
        [DataMember]
        public string HeadText
        {
            get { return this.headText; }
            set { this.headText = value; }
        }
        /// <summary>
        /// 页脚说明
        /// </summary>
        [DataMember]
        public string FooterText
        {
            get { return this.footerText; }
            set { this.footerText = value; }
        }
        /// <summary>
        /// 打印机计算机名
        /// </summary>
        [DataMember]
        public string PrintPcName
        {
            get { return this.printPcName; }
            set { this.printPcName = value; }
        }
        /// <summary>
        /// 打印时间
        /// </summary>
        [DataMember]
        public DateTime? PrintTime
        {
            get { return this.printTime; }
            set { this.printTime = value; }
        }
        /// <summary>
        /// MainId
        /// </summary>
        [DataMember]
        public int? MainId
        {
            get { return this.mainId; }
            set { this.mainId = value; }
        }
        /// <summary>
        /// UsageCount
        /// </summary>
        [DataMember]
        public int? UsageCount
        {
            get { return this.usageCount; }
            set { this.usageCount = value; }
        }
        /// <summary>
        /// OperId
        /// </summary>
        [DataMember]
        public int? OperId
        {
            get { return this.operId; }
            set { this.operId = value; }
        }
        /// <summary>
        /// 图片类型 1条形码 5二维码
        /// </summary>
        [DataMember]
        public int PicType
        {
            // The value passes straight through; nothing here limits it to 1 or 5.
            get { return this.picType; }
            set { this.picType = value; }
        }
      
    }

    /// <summary>
    /// QueryCoupon inherits every Coupon member and redeclares PicType with new, which creates a
    /// second, independent property. Code holding the object as QueryCoupon reads and writes the
    /// new one, while code holding it as Coupon sees the base picType field. For example, setting
    /// PicType = 5 through a QueryCoupon reference leaves ((Coupon)obj).PicType at 0. The text
    /// properties are also separate strings, and nothing here keeps ExpiryDateText or PrintTimeText
    /// in step with ExpiryDate or PrintTime.
    /// </summary>
    public class QueryCoupon : Coupon
    {
        /// <summary>
        /// 过期时间  字符串显示专用
        /// </summary>
        public string ExpiryDateText { get; set; }

        /// <summary>
        /// 打印时间  字符串显示专用
        /// </summary>
        public string PrintTimeText { get; set; }

        /// <summary>
        /// 优惠券类型名称
        /// </summary>
        public string CouponTypeName { get; set; }

        /// <summary>
        /// 优惠方案名称
        /// </summary>
        public string DiscountName { get; set; }

        /// <summary>
        /// 图片类型 1条形码 5二维码
        /// </summary>
        public new int PicType { get; set; }
    }
}
