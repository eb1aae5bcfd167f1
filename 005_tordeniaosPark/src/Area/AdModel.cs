using tordenia.os.Util;
using System.Runtime.Serialization;

namespace tordenia.os.Park.Area
{
    /// <summary>
    /// 广告结果类
    /// </summary>
    [DataContract]
    public class AdModel : ResultData
    {
        /// <summary>
        /// 广告地址
        /// </summary>
        [DataMember(IsRequired = false)]
        public string AdUrl { set; get; }

        /// <summary>
        /// 微信刷卡地址
        /// </summary>
        [DataMember(IsRequired = false)]
        public string MUrl { set; get; }

        /// <summary>
        ///   费为标签设置
        /// </summary>
        [DataMember(IsRequired = false)]
        public AdConfigModel AdConfig { set; get; }

        /// <summary>
        /// 广告商有唯一编号,不允许重复，字段长度不得小于10
        /// </summary>
        [DataMember(IsRequired = false)]
        public AdVendorModel AdVendor { set; get; }
    }
}
