/*
 * Response type that inherits the byte-0 IsFull flag from X320DResPackage unchanged.
 */
using TordeNia.CardSystem.Server.Packages;

namespace NORLALIX.Packages
{
    public class X320EResPackage : X320DResPackage
    {
        public X320EResPackage()
            : base()
        {
        }
    }
}
