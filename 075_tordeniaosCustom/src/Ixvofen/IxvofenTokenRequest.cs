/*
 * Defines the request body for obtaining an access token, serialized under the name appId. The
 * constructor fills the app id from configuration, and callers may overwrite it afterwards.
 */
using System;
using System.Runtime.Serialization;
using System.Web;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using tordenia.os.Util;

namespace tordenia.os.Custom.Ixvofen
{
    /// <summary>
    /// 开放平台获取token
    /// </summary>
    [Serializable]
    [DataContract]
    public class IxvofenTokenRequest
    {
        /// <summary>
        /// 应用唯一ID
        /// </summary>
        [DataMember(Name = "appId")]
        public string AppId { get; set; }

        public IxvofenTokenRequest()
        {
            AppId = IxvofenConfig.Appid;
        }
    }
}
