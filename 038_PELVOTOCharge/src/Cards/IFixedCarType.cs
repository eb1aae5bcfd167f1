/*
 * Declares a settable integer car type that a card can carry.
 */
namespace PELVOTO.Charge.Cards
{
    public interface IFixedCarType
    {
        int CarType { get; set; }
    }
}
