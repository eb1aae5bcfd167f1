/*
 * Reuses every field of the photo-registration request, including IsEasyWay defaulting to true. It
 * posts to face/update under its own package name instead.
 */
using TordeNia.Common;

namespace TordeNia.CardSystem.Server.Packages.YF
{
    public class YFImgUpdateReqPackage : YFImgAddReqPackage
    {
        public YFImgUpdateReqPackage()
        {
        }

        public override string GetPackageName()
        {
            return "照片更新";
        }

        protected override string GetRequestUrl(string ip)
        {
            return string.Format("http://{0}:{1}/face/update", ip, PORT);
        }
    }
}
