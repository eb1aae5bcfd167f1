/*
 * Lists four ways a discount can apply, numbered one to four.
 */
using System;

namespace PELVOTO.Charge.Discount
{
    public enum DiscountType
    {
        Amount = 1,
        TimeSpan = 2,
        Percent = 3,
        Free = 4
    }
}
