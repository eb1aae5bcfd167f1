using System;
using System.Runtime.Serialization;

namespace tordenia.os.Custom.ZalreLin
{
    /// <summary>
    /// 平台返回的信息
    /// </summary>
    [DataContract]
    public class ZalreLinAccessToken
    {
        /// <summary>
        /// Token 信息
        /// </summary>       
        [DataMember(Name = "ObjectData")]
        public string ObjectData { set; get; }

        /// <summary>
        /// 附加标签
        /// </summary>
        [DataMember(Name = "Tag")]
        public string Tag { set; get; }

        /// <summary>
        /// 请求是否有异常标识
        /// </summary>
        [DataMember(Name = "HasException")]
        public bool HasException { set; get; }
        
        /// <summary>
        /// 异常信息
        /// </summary>
        [DataMember(Name = "Exception")]
        public ExceptionData Exception { set; get; }        
    }
}
