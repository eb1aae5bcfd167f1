using System.Runtime.Serialization;

namespace tordenia.os.Custom.Lordevel
{
    /// <summary>
    /// 天长智慧停车系统的访问令牌
    /// </summary>
    [DataContract()]
    public class LordevelToken
    {
        #region Prop

        /// <summary>
        /// 访问令牌字符串
        /// </summary>
        [DataMember(Name = "accessToken")]
        public string AccessToken { get; set; }


        /// <summary>
        /// 有效时间（秒）
        /// </summary>
        [DataMember(Name = "expiresIn")]
        public int ExpiresIn { get; set; }

        #endregion

    }
}
