/*
 * Groups what is known about one Alipay user: the OAuth token response and the shared user info
 * response. Each is set separately by the caller. UserID is derived from the token, so it depends
 * only on AccessToken being assigned.
 */
using tordenia.Util;
using Aop.Api.Response;

namespace tordenia.AlipayServices.User
{
    /// <summary>
    /// 用户基本信息类
    /// </summary>
    public class AlipayUserInfo
    {
        #region 属性

        /// <summary>
        /// 支持快捷查询userID的属性
        /// </summary>
        public string UserID
        {
            get
            {
                // UserID is null until AccessToken is assigned. After that it returns the token's
                // AliOpenId.
                if (AccessToken == null)
                {
                    return null;
                }
                return AccessToken.AliOpenId;
            }
        }

        /// <summary>
        /// 获取用户接口授权码
        /// </summary>
        private AlipaySystemOauthTokenResponse _AccessToken = null;
        public AlipaySystemOauthTokenResponse AccessToken
        {
            get { return _AccessToken; }
            set { _AccessToken = value; }
        }

        /// <summary>
        /// This holds the shared user info response and is independent of AccessToken. It stays
        /// null until set.
        /// </summary>
        private AlipayUserUserinfoShareResponse _UserBaseInfo;
        public AlipayUserUserinfoShareResponse UserBaseInfo
        {
            get { return _UserBaseInfo; }
            set { _UserBaseInfo = value; }
        }

        #endregion


    }
}
