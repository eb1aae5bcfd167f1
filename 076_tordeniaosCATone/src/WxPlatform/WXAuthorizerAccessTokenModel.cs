using System;
using System.Runtime.Serialization;

namespace tordenia.os.CATone.WxPlatform
{
    /// <summary>
    /// 授权方接口调用凭据信息
    /// </summary>
    [Serializable]
    [DataContract]
    public class WXAuthorizerAccessTokenModel : WXAuthorizationCodeModel
    {
        /// <summary>
        /// 授权的接口调用凭据，也简称为令牌
        /// </summary>
        [DataMember]
        public string AuthorizerAccessToken { get; set; }

        /// <summary>
        /// AuthorizerAccessToken的有效时长
        /// </summary>
        [DataMember]
        public int AuthorizerAccessTokenExpiresIn { get; set; }

        /// <summary>
        /// 刷新令牌
        /// </summary>
        [DataMember]
        public string AuthorizerRefreshToken { get; set; }

        /// <summary>
        /// AuthorizerAccessToken的获取时间
        /// </summary>
        [DataMember]
        public DateTime? AuthorizerAccessTokenTime { get; set; }
    }
}
