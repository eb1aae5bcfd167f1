namespace TordeNia.CardSystem.Server.Sso
{
    /// <summary>
    /// Sso接口
    /// </summary>
    public interface ISsoService
    {
        /// <summary>
        /// 获取登录地址链接
        /// </summary>
        /// <param name="ssoSettings">sso设置</param>
        /// <param name="redirectUrl">转发的URL，跳过登录画面</param>
        /// <returns>登录地址链接</returns>
        string GetLoginUrl(SsoSettings ssoSettings, string redirectUrl);

        /// <summary>
        /// 登录
        /// </summary>
        /// <param name="ssoSettings">Sso设置</param>
        /// <param name="ssoAutoInfo">SSO自动登录</param>
        /// <returns>SSO用户信息</returns>
        SsoUserInfo Login(SsoSettings ssoSettings, SsoAutoInfo ssoAutoInfo);

        /// <summary>
        /// 登出
        /// </summary>
        /// <param name="ssoSettings">sso设置</param>
        /// <param name="ssoUserInfo">SSO用户信息</param>
        /// <returns>true/false</returns>
        bool Logout(SsoSettings ssoSettings, SsoUserInfo ssoUserInfo);
    }
}
