/*
 * A card type that adds nothing to MCard and differs only by type.
 */
namespace PELVOTO.Charge.Cards
{
    public class GMCard : MCard
    {
    }
}
