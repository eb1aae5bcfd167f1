/*
 * Lists four discount categories, numbered one to four.
 */
namespace PELVOTO.Charge.Discount
{
    public enum DiscountCategory
    {
        Device = 1,
        VIP = 2,
        Receipt = 3,
        Coupon = 4,
    }
}
