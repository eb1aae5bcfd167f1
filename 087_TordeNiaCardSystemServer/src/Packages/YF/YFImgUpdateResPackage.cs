/*
 * Response to the photo update, and its data payload is a plain string.
 */
namespace TordeNia.CardSystem.Server.Packages.YF
{
    public class YFImgUpdateResPackage : YFResPackage<string>
    {
        public override string GetPackageName()
        {
            return "照片更新";
        }
    }
}
