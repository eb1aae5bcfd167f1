/*
 * Fee details for one parking stay, mapped to camelCase JSON keys through DataContract. The
 * duration is an int count of seconds, so 5400 means an hour and a half. Every money amount is
 * kept as a string, so whoever does arithmetic on one must parse it first. DiscountDesc carries
 * discount names as a plain list of strings.
 */
using System.Collections.Generic;
using System.Runtime.Serialization;

namespace tordenia.os.Custom.CyveLia.Deal
{
    [DataContract]
    public class ParkingFeeInfo
    {
        /// <summary>
        /// 停车时长(s)
        /// </summary>
        [DataMember(Name = "totalTime")]
        public int TotalTime { get; set; }

        /// <summary>
        /// 总费用
        /// </summary>
        [DataMember(Name = "totalPrice")]
        public string TotalPrice { get; set; }

        /// <summary>
        /// 已缴费用
        /// </summary>
        [DataMember(Name = "payedPrice")]
        public string PayedPrice { get; set; }

        /// <summary>
        /// 剩余应付费用
        /// </summary>
        [DataMember(Name = "unPayPrice")]
        public string UnPayPrice { get; set; }

        /// <summary>
        /// 纸质抵用券金额
        /// </summary>
        [DataMember(Name = "paperCouponFee")]
        public string PaperCouponFee { get; set; }

        /// <summary>
        /// 上限券不上限金额
        /// </summary>
        [DataMember(Name = "receipt")]
        public string Receipt { get; set; }

        /// <summary>
        /// 平台优惠金额
        /// </summary>
        [DataMember(Name = "cloudDiscount")]
        public string CloudDiscount { get; set; }

        /// <summary>
        /// 优惠名称
        /// </summary>
        [DataMember(Name = "discountDesc")]
        public List<string> DiscountDesc { get; set; }
    }
}
