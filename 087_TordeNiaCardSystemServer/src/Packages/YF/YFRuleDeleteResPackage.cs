/*
 * Response to rule deletion. Its data reports the rule ids that were deleted under effective and
 * the ones that failed under invalid, each held as one string rather than as an array.
 */
using System;
using System.Runtime.Serialization;

namespace TordeNia.CardSystem.Server.Packages.YF
{
    public class YFRuleDeleteResPackage : YFResPackage<YFRuleDeleteResPackageData>
    {
        public override string GetPackageName()
        {
            return "删除规则";
        }
    }

    [Serializable]
    [DataContract]
    public class YFRuleDeleteResPackageData
    {
        /// <summary>
        /// 删除成功ruleId列表
        /// </summary>
        [DataMember(Name = "effective")]
        public string Effective { get; set; }

        /// <summary>
        /// 删除失败ruleId列表
        /// </summary>
        [DataMember(Name = "invalid")]
        public string Invalid { get; set; }
    }
}
