
/*
 * Abstract marker base for client response packages; it adds nothing to ResPackage.
 */
namespace TordeNia.CardSystem.Server.Packages
{
    [System.Serializable]
    public abstract class ClientResPackage : ResPackage
    {
    }
}
