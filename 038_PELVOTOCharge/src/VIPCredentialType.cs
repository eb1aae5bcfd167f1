/*
 * Lists two VIP credential kinds, numbered one and two.
 */
namespace PELVOTO.Charge
{
    public enum VIPCredentialType
    {
        CardNo = 1,
        Phone = 2
    }
}
