/*
 * Request with no payload whose constructor only sets command 0x1001.
 */
namespace TordeNia.CardSystem.Server.Packages
{
    public class X1001ReqPackage : ReqPackage
    {
        public X1001ReqPackage()
        {
            Command = 0x1001;
        }
    }
}
