using System;
namespace PELVOTO.Charge.Discount
{
    public abstract class DiscountRecord
    {

        /// <summary>
        /// Fixed by each subclass. It says which kind of record this is, apart from the
        /// DiscountType set by callers.
        /// </summary>
        public abstract DiscountCategory Category { get; }
        /// <summary>
        /// 优惠渠道
        /// </summary>
        public string Source { get; set; }

        /// <summary>
        /// 凭证号
        /// </summary>
        public string No { get; set; }

        /// <summary>
        /// 优惠类型
        /// </summary>
        public DiscountType Type { get; set; }

        /// <summary>
        /// Set by TimeSpanDiscountComputer to the granted minutes. TotalDiscount is then the
        /// minutes actually used, capped by the stay.
        /// </summary>
        public decimal Discount { get; set; }

        /// <summary>
        /// 优惠金额
        /// </summary>
        public decimal TotalDiscount { get; set; }
    }
}
