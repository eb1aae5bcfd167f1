/*
 * Declares two contracts: one maps a DiscountCredential to an int level, the other parses a string
 * into a Receipt.
 */
using PELVOTO.Charge.Discount;

namespace PELVOTO.Charge.Default.Discount
{
    public interface IVIPProvider
    {
        int GetLevel(DiscountCredential credential);
    }

    public interface IReceiptParser
    {
        Receipt Parse(string no);
    }
}
