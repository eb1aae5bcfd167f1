/*
 * Lists four repeat-payment rules for HCard, numbered one to four.
 */
namespace PELVOTO.Charge
{
    public enum HCardRepeatPayType
    {
        NeedPay = 1,
        FreeToday = 2,
        LimitByMax = 3,
        LimitByMaxH24 = 4
    }
}
