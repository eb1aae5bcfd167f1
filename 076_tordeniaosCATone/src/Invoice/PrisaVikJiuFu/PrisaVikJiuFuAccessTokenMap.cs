/*
 * Token details inside the response data: the token string, its start and expiry times, and its
 * lifetime in seconds, each mapped to a camel-case contract name. Values are stored exactly as
 * received. Nothing here checks that ExpiresTime agrees with TokenTime plus ExpiresIn, or that the
 * token is non-empty.
 */
using System;
using System.Runtime.Serialization;

namespace tordenia.os.CATone.Invoice.PrisaVikJiuFu
{
    [Serializable]
    [DataContract]
    public class PrisaVikJiuFuAccessTokenMap : PrisaVikJiuFuResponseMap
    {
        private DateTime _tokenTime;
        private DateTime _expiresTime;
        private string _token;
        private int _expiresIn;

        /// <summary>
        /// 开始时间
        /// </summary>
        [DataMember(Name = "tokenTime")]
        public DateTime TokenTime
        {
            get { return _tokenTime; }
            set { _tokenTime = value; }
        }

        /// <summary>
        /// 过期时间
        /// </summary>
        [DataMember(Name = "expiresTime")]
        public DateTime ExpiresTime
        {
            get { return _expiresTime; }
            set { _expiresTime = value; }
        }

        /// <summary>
        /// 令牌
        /// </summary>
        [DataMember(Name = "token")]
        public string Token
        {
            get { return _token; }
            set { _token = value; }
        }

        /// <summary>
        /// Token过期时间：单位：秒。
        /// </summary>
        [DataMember(Name = "expiresIn")]
        public int ExpiresIn
        {
            get { return _expiresIn; }
            set { _expiresIn = value; }
        }
    }
}
