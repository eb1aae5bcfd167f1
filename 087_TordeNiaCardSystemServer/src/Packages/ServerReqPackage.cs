

/*
 * Abstract marker base for server request packages; it adds nothing to ReqPackage.
 */
namespace TordeNia.CardSystem.Server.Packages
{
    [System.Serializable]
    public abstract class ServerReqPackage : ReqPackage
    {
    }
}
