/*
 * Response type for its command; it adds nothing to the inherited ResPackage.
 */
using TordeNia.CardSystem.Server.Packages;

namespace NORLALIX.Packages
{
    public class X32C7ResPackage : ResPackage
    {
        public X32C7ResPackage() : base()
        {
        }
    }
}
