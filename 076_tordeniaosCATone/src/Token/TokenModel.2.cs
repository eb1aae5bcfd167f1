using System;
using System.Runtime.Serialization;
using System.Xml.Serialization;
using tordenia.os.Util;

namespace tordenia.os.CATone.Token
{
    /// <summary>
    /// Session token, looked up by TokenOwner. Refresh replaces Token and both times but keeps
    /// TokenType.
    /// </summary>
    [Serializable()]
    [DataContract]
    public class TokenModel : ResultData
    {
        #region 属性
        /// <summary>
        /// 令牌所有者
        /// </summary>
        [DataMember]
        public String TokenOwner
        {
            get;
            set;
        }

        /// <summary>
        /// 令牌
        /// </summary>
        [DataMember]
        public String Token
        {
            get;
            set;
        }

        /// <summary>
        /// 令牌类型
        /// </summary>
        [DataMember]
        public int TokenType
        {
            get;
            set;
        }

        [DataMember]
        public DateTime CreateDateTime//创建时间
        {
            get;
            set;
        }

        /// <summary>
        /// Set to CreateDateTime plus the caller's validTime in seconds.
        /// </summary>
        [DataMember]
        public DateTime ExpireDateTime//过期时间
        {
            get;
            set;
        }
        #endregion
    }
}
