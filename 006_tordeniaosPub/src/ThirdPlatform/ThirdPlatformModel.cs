/*
 * Describes one third-party platform connection as a data contract: identifiers, keys and secrets
 * issued by the cloud platform, an address, an option string, a refresh setting, an enabled flag
 * and audit fields, added to whatever ResultData carries. The class only holds these values and
 * checks none of them.
 */
using tordenia.os.Util;
using System;
using System.Runtime.Serialization;

namespace tordenia.os.Pub.ThirdPlatform
{
    /// <summary>
    /// Every member declared here has IsRequired false, so input that lacks a field leaves its
    /// default. That default is 0 for the ints, null for strings, DateTime.MinValue for dates and
    /// false for IsEnabled, so a record without IsEnabled reads back as disabled. PlatformNo,
    /// AppID, OtherKey and Url also have EmitDefaultValue false and are dropped from the output
    /// when null. The rest, such as AppSecret or a null PrivateKey, are always written. Option1 is
    /// held as a free-form string that the model does not parse.
    /// </summary>
    [DataContract]
    public class ThirdPlatformModel : ResultData
    {
        /// <summary>
        /// 同步区域ID
        /// </summary>
        [DataMember(IsRequired = false)]
        public int AreaID { get; set; }
        /// <summary>
        /// 同步平台编号 - 转换一次性编码
        /// </summary>
        [DataMember(IsRequired = false, EmitDefaultValue = false)]
        public string PlatformNo { get; set; }
        /// <summary>
        /// 同步平台应用编号 - 对应云平台sn
        /// </summary>
        [DataMember(IsRequired = false, EmitDefaultValue = false)]
        public string AppID { get; set; }
        /// <summary>
        /// 应用程序秘钥(这个Key由对应的云平台分配)
        /// </summary>
        [DataMember(IsRequired = false)]
        public string AppSecret { get; set; }
        /// <summary>
        /// 产品编码（这个Key由云平台分配）
        /// </summary>
        [DataMember(IsRequired = false)]
        public string ProductCode { get; set; }
        /// <summary>
        /// 平台公钥，由云平台提供  base64编码
        /// </summary>
        [DataMember(IsRequired = false)]
        public string PublicKey { get; set; }
        /// <summary>
        /// 第三方平台私钥，由云平台获取 base64编码
        /// </summary>
        [DataMember(IsRequired = false)]
        public string PrivateKey { get; set; }
        /// <summary>
        /// 第三方秘钥（appkey）
        /// </summary>
        [DataMember(IsRequired = false, EmitDefaultValue = false)]
        public string OtherKey { get; set; }
        /// <summary>
        /// 第三方提供平台地址，提供该地址给本系统
        /// </summary>
        [DataMember(IsRequired = false, EmitDefaultValue = false)]
        public string Url { get; set; }
        /// <summary>
        /// 可用于自定义额外办理。如防次日开出未知费用标记，标记可以用字符串拼接。建议约定好  例如：1|0
        /// </summary>
        [DataMember(IsRequired = false)]
        public string Option1 { get; set; }
        /// <summary>
        /// 维持秘钥多久刷新一次
        /// </summary>
        [DataMember(IsRequired = false)]
        public int AheadOfTimeOnRefreshAccessToken { get; set; }
        /// <summary>
        /// Privoro (hotel) check-out delay in minutes that the cloud's Privoro check (076) allows; 0 leaves its default of 60
        /// (the client's copy of this model, 074, carries it)
        /// </summary>
        [DataMember(IsRequired = false)]
        public int PrivoroCheckoutDelayTime { get; set; }
        /// <summary>
        /// 是否可用，如果设置不可用.心跳线程会记录日志.并且请求都有忽略逻辑处理
        /// </summary>
        [DataMember(IsRequired = false)]
        public bool IsEnabled { get; set; }
        /// <summary>
        /// 创建操作员ID
        /// </summary>
        [DataMember(IsRequired = false)]
        public int CreateOperID { get; set; }
        /// <summary>
        /// 创建时间
        /// </summary>
        [DataMember(IsRequired = false)]
        public DateTime CreateDate { get; set; }
        /// <summary>
        /// 修改操作员ID
        /// </summary>
        [DataMember(IsRequired = false)]
        public int UpdateOperID { get; set; }
        /// <summary>
        /// 修改时间
        /// </summary>
        [DataMember(IsRequired = false)]
        public DateTime UpdateDate { get; set; }
    }
}
