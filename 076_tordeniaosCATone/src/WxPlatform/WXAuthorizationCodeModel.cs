/*
 * Carries an authorization code issued to a third-party platform app for an authorizing public
 * account, together with its lifetime and the time it was obtained, as a serializable data
 * contract.
 */
using tordenia.os.Util;
using System;
using System.Runtime.Serialization;

namespace tordenia.os.CATone.WxPlatform
{
    [Serializable]
    [DataContract]
    public class WXAuthorizationCodeModel : ResultData
    {
        #region AppId 第三方平台方应用appid

        /// <summary>
        /// AppId and AuthorizerAppId are required members and are written even when null. The three
        /// code fields are left out of the output while they hold their defaults.
        /// </summary>
        private string appId;

        /// <summary>第三方平台方应用appid
        /// </summary>
        [DataMember(IsRequired = true, EmitDefaultValue = true)]
        public string AppId
        {
            get { return appId; }
            set { appId = value; }
        }
        #endregion

        #region AuthorizerAppId 授权方公众号的原始ID

        private string authorizerAppId = null;

        /// <summary>授权方公众号的原始ID
        /// </summary>
        [DataMember(IsRequired = true, EmitDefaultValue = true)]
        public string AuthorizerAppId
        {
            get { return authorizerAppId; }
            set { authorizerAppId = value; }
        }
        #endregion

        #region AuthorizationCode 授权码

        private string authorizationCode = null;

        /// <summary>授权码
        /// </summary>
        [DataMember(IsRequired = false, EmitDefaultValue = false)]
        public string AuthorizationCode
        {
            get { return authorizationCode; }
            set { authorizationCode = value; }
        }
        #endregion

        #region AuthorizationCodeExpiresIn 授权码过期时间

        /// <summary>
        /// A zero value is not serialized, so a lifetime of 0 cannot be told apart from an absent
        /// one.
        /// </summary>
        private int authorizationCodeExpiresIn;

        /// <summary>授权码过期时间
        /// </summary>
        [DataMember(IsRequired = false, EmitDefaultValue = false)]
        public int AuthorizationCodeExpiresIn
        {
            get { return authorizationCodeExpiresIn; }
            set { authorizationCodeExpiresIn = value; }
        }
        #endregion

        #region AuthorizationCodeCTime 授权码获取时间

        /// <summary>
        /// Stays null until set, and while null the member is omitted from serialized output.
        /// </summary>
        private DateTime? authorizationCodeCTime = null;

        /// <summary>授权码获取时间
        /// </summary>
        [DataMember(IsRequired = false, EmitDefaultValue = false)]
        public DateTime? AuthorizationCodeCTime
        {
            get { return authorizationCodeCTime; }
            set { authorizationCodeCTime = value; }
        }
        #endregion
    }
}
