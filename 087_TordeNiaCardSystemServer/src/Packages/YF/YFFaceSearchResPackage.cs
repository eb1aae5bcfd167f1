/*
 * Response to the paged person query. Its data holds page info and an array of YFPersonInfo, and
 * personInfos is not required, so a reply that lacks it still deserializes.
 */
using System;
using System.Runtime.Serialization;

namespace TordeNia.CardSystem.Server.Packages.YF
{
    public class YFFaceSearchResPackage : YFResPackage<YFFaceSearchResPackageData>
    {
        public override string GetPackageName()
        {
            return "人脸分页查询";
        }
    }

    [Serializable]
    [DataContract]
    public class YFFaceSearchResPackageData
    {
        [DataMember(Name = "pageInfo")]
        public YFPageInfo PageInfo { get; set; }

        [DataMember(Name = "personInfos", IsRequired = false)]
        public YFPersonInfo[] PersonInfos { get; set; }
    }
}
