/*
 * Builds a GET query on rule/detail that fetches one rule by id.
 */
using TordeNia.Common;
using System.Runtime.Serialization;

namespace TordeNia.CardSystem.Server.Packages.YF
{
    public class YFRuleGetReqPackage : YFGetReqPackage
    {
        public YFRuleGetReqPackage()
        {
        }

        public override string GetPackageName()
        {
            return "获取规则详情";
        }

        protected override string GetRequestUrl(string ip)
        {
            return string.Format("http://{0}:{1}/rule/detail", ip, PORT);
        }

        protected override string GetRequestData()
        {
            // With Pass "p" and RuleID "r1" this yields pass=p&ruleId=r1. A null RuleID leaves
            // ruleId= empty.
            return string.Format("pass={0}&ruleId={1}", Pass, RuleID);
        }

        [DataMember(Name = "pass")]
        public string Pass { get; set; }

        [DataMember(Name = "ruleId")]
        public string RuleID { get; set; }
    }
}
