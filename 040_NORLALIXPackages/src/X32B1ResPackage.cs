/*
 * Response type for its command; it adds nothing to the inherited ResPackage.
 */
using TordeNia.CardSystem.Server.Packages;

namespace NORLALIX.Packages
{
    public class X32B1ResPackage : ResPackage
    {
        public X32B1ResPackage() : base()
        {
        }
    }
}
