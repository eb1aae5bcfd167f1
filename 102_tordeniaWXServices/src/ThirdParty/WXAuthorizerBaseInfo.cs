/*
 * Holds one authorizer's base record as a plain data contract, whose DataMember names map the
 * three properties to the keys authorizer_appid, refresh_token and auth_time when a data-contract
 * serializer reads or writes it.
 */
using System;
using System.Runtime.Serialization;

namespace tordenia.WXServices.ThirdParty
{
    [Serializable]
    [DataContract]
    public class WXAuthorizerBaseInfo
    {
        private string _authorizerAppId;
        private string _refreshToken;
        private int _authTime;

        [DataMember(Name = "authorizer_appid")]
        public string AuthorizerAppId
        {
            get { return _authorizerAppId; }
            set { _authorizerAppId = value; }
        }

        [DataMember(Name = "refresh_token")]
        public string RefreshToken
        {
            get { return _refreshToken; }
            set { _refreshToken = value; }
        }

        /// <summary>
        /// AuthTime is kept as a raw int, and nothing here turns it into a date.
        /// </summary>
        [DataMember(Name = "auth_time")]
        public int AuthTime
        {
            get { return _authTime; }
            set { _authTime = value; }
        }
    }
}
