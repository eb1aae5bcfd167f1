/*
 * Response type with no fields; its constructor sets nothing.
 */
namespace TordeNia.CardSystem.Server.Packages
{
    public class X5004ResPackage : ResPackage
    {
        public X5004ResPackage()
        { 
        }
    }
}
