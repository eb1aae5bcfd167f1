/*
 * Response to the photo query, and its data payload is an array of YFImgInfo entries.
 */
namespace TordeNia.CardSystem.Server.Packages.YF
{
    public class YFImgSearchResPackage : YFResPackage<YFImgInfo[]>
    {
        public override string GetPackageName()
        {
            return "照片查询";
        }
    }
}
