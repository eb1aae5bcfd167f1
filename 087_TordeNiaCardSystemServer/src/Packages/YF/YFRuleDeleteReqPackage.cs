/*
 * Builds a POST request to rule/delete that removes rules either by id or all at once. Which one
 * happens is chosen by isDeleteAl together with the ruleId array.
 */
using TordeNia.Common;
using System.Runtime.Serialization;

namespace TordeNia.CardSystem.Server.Packages.YF
{
    public class YFRuleDeleteReqPackage : YFPostReqPackage
    {
        public YFRuleDeleteReqPackage()
        {
        }

        /// <summary>
        /// 全部删除
        /// </summary>
        /// <param name="isDeleteAl">0为按规则删除，1为全部删除</param>
        public YFRuleDeleteReqPackage(int isDeleteAl)
        {
            IsDeleteAl = isDeleteAl;
            // With isDeleteAl 1, RuleID becomes an empty array, so ruleId is sent as []. With any
            // other value, RuleID stays null.
            if (IsDeleteAl == 1)
            {
                RuleID = new string[] { };
            }
        }

        public YFRuleDeleteReqPackage(string ruleId)
        {
            // The id-based constructors leave IsDeleteAl at 0, so a single id "r1" sends
            // isDeleteAl 0 and ruleId ["r1"].
            RuleID = new string[] { ruleId };
        }

        public YFRuleDeleteReqPackage(string[] ruleId)
        {
            RuleID = ruleId;
        }

        public override string GetPackageName()
        {
            return "删除规则";
        }

        protected override string GetRequestUrl(string ip)
        {
            return string.Format("http://{0}:{1}/rule/delete", ip, PORT);
        }

        [DataMember(Name = "pass")]
        public string Pass { get; set; }

        [DataMember(Name = "isDeleteAl")]
        public int IsDeleteAl { get; set; }

        [DataMember(Name = "ruleId")]
        public string[] RuleID { get; set; }
    }
}
