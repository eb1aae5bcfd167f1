/*
 * A stored-value card that carries a fixed car type and a balance.
 */
namespace PELVOTO.Charge.Cards
{
    /// <summary>
    /// 储值卡
    /// </summary>
    public class SCard : Card, IStorable, IFixedCarType
    {
        public int CarType { get; set; }


        public decimal Balance { get; set; }
    }
}
