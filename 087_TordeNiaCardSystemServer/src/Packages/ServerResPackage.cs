
/*
 * Abstract marker base for server response packages; it adds nothing to ResPackage.
 */
namespace TordeNia.CardSystem.Server.Packages
{
    [System.Serializable]
    public abstract class ServerResPackage : ResPackage
    {
    }
}
