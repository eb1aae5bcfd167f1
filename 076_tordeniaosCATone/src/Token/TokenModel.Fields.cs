/*
 * Private backing fields of a token record: ID, owner, token and refresh token, creation, expiry
 * and refresh times, token type and remark.
 */
using tordenia.os.Util;
using System;
using System.Runtime.Serialization;

namespace tordenia.os.CATone.Token
{
    public partial class TokenModel : ResultData
    {
        private long id;

        private string tokenOwner;

        private string token;

        private string refreshToken;

        private DateTime createDateTime;

        private DateTime expireDateTime;

        private DateTime refreshDateTime;

        private int tokenType;

        private string remark;
    }
}
