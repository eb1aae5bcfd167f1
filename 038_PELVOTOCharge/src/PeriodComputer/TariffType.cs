/*
 * Lists two tariff kinds, numbered zero and one.
 */
namespace PELVOTO.Charge.PeriodComputer
{
    public enum TariffType
    {
        LT24 = 0,
        GT24 = 1
    }
}
