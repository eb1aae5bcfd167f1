/*
 * Declares the discount source contract: check a credential, supply its computer, and log the
 * committed record.
 */
namespace PELVOTO.Charge.Discount
{
    public interface IDiscountProvider
    {
        IDiscountComputer GetDiscountComputer(DiscountCredential credential, RequestContext context);

        void Log(DiscountRecord record, CommitResult commitResult);

        bool Valid(DiscountCredential credential, RequestContext context);
    }
}
