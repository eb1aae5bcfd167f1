/*
 * Response to the delete-person call. Its data payload is a YFDeletePersonResPackageData, which
 * holds the ids that were deleted under effective and the ids that failed under invalid, each as
 * one string.
 */
using System.Runtime.Serialization;

namespace TordeNia.CardSystem.Server.Packages.YF
{
    public class YFDeletePersonResPackage : YFResPackage<YFDeletePersonResPackageData>
    {
        public override string GetPackageName()
        {
            return "删除注册人员";
        }
    }

    public class YFDeletePersonResPackageData
    {
        /// <summary>
        /// 成功删除id列表
        /// </summary>
        [DataMember(Name = "effective")]
        public string Effective { get; set; }

        /// <summary>
        /// 删除失败id列表
        /// </summary>
        [DataMember(Name = "invalid")]
        public string Invalid { get; set; }
    }
}
