/*
 * Describes a VIP discount for a card at a VIP level, holding card, IO record, workstation, group,
 * business and OperId values.
 */
namespace PELVOTO.Charge.Default.Discount
{
    public class VIPDiscountRecord : PELVOTO.Charge.Discount.DiscountRecord
    {
        public virtual string CardNo { get; set; }
        public virtual string CardId { get; set; }
        public virtual long IORecordId { get; set; }
        public virtual int VIPLevel { get; set; }
        public virtual int DiscountId { get; set; }
        public virtual string WorkstationNo { get; set; }
        public virtual string GroupId { get; set; }
        public virtual int BusinessId { get; set; }
        public int OperId { get; set; }

        /// <summary>
        /// Always reports the VIP category, which tells it apart from coupon and receipt records.
        /// </summary>
        public override PELVOTO.Charge.Discount.DiscountCategory Category
        {
            get
            {
                return PELVOTO.Charge.Discount.DiscountCategory.VIP;
            }
        }
    }

}
