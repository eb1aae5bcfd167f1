/*
 * Builds a POST request to a device's person/delete endpoint that deletes registered persons,
 * sending the device password under pass and the person id under id.
 */
using TordeNia.Common;
using System.Runtime.Serialization;

namespace TordeNia.CardSystem.Server.Packages.YF
{
    public class YFDeletePersonReqPackage : YFPostReqPackage
    {
        public override string GetPackageName()
        {
            return "删除注册人员";
        }

        protected override string GetRequestUrl(string ip)
        {
            return string.Format("http://{0}:{1}/person/delete", ip, PORT);
        }

        [DataMember(Name = "pass")]
        public string Pass { get; set; }

        [DataMember(Name = "id")]
        public string PerId { get; set; }
    }
}
