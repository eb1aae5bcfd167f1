/*
 * Abstract marker base for custom packages; it adds nothing to Package.
 */
namespace TordeNia.CardSystem.Server.Packages
{
    public abstract class CustomPackage : Package
    {
    }
}
