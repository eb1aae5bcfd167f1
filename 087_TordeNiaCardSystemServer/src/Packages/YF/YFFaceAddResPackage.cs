/*
 * Response to person creation, and its data payload is a YFPersonInfo.
 */
namespace TordeNia.CardSystem.Server.Packages.YF
{
    public class YFFaceAddResPackage : YFResPackage<YFPersonInfo>
    {
        public override string GetPackageName()
        {
            return "人脸创建";
        }
    }
}
