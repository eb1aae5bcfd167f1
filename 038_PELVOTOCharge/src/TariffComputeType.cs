/*
 * Lists two tariff compute modes, numbered zero and one.
 */
namespace PELVOTO.Charge
{
    public enum TariffComputeType
    {
        LT24PlusGT24 = 0,
        OnlyGT24 = 1
    }
}
