/*
 * Declares lookup of one discount provider for a given discount category.
 */
namespace PELVOTO.Charge.Services
{
    public interface IDiscountProviderService
    {
        PELVOTO.Charge.Discount.IDiscountProvider GetDiscountProvider(Charge.Discount.DiscountCategory category);
    }
}
