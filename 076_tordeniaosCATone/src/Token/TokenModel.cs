using tordenia.os.Util;
using System;
using System.Runtime.Serialization;

namespace tordenia.os.CATone.Token
{
    /// <summary>
    /// Inherits ResultData, so a token can be returned directly as a call result.
    /// Session token, looked up by TokenOwner. Refresh replaces Token and both times but keeps
    /// TokenType.
    /// </summary>
    [Serializable()]
    [DataContract]
    public partial class TokenModel:ResultData
    {

        #region Model
        private long _autoid;
        private string _tokenowner;
        private string _token;
        private string _refreshtoken;
        private DateTime _createdatetime;
        private DateTime _expiredatetime;
        private DateTime _refreshdatetime;
        private int _tokentype;
        private string _remark;
        /// <summary>
        /// Kept as long, so values beyond the int range round-trip intact.
        /// </summary>
        [DataMember]
        public long AutoID
        {
            set { _autoid = value; }
            get { return _autoid; }
        }
        /// <summary>
        /// token拥有者
        /// </summary>
        [DataMember]
        public string TokenOwner
        {
            set { _tokenowner = value; }
            get { return _tokenowner; }
        }
        [DataMember]
        public string Token
        {
            set { _token = value; }
            get { return _token; }
        }
        /// <summary>
        /// Optional on input. It stays null when the message has no refresh token.
        /// </summary>
        [DataMember(IsRequired = false)]
        public string RefreshToken
        {
            set { _refreshtoken = value; }
            get { return _refreshtoken; }
        }
        /// <summary>
        /// 授权时间
        /// </summary>
        [DataMember]
        public DateTime CreateDateTime
        {
            set { _createdatetime = value; }
            get { return _createdatetime; }
        }
        /// <summary>
        /// 到期时间
        /// </summary>
        [DataMember]
        public DateTime ExpireDateTime
        {
            set { _expiredatetime = value; }
            get { return _expiredatetime; }
        }
        /// <summary>
        /// refresh_token到期时间
        /// </summary>
        [DataMember]
        public DateTime RefreshDateTime
        {
            // Expiry of the refresh token, tracked apart from ExpireDateTime for the access token.
            set { _refreshdatetime = value; }
            get { return _refreshdatetime; }
        }
        /// <summary>
        /// 为什么人授权 1用户 2微信 5商户
        /// </summary>
        [DataMember]
        public int TokenType
        {
            set { _tokentype = value; }
            get { return _tokentype; }
        }
        [DataMember]
        public string Remark
        {
            set { _remark = value; }
            get { return _remark; }
        }
        #endregion

        /// <summary>
        /// DataContractSerializer does not run constructors when deserializing. Fields missing from
        /// a message keep type defaults: null strings, 0, and DateTime.MinValue.
        /// </summary>
        public TokenModel() { }

    }
}
