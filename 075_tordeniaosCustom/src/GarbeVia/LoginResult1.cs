/*
 * Holds the login reply read by Json.NET, mapping the access_code and encryption keys onto
 * properties; the encryption flag is kept as a string, not a boolean.
 */
using Newtonsoft.Json;

namespace tordenia.os.Custom.GarbeVia
{
    public class LoginResult1
    {
        /// <summary>
        /// 获取成功的访问码
        /// </summary>
        [JsonProperty(PropertyName = "access_code")]
        public string AccessCode { get; set; }

        /// <summary>
        /// 是否需要开启加密
        /// </summary>
        [JsonProperty(PropertyName = "encryption")]
        public string Encryption { get; set; }
    }
}
