/*
 * Response to the single-person query, and its data payload is a YFPersonInfo array.
 */
namespace TordeNia.CardSystem.Server.Packages.YF
{
    public class YFFaceSearchSingleResPackage : YFResPackage<YFPersonInfo[]>
    {
        public override string GetPackageName()
        {
            return "人脸查询";
        }
    }
}
