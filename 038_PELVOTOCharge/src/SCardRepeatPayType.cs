/*
 * Lists three stored-card repeat-payment rules, numbered from zero.
 */
namespace PELVOTO.Charge
{
    public enum SCardRepeatPayType
    {
        NeedPay = 0,
        FreeInH24 = 1,
        FreeToday = 2
    }
}
