/*
 * Holds the single sign-on platform type, service address and application credentials that
 * YytSsoService uses to build login URLs and call the platform.
 */
namespace TordeNia.CardSystem.Server.Sso
{
    /// <summary>
    /// 单点登录设置
    /// </summary>
    public class SsoSettings
    {
        /// <summary>
        /// 单点登录平台类型
        /// </summary>
        public int PlatformType { get; set; }

        /// <summary>
        /// 服务地址
        /// </summary>
        public string Address { get; set; }

        /// <summary>
        /// 单点登录的应用程序ID
        /// </summary>
        public string AppID { get; set; }

        /// <summary>
        /// 单点登录的应用程序密钥
        /// </summary>
        public string AppSecret { get; set; }

        /// <summary>
        /// 是否启用单点登录
        /// </summary>
        public bool Enabled { get; set; }

        public SsoSettings()
        {
        }

        /// <summary>
        /// Enabled is not a parameter, so it stays false until assigned. PlatformType is the value
        /// SsoFactory switches on, and only 1 is accepted there.
        /// </summary>
        public SsoSettings(int platformType, string address, string appId, string appSecret)
        {
            this.PlatformType = platformType;
            this.Address = address;
            this.AppID = appId;
            this.AppSecret = appSecret;
        }
    }
}
