/*
 * Response type for its command; it adds nothing to the inherited ResPackage.
 */
using TordeNia.CardSystem.Server.Packages;

namespace NORLALIX.Packages
{
    public class X3208ResPackage : ResPackage
    {
        public X3208ResPackage() : base()
        {
        }
    }
}
