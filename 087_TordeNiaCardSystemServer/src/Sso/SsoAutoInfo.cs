/*
 * Carries the authorization code that Login exchanges for an access token.
 */
namespace TordeNia.CardSystem.Server.Sso
{
    /// <summary>
    /// 通过单点登录平台自动验证所需要的信息
    /// </summary>
    public class SsoAutoInfo
    {
        /// <summary>
        /// 登录的认证码
        /// </summary>
        public string Code { get; set; }

        public SsoAutoInfo()
        {
        }

        public SsoAutoInfo(string code)
        {
            this.Code = code;
        }
    }
}
