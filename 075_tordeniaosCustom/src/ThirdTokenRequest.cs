/*
 * Gathers what is needed to request a third-party access token: app credentials, target URL, an
 * optional refresh token and a platform identifier. The constructors chain from most to least
 * specific. The ThirdAppInfo overload goes through the three-argument constructor, which sets the
 * credentials through the two-argument one before adding the URL. Members marked DataMember
 * serialize under their property names. AheadOfTimeOnRefreshAccessToken has no DataMember
 * attribute, so DataContract serialization leaves it out and it stays with the caller.
 */
using System;
using System.Runtime.Serialization;
using tordenia.os.CATone;
using tordenia.os.Util;
namespace tordenia.os.Custom {
    /// <summary>
    /// AccessToken请求
    /// </summary>
    [ Serializable, DataContract]
    public class ThirdTokenRequest : ResultData
    {
        private string m_appId;
        private string m_appSecret;
        private string m_refreshToken;
        private string m_url;
        private int m_aheadOfTimeOnRefreshAccessToken;
        private string m_platformNO;
        /// <summary>
        /// AppID
        /// </summary>
        /// <value>
        /// AppID
        /// </value>
        [DataMember(IsRequired = false)]
        public string AppID
        {
            get { return m_appId; }
            set { m_appId = value; }
        }
        /// <summary>
        /// AppSecret
        /// </summary>
        /// <value>
        /// AppSecret
        /// </value>
        [DataMember(IsRequired = false)]
        public string AppSecret
        {
            get { return m_appSecret; }
            set { m_appSecret = value; }
        }
        /// <summary>
        /// 刷新token
        /// </summary>
        [DataMember(IsRequired = false)]
        public string RefreshToken
        {
            get {
                return m_refreshToken;
            }
            set {
                m_refreshToken = value;
            }
        }
        /// <summary>
        /// 第三方URL
        /// </summary>
        [DataMember(IsRequired = false)]
        public string Url
        {
            get { return m_url; }
            set { m_url = value; }
        }
        /// <summary>
        /// 刷新时间提前量，即提前刷新时间
        /// </summary>
        public int AheadOfTimeOnRefreshAccessToken
        {
            get { return m_aheadOfTimeOnRefreshAccessToken; }
            set { m_aheadOfTimeOnRefreshAccessToken = value; }
        }
        /// <summary>
        /// 第三方推送平台标识
        /// </summary>
        [DataMember(IsRequired = false)]
        public string PlatformNo
        {
            // No constructor sets this, so it stays null unless a caller assigns it.
            get { return m_platformNO; }
            set { m_platformNO = value; }
        }
        /// <summary>
        /// 默认构造
        /// </summary>
        public ThirdTokenRequest()
            : base()
        {
        }
        /// <summary>
        /// 指定AppID和AppSecret构造
        /// </summary>
        /// <param name="appId">AppID</param>
        /// <param name="appSecret">AppSecret</param>
        public ThirdTokenRequest(string appId, string appSecret)
        {
            // Only the credentials are set here; Url, RefreshToken and PlatformNo stay null until
            // later constructors or callers assign them.
            AppID = appId;
            AppSecret = appSecret;
        }
        /// <summary>
        /// 指定AppID和AppSecret和Url构造
        /// </summary>
        /// <param name="appId">AppID</param>
        /// <param name="appSecret">AppSecret</param>
        /// <param name="url">URL</param>
        public ThirdTokenRequest(string appId, string appSecret, string url)
            : this(appId, appSecret)
        {
            this.Url = url;
        }
        /// <summary>
        /// 指定AppID和AppSecret和RefreshToken和Url构造
        /// </summary>
        /// <param name="appId">AppID</param>
        /// <param name="appSecret">AppSecret</param>
        /// <param name="refreshToken">刷新token</param>
        /// <param name="url">URL</param>
        public ThirdTokenRequest(string appId, string appSecret, string refreshToken, string url)
            : this(appId, appSecret, url)
        {
            // Set last, after the chained constructors have filled in the credentials and Url.
            this.RefreshToken = refreshToken;
        }

        /// <summary>
        /// 构造
        /// </summary>
        /// <param name="appUser">第三方用户</param>
        public ThirdTokenRequest(ThirdAppInfo appUser)
            : this(appUser.AppKey, appUser.AppSecret, appUser.Url)
        {
            // appUser itself must be non-null, because its members are read in the constructor
            // initializer. Only a missing Token is tolerated, which leaves RefreshToken null so
            // the request carries credentials alone.
            if (null != appUser.Token)
            {
                this.RefreshToken = appUser.Token.RefreshToken;
            }
            // Copied whether or not Token is null.
            this.AheadOfTimeOnRefreshAccessToken = appUser.AheadOfTimeOnRefreshAccessToken;
        }
    }
}
