/*
 * Response to the rule detail query. Its payload subclasses YFRuleAddResPackageData without adding
 * members, so it has exactly the same fields.
 */
using System;
using System.Runtime.Serialization;

namespace TordeNia.CardSystem.Server.Packages.YF
{
    public class YFRuleGetResPackage : YFResPackage<YFRuleGetResPackageData>
    {
        public override string GetPackageName()
        {
            return "获取规则详情";
        }
    }

    [Serializable]
    [DataContract]
    public class YFRuleGetResPackageData : YFRuleAddResPackageData
    {
        public YFRuleGetResPackageData()
        {
        }
    }
}
