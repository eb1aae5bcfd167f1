using System;
using tordenia.os.Util;
using System.Runtime.Serialization;
using System.Xml.Serialization;

namespace tordenia.os.CATone.WxPlatform
{
    /// <summary>
    /// 预授权码实体
    /// </summary>
    [Serializable]
    [DataContract]
    public class WXComponentPreAuthCodeModel : ResultData
    {
        /// <summary>
        /// 应该唯一标示
        /// </summary>
        [DataMember]
        public string AppId { get; set; }
        /// <summary>
        /// 获取到的预授权码
        /// </summary>
        [DataMember]
        public string PreAuthCode { get; set; }
        /// <summary>
        /// 过期时间，单位秒
        /// </summary>
        [DataMember]
        public int ExpiresIn { get; set; }
        /// <summary>
        /// 预授权码的有效时间
        /// </summary>
        [DataMember(IsRequired = true, EmitDefaultValue = false)]
        public DateTime PreAuthCodeTime { get; set; }
    }
}
