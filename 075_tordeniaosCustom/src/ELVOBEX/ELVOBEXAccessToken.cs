/*
 * Data contract pairing an app id with a token, read and written under the keys "appid" and
 * "token".
 */
using System.Runtime.Serialization;

namespace tordenia.os.Custom.ELVOBEX
{
    [DataContract]
    public class ELVOBEXAccessToken
    {
        [DataMember(Name="appid")]
        public string AppID { get; set; }

        [DataMember(Name="token")]
        public string Token { get; set; }
    }
}
