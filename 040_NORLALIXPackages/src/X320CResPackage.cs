/*
 * Response type for its command; it adds nothing to the inherited ResPackage.
 */
using TordeNia.CardSystem.Server.Packages;

namespace NORLALIX.Packages
{
    public class X320CResPackage : ResPackage
    {
        public X320CResPackage() : base()
        {
        }
    }
}
