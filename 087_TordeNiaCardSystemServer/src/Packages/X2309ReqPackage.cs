/*
 * Builds a request that sets only its command code, 0x2309.
 */
namespace TordeNia.CardSystem.Server.Packages
{
    public class X2309ReqPackage : ReqPackage
    {
        public X2309ReqPackage()
        {
            Command = 0x2309;
        }
    }
}
