/*
 * Response to photo registration, and its data payload is a plain string.
 */
namespace TordeNia.CardSystem.Server.Packages.YF
{
    public class YFImgAddResPackage : YFResPackage<string>
    {
        public override string GetPackageName()
        {
            return "照片注册";
        }
    }
}
