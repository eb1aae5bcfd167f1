/*
 * Builds a POST request to rule/create that adds a rule of type 1 by default, with a name and a
 * YFRuleContent. YFRuleUpdateReqPackage extends it with a rule id.
 */
using System;
using TordeNia.Common;
using System.Runtime.Serialization;

namespace TordeNia.CardSystem.Server.Packages.YF
{
    public class YFRuleAddReqPackage : YFPostReqPackage
    {
        public YFRuleAddReqPackage()
        {
            Type = 1;
        }

        /// <summary>
        /// Type is set again here because this constructor does not chain to the parameterless one.
        /// The start and end times go into a new YFRuleContent.
        /// </summary>
        public YFRuleAddReqPackage(string name, DateTime startTime, DateTime endTime)
        {
            Type = 1;
            Name = name;
            Content = new YFRuleContent(startTime, endTime);
        }

        public override string GetPackageName()
        {
            return "添加规则";
        }

        protected override string GetRequestUrl(string ip)
        {
            return string.Format("http://{0}:{1}/rule/create", ip, PORT);
        }

        [DataMember(Name = "pass")]
        public string Pass { get; set; }

        [DataMember(Name = "type")]
        public int Type { get; set; }

        [DataMember(Name = "name")]
        public string Name { get; set; }

        [DataMember(Name = "content")]
        public YFRuleContent Content { get; set; }
    }
}
