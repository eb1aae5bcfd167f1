
/*
 * Abstract marker base for client request packages; it adds nothing to ReqPackage.
 */
namespace TordeNia.CardSystem.Server.Packages
{
    [System.Serializable]
    public abstract class ClientReqPackage : ReqPackage
    {
    }
}
