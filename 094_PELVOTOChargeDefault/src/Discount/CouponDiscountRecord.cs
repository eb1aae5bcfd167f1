/*
 * Describes a coupon discount tied to an IO record by IORecordId, carrying card, workstation and
 * group identifiers; its category is always Coupon.
 */
namespace PELVOTO.Charge.Default.Discount
{
    public class CouponDiscountRecord
            : PELVOTO.Charge.Discount.DiscountRecord
    {
        public virtual int BusinessId { get; set; }

        /// <summary>
        /// Read-only view of the inherited Discount value; it has no setter, so assign Discount
        /// instead.
        /// </summary>
        public virtual decimal CalcAmount 
        {
            get
            {
                return this.Discount;
            }
        }

        public virtual string CardId { get; set; }
        public virtual string CardNo { get; set; }
        public virtual int DiscountId { get; set; }
        public virtual string GroupId { get; set; }
        public virtual long IORecordId { get; set; }
        /// <summary>
        /// Read-only, mirrors the inherited TotalDiscount value.
        /// </summary>
        public virtual decimal RealAmount 
        {
            get 
            {
                return this.TotalDiscount;
            }
        }
        public virtual string WorkstationNo { get; set; }


        public override PELVOTO.Charge.Discount.DiscountCategory Category
        {
            get
            {
                return PELVOTO.Charge.Discount.DiscountCategory.Coupon;
            }
        }
    }

}
