/*
 * Lists payment methods with explicit, non-consecutive codes.
 */
namespace PELVOTO.Charge
{
    public enum PayType
    {
        Cash = 1,
        Alipay = 4,
        WeiXin = 5,
        POS = 6,
        Storage = 7,
    }
}
