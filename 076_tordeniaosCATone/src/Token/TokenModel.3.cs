using tordenia.os.Util;
using System;
using System.Runtime.Serialization;

namespace tordenia.os.CATone.Token
{
    /// <summary>
    /// Token record serialised by data contract. RefreshToken alone is marked optional.
    /// </summary>
    [DataContract]
    public class TokenModel : ResultData
    {
        private long id;

        [DataMember]
        public long AutoID
        {
            get { return id; }
            set { id = value; }
        }

        private string tokenOwner;

        [DataMember]
        public string TokenOwner
        {
            get { return tokenOwner; }
            set { tokenOwner = value; }
        }

        private string token;

        [DataMember]
        public string Token
        {
            get { return token; }
            set { token = value; }
        }

        private string refreshToken;

        [DataMember(IsRequired = false)]
        public string RefreshToken
        {
            get { return refreshToken; }
            set { refreshToken = value; }
        }

        private DateTime createDateTime;

        /// <summary>
        /// The DateTime fields are not nullable, so an unset time serialises as DateTime.MinValue.
        /// </summary>
        [DataMember]
        public DateTime CreateDateTime
        {
            get { return createDateTime; }
            set { createDateTime = value; }
        }

        private DateTime expireDateTime;

        [DataMember]
        public DateTime ExpireDateTime
        {
            get { return expireDateTime; }
            set { expireDateTime = value; }
        }

        private DateTime refreshDateTime;

        [DataMember]
        public DateTime RefreshDateTime
        {
            get { return refreshDateTime; }
            set { refreshDateTime = value; }
        }

        private int tokenType;

        /// <summary>
        /// Plain integer; the values it may take are not defined in this class.
        /// </summary>
        [DataMember]
        public int TokenType
        {
            get { return tokenType; }
            set { tokenType = value; }
        }

        private string remark;

        [DataMember]
        public string Remark
        {
            get { return remark; }
            set { remark = value; }
        }
    }
}
