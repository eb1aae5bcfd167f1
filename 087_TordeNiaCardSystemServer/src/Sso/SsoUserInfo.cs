namespace TordeNia.CardSystem.Server.Sso
{
    /// <summary>
    /// 单点登录的用户信息
    /// </summary>
    public class SsoUserInfo
    {
        /// <summary>
        /// OpenID
        /// </summary>
        public string OpenID { get; set; }

        /// <summary>
        /// 用户ID
        /// </summary>
        public string UserID { get; set; }

        /// <summary>
        /// 登录账号
        /// </summary>
        public string LoginName { get; set; }

        /// <summary>
        /// 用户名
        /// </summary>
        public string UserName { get; set; }
        /// <summary>
        /// 昵称
        /// </summary>
        public string NickName { get; set; }

        /// <summary>
        /// 电话
        /// </summary>
        public string Phone { get; set; }

        /// <summary>
        /// The token used to fetch this user. Logout reads its AccessToken, so it must not be null
        /// there.
        /// </summary>
        public SsoAccessTokenData Token { get; set; }
    }
}
