/*
 * Builds a POST request to face/delete that removes one registered photo by faceId, sent together
 * with the device password. faceId is marked as not required.
 */
using TordeNia.Common;
using System.Runtime.Serialization;

namespace TordeNia.CardSystem.Server.Packages.YF
{
    public class YFImgDeleteReqPackage : YFPostReqPackage
    {
        public override string GetPackageName()
        {
            return "照片删除";
        }

        protected override string GetRequestUrl(string ip)
        {
            return string.Format("http://{0}:{1}/face/delete", ip, PORT);
        }

        [DataMember(Name = "pass")]
        public string Pass { get; set; }

        [DataMember(Name = "faceId", IsRequired = false)]
        public string FaceId { get; set; }
    }
}
