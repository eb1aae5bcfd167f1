/*
 * Builds a GET query on a device's person/find endpoint for one registered person by id, and the
 * response is typed as a YFPersonInfo array.
 */
using TordeNia.Common;
using System.Runtime.Serialization;

namespace TordeNia.CardSystem.Server.Packages.YF
{
    public class YFFaceSearchSingleReqPackage : YFGetReqPackage
    {
        public YFFaceSearchSingleReqPackage()
        {
        }

        public override string GetPackageName()
        {
            return "人脸查询";
        }

        protected override string GetRequestUrl(string ip)
        {
            return string.Format("http://{0}:{1}/person/find", ip, PORT);
        }

        protected override string GetRequestData()
        {
            // With Pass "p" and PerId "7" this yields pass=p&id=7, and the values are not
            // URL-encoded.
            return string.Format("pass={0}&id={1}", Pass, PerId);
        }

        [DataMember(Name = "pass")]
        public string Pass { get; set; }

        [DataMember(Name = "id")]
        public string PerId { get; set; }
    }
}
