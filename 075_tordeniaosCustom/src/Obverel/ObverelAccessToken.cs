using System.Runtime.Serialization;

namespace tordenia.os.Custom.Obverel
{
    /// <summary>
    /// Credential block for the Obverel platform; the wire names are lower case, so renaming a
    /// property does not change the JSON.
    /// </summary>
    [DataContract]
    public class ObverelAccessToken
    {
        /// <summary>
        /// 应用id,必须参数
        /// </summary>
        [DataMember(Name="appid")]
        public string AppID { get; set; }

        /// <summary>
        /// 目前没有明确有效期，暂时定为永久有效。token解析值固定为平台的平台应用标识
        /// </summary>
        [DataMember(Name = "token")]
        public string Token { get; set; }
        /// <summary>
        /// sm4 密钥：预留
        /// </summary>
        [DataMember(Name = "sm4key")]
        public string SM4Key { get; set; }

    }
}
