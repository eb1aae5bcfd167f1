/*
 * Builds the token request body, filling Appid and Secret from LordevelConfig at construction, so
 * a caller only needs to create it and serialize it.
 */
using System.Runtime.Serialization;

namespace tordenia.os.Custom.Lordevel
{
    /// <summary>
    /// 停车综合推荐平台获取Token请求类
    /// </summary>
    [DataContract]
    public class LordevelTokenRequest
    {
        private string _appid;
        /// <summary>
        /// /app_id 应用的ID
        /// </summary>
        [DataMember(Name = "appid")]
        public string Appid
        {
            get { return _appid; }
            set { _appid = value; }
        }
        private string _secret;
        /// <summary>
        /// 用于签名的app_secret
        /// </summary>
        [DataMember(Name = "secret")]
        public string Secret
        {
            get { return _secret; }
            set { _secret = value; }
        }
        public LordevelTokenRequest()
        {
            // Both values are read once here, so a later config change does not reach an existing
            // instance; the secret goes into the body under the key "secret".
            Appid = LordevelConfig.Appid;
            Secret = LordevelConfig.Secret;
        }
    }
}
