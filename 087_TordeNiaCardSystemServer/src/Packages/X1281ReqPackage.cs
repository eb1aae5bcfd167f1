/*
 * Request with no payload that sets command 0x1281 and ReqRes to zero.
 */
namespace TordeNia.CardSystem.Server.Packages
{
    public class X1281ReqPackage : ReqPackage
    {
        public X1281ReqPackage()
        {
            ReqRes = 0;
            Command = 0x1281;
        }
    }
}
