/*
 * Response type for its command; it adds nothing to the inherited ResPackage.
 */
using TordeNia.CardSystem.Server.Packages;

namespace NORLALIX.Packages
{
    public class X32B0ResPackage : ResPackage
    {
        public X32B0ResPackage() : base()
        {
        }
    }
}
