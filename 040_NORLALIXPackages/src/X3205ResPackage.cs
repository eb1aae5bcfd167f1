/*
 * Response type for its command; it adds nothing to the inherited ResPackage.
 */
using TordeNia.CardSystem.Server.Packages;

namespace NORLALIX.Packages
{
    public class X3205ResPackage : ResPackage
    {
        public X3205ResPackage() : base()
        {
        }
    }
}
