/*
 * Declares a single method that produces one discount record.
 */
namespace PELVOTO.Charge.Discount
{
    public interface IDiscountComputer
    {
        DiscountRecord Compute();
    }
}
