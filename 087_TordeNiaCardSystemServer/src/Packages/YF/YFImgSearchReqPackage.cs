/*
 * Builds a POST request to face/find that lists the photos stored for a person, and the response
 * data is a YFImgInfo array.
 */
using System.Runtime.Serialization;
using TordeNia.Common;

namespace TordeNia.CardSystem.Server.Packages.YF
{
    public class YFImgSearchReqPackage : YFPostReqPackage
    {
        public YFImgSearchReqPackage()
        {
            // Base64Enable is sent as the string "2" unless the caller changes it, and personId is
            // marked as not required.
            Base64Enable = "2";
        }

        public override string GetPackageName()
        {
            return "照片查询";
        }

        protected override string GetRequestUrl(string ip)
        {
            return string.Format("http://{0}:{1}/face/find", ip, PORT);
        }

        [DataMember(Name = "pass")]
        public string Pass { get; set; }

        [DataMember(Name = "personId", IsRequired = false)]
        public string PerId { get; set; }

        [DataMember(Name = "base64Enable", IsRequired = false)]
        public string Base64Enable { get; set; }
    }
}
