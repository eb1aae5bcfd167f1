/*
 * Plain data shape for one discount entry, whose fields are all settable and virtual so other code
 * can override them.
 */
using System;
namespace PELVOTO.Charge.Web.Services
{
    public class DiscountDTO
    {
        public virtual string Source { get; set; }
        public virtual string No { get; set; }
        public virtual int Type { get; set; }
        public virtual decimal Discount { get; set; }
        public virtual decimal TotalDiscount { get; set; }
        public virtual int Category { get; set; }
    }
}
