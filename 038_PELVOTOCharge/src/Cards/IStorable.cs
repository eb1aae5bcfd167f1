/*
 * Declares a settable decimal stored balance held by a card.
 */
namespace PELVOTO.Charge.Cards
{
    public interface IStorable
    {
        decimal Balance { get; set; }
    }
}
