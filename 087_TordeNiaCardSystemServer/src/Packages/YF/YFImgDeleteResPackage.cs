/*
 * Response to photo deletion, and its data payload is a plain string.
 */
namespace TordeNia.CardSystem.Server.Packages.YF
{
    public class YFImgDeleteResPackage : YFResPackage<string>
    {
        public override string GetPackageName()
        {
            return "照片删除";
        }
    }
}
