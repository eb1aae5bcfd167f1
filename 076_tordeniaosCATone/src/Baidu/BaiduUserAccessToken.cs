/*
 * Maps the JSON body of a Baidu access-token reply onto properties, with each DataMember name
 * giving the snake_case key. Every member is optional, so two kinds of reply load into the same
 * type. A failed reply that carries only error and error_description loads this way. So does a
 * successful reply that carries the token, refresh token, scope and session fields. Callers can
 * tell the two apart by whether Error is set.
 */
using System.Runtime.Serialization;

namespace tordenia.os.CATone.Baidu
{
    /// <summary>
    /// http://developer.baidu.com/wiki/index.php?title=docs/cplat/media/player#.E8.8E.B7.E5.8F.96access_token
    /// </summary>
    [DataContract()]
    public class BaiduUserAccessToken
    {
        //用于http请求返回是错误的类
        public BaiduUserAccessToken()
        {
        }
        /// <summary>
        /// Sets only the error pair and leaves the token fields null and EexpiresIn at 0, so a
        /// failed HTTP request can be shown with the same type as a parsed reply.
        /// </summary>
        public BaiduUserAccessToken(string error, string errorDescription)
        {
            Error = error;
            ErrorDescription = errorDescription;
        }

        private string m_Error;
        [DataMember(Name = "error", IsRequired = false)]
        public string Error { get { return m_Error; } set { m_Error = value; } }

        private string m_ErrorDescription;
        [DataMember(Name = "error_description", IsRequired = false)]
        public string ErrorDescription { get { return m_ErrorDescription; } set { m_ErrorDescription = value; } }

        private string m_AccessToken;
        [DataMember(Name = "access_token", IsRequired = false)]
        public string AccessToken { get { return m_AccessToken; } set { m_AccessToken = value; } }

        /// <summary>
        /// A reply without expires_in leaves this at 0, so 0 cannot be told apart from a missing
        /// value.
        /// </summary>
        private int m_EexpiresIn;
        [DataMember(Name = "expires_in", IsRequired = false)]
        public int EexpiresIn { get { return m_EexpiresIn; } set { m_EexpiresIn = value; } }

        private string m_RefreshToken;
        [DataMember(Name = "refresh_token", IsRequired = false)]
        public string RefreshToken { get { return m_RefreshToken; } set { m_RefreshToken = value; } }

        private string m_Scope;
        [DataMember(Name = "scope", IsRequired = false)]
        public string Scope { get { return m_Scope; } set { m_Scope = value; } }

        private string m_SessionKey;
        [DataMember(Name = "session_key", IsRequired = false)]
        public string SessionKey { get { return m_SessionKey; } set { m_SessionKey = value; } }

        private string m_SessionSecret;
        [DataMember(Name = "session_secret", IsRequired = false)]
        public string SessionSecret { get { return m_SessionSecret; } set { m_SessionSecret = value; } }
    }
}
