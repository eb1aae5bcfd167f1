using System.Runtime.Serialization;

namespace tordenia.WXServices.User
{
    /// <summary>
    /// 微信登录凭证校验的返回值格式
    /// </summary>
    [DataContract]
    public class WXMiniCode2Session: WXResponseBase
    {
        /// <summary>
        /// 会话密钥
        /// </summary>
        [DataMember(Name = "session_key")]
        public string SessionKey { get; set; }

        /// <summary>
        /// 用户唯一标识
        /// </summary>
        [DataMember(Name = "openid")]
        public string OpenID { get; set; }

        /// <summary>
        /// 用户在开放平台的唯一标识符
        /// </summary>
        [DataMember(Name = "unionid",EmitDefaultValue =false)]
        public string UnionID { get; set; }


    }
}
