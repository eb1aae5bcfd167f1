/*
 * Response to the image download, and its data payload is a plain string.
 */
namespace TordeNia.CardSystem.Server.Packages.YF
{
    public class YFImgDownloadResPackage : YFResPackage<string>
    {
        public override string GetPackageName()
        {
            return "照片下载";
        }
    }
}
