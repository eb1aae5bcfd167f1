/*
 * Holds an OAuth-style token reply and turns it into the shared token model. Its DataMember names
 * follow the snake_case sample above, while the JObject constructor reads camelCase keys instead.
 * ToTokenModel converts the relative lifetime into an absolute local expiry time.
 */
using System;
using System.Runtime.Serialization;
using tordenia.os.Util;
using Newtonsoft.Json.Linq;

namespace tordenia.os.Custom.Belleno
{
    //    {
    //    "access_token":"<access-token>",
    //    "token_type":"bearer",
    //    "expires_in":86173,
    //    "refresh_token":"<refresh-token>",
    //    "scope":"read"
    //}

    [DataContract]
    [Serializable]
    public class BellenoTokenInfo : ResultData
    {
        /// <summary>
        /// 授权
        /// </summary>
        private string accessToken;

        /// <summary>
        /// 类型
        /// </summary>
        private string tokenType;

        /// <summary>
        /// 有效时间
        /// </summary>
        private int expiresIn;

        /// <summary>
        /// 刷新
        /// </summary>
        private string refreshToken;

        /// <summary>
        /// 权限
        /// </summary>
        private string scope;

        /// <summary>
        /// Every member is optional, so fields absent from a deserialized reply keep their
        /// defaults: null for strings and 0 for ExpiresIn.
        /// </summary>
        [DataMember(Name = "access_token", IsRequired = false)]
        public string AccessToken
        {
            get
            {
                return this.accessToken;
            }

            set
            {
                this.accessToken = value;
            }
        }

        [DataMember(Name = "token_type", IsRequired = false)]
        public string TokenType
        {
            get
            {
                return this.tokenType;
            }

            set
            {
                this.tokenType = value;
            }
        }

        [DataMember(Name = "expires_in", IsRequired = false)]
        public int ExpiresIn
        {
            get
            {
                return this.expiresIn;
            }

            set
            {
                this.expiresIn = value;
            }
        }

        [DataMember(Name = "refresh_token", IsRequired = false)]
        public string RefreshToken
        {
            get
            {
                return this.refreshToken;
            }

            set
            {
                this.refreshToken = value;
            }
        }

        [DataMember(Name = "scope", IsRequired = false)]
        public string Scope
        {
            get
            {
                return this.scope;
            }

            set
            {
                this.scope = value;
            }
        }

        public BellenoTokenInfo()
        {
        }

        /// <summary>
        /// This reads "accessToken", "tokenType" and similar camelCase keys, not the snake_case
        /// contract names. JObject's indexer returns null for a missing key, so calling ToString on
        /// it throws for any absent key except expiresIn.
        /// </summary>
        public BellenoTokenInfo(JObject data)
        {
            AccessToken = data["accessToken"].ToString();
            TokenType = data["tokenType"].ToString();
            // When expiresIn is missing or not an integer, the error is swallowed and ExpiresIn
            // stays 0.
            try
            {
                ExpiresIn = Int32.Parse(data["expiresIn"].ToString());
            }
            catch
            {
            }
            RefreshToken = data["refreshToken"].ToString();
            Scope = data["scope"].ToString();
        }

        public CATone.Token.TokenModel ToTokenModel()
        {
            // The expiry is counted from the moment this is called, not from when the token was
            // issued. For example, ExpiresIn 86173 called at 10:00:00 gives an expiry about 23.9
            // hours later, and ExpiresIn 0 gives an already-expired time.
            return new CATone.Token.TokenModel()
            {
                Token = AccessToken,
                ExpireDateTime = DateTime.Now.AddSeconds(ExpiresIn),
                RefreshToken = RefreshToken
            };
        }
    }
}
