/*
 * Base for GET requests that fetch images, which sets IsGetImage on construction.
 */
namespace TordeNia.CardSystem.Server.Packages.YF
{
    public abstract class YFGetImageReqPackage : YFGetReqPackage
    {
        public YFGetImageReqPackage()
        {
            IsGetImage = true;
        }
    }
}
