/*
 * Response to rule creation. YFRuleAddResPackageData describes one rule with its id, name, type,
 * content and optional startAt and endAt longs. It is also the list element and the base class for
 * the rule query, detail and update responses.
 */
using System;
using System.Runtime.Serialization;

namespace TordeNia.CardSystem.Server.Packages.YF
{
    public class YFRuleAddResPackage : YFResPackage<YFRuleAddResPackageData>
    {
        public override string GetPackageName()
        {
            return "添加规则";
        }
    }

    [Serializable]
    [DataContract]
    public class YFRuleAddResPackageData
    {
        [DataMember(Name = "ruleId")]
        public string RuleID { get; set; }

        [DataMember(Name = "name")]
        public string Name { get; set; }

        [DataMember(Name = "type")]
        public int Type { get; set; }

        [DataMember(Name = "content")]
        public YFRuleContent Content { get; set; }

        [DataMember(Name = "startAt", IsRequired = false)]
        public long StartAt { get; set; }

        [DataMember(Name = "endAt", IsRequired = false)]
        public long EndAt { get; set; }
    }
}
