/*
 * Response to a rule update. Its payload inherits every field of YFRuleAddResPackageData and adds
 * none.
 */
using System;

namespace TordeNia.CardSystem.Server.Packages.YF
{
    public class YFRuleUpdateResPackage : YFResPackage<YFRuleUpdateResPackageData>
    {
        public override string GetPackageName()
        {
            return "更新规则";
        }
    }

    [Serializable]
    public class YFRuleUpdateResPackageData : YFRuleAddResPackageData
    {
        public YFRuleUpdateResPackageData()
        {
        }
    }
}
