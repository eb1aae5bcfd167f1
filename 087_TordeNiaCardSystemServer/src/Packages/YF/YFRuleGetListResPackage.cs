/*
 * Response to the rule list query. Its data holds a total count and an array of rule entries that
 * reuse YFRuleAddResPackageData.
 */
using System;
using System.Runtime.Serialization;

namespace TordeNia.CardSystem.Server.Packages.YF
{
    public class YFRuleGetListResPackage : YFResPackage<YFRuleGetListResPackageData>
    {
        public override string GetPackageName()
        {
            return "查询规则";
        }
    }

    [Serializable]
    [DataContract]
    public class YFRuleGetListResPackageData
    {
        [DataMember(Name = "total")]
        public int Total { get; set; }

        [DataMember(Name = "list")]
        public YFRuleAddResPackageData[] List { get; set; }
    }
}
