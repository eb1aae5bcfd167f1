/*
 * Reuses the rule-creation request, including type 1 by default and content built from a time
 * range. It adds ruleId to name the rule to change and posts to rule/update.
 */
using TordeNia.Common;
using System;
using System.Runtime.Serialization;

namespace TordeNia.CardSystem.Server.Packages.YF
{
    public class YFRuleUpdateReqPackage : YFRuleAddReqPackage
    {
        public YFRuleUpdateReqPackage()
        {

        }

        public YFRuleUpdateReqPackage(string name, DateTime startTime, DateTime endTime)
            : base(name, startTime, endTime)
        {

        }

        public override string GetPackageName()
        {
            return "更新规则";
        }

        protected override string GetRequestUrl(string ip)
        {
            return string.Format("http://{0}:{1}/rule/update", ip, PORT);
        }

        [DataMember(Name = "ruleId")]
        public string RuleID { get; set; }
    }
}
