using System;
using tordenia.os.Util;

using System.Runtime.Serialization;//引用序列化命名空间支持类序列化

namespace tordenia.os.CATone.WxPlatform
{
    /// <summary>
    /// Stored access token for one AppId. ExpiresIn and AccessTokenTime are kept together as
    /// stored.
    /// </summary>
    [Serializable]
    [DataContract]
    public class WXComponentAccessTokenModel : ResultData
    {
        [DataMember]
        public String AppId
        {
            get;
            set;
        }

        [DataMember]
        public String ComponentAccessToken
        {
            get;
            set;
        }

        [DataMember]
        public int ExpiresIn
        {
            get;
            set;
        }
 
        /// <summary>
        /// A default DateTime is left out when serialized.
        /// </summary>
        [DataMember(IsRequired = false, EmitDefaultValue = false)]
        public DateTime AccessTokenTime
        {
            get;
            set;
        } 
    }
}
