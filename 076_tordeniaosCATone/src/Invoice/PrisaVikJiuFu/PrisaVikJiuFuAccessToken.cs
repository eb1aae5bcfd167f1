/*
 * Token response as a data contract. The serialized data member holds the token details, and the
 * read-only properties expose them so callers need no null checks. These properties have no
 * DataMember attribute, so they are not serialized. When the data part is missing, Token is null,
 * ExpiresIn is 0, and both times equal the current local time, so ExpiresTime is the moment of the
 * call itself.
 */
using System;
using System.Runtime.Serialization;

namespace tordenia.os.CATone.Invoice.PrisaVikJiuFu
{
    [Serializable]
    [DataContract]
    public class PrisaVikJiuFuAccessToken : PrisaVikJiuFuResponse
    {
        private PrisaVikJiuFuAccessTokenMap _accessTokenData;

        /// <summary>
        /// Token 数据
        /// </summary>
        [DataMember(Name = "data", EmitDefaultValue = false)]
        public PrisaVikJiuFuAccessTokenMap AccessTokenData
        {
            get { return _accessTokenData; }
            set { _accessTokenData = value; }
        }
                /// <summary>
        /// 令牌
        /// </summary>
        public string Token
        {
            get
            {
               return AccessTokenData != null ? AccessTokenData.Token : null;
            }
        }

        /// <summary>
        /// 开始时间
        /// </summary>
        public DateTime TokenTime
        {
            get
            {
                return AccessTokenData != null ? AccessTokenData.TokenTime : DateTime.Now;
            }
        }

        /// <summary>
        /// 过期时间
        /// </summary>
        public DateTime ExpiresTime
        {
            get
            {
                return AccessTokenData != null ? AccessTokenData.ExpiresTime : DateTime.Now;
            }
        }

        /// <summary>
        /// Token过期时间：单位：秒。
        /// </summary>
        public int ExpiresIn
        {
            get
            {
                return AccessTokenData != null ? AccessTokenData.ExpiresIn : 0;
            }
        }
    }
}
