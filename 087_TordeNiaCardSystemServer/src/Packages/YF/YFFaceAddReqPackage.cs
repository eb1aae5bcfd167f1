/*
 * Builds a POST request to person/create that registers a person on a device. It sends the
 * password and a YFPersonInfo under person, and the matching response returns a YFPersonInfo.
 */
using TordeNia.Common;
using System.Runtime.Serialization;

namespace TordeNia.CardSystem.Server.Packages.YF
{
    public class YFFaceAddReqPackage : YFPostReqPackage
    {
        public YFFaceAddReqPackage()
        {
        }

        public override string GetPackageName()
        {
            return "人脸创建";
        }

        protected override string GetRequestUrl(string ip)
        {
            return string.Format("http://{0}:{1}/person/create", ip, PORT);
        }

        [DataMember(Name = "pass")]
        public string Pass { get; set; }

        [DataMember(Name = "person")]
        public YFPersonInfo Person { get; set; }
    }
}
