namespace TordeNia.CardSystem.Server.Sso
{
    /// <summary>
    /// 单点登录认证令牌
    /// </summary>
    public class SsoAccessToken
    {
        /// <summary>
        /// 请求是否成功
        /// </summary>
        public bool Success { get; set; }

        /// <summary>
        /// 提示信息
        /// </summary>
        public string Message { get; set; }

        /// <summary>
        /// 错误代码
        /// </summary>
        public string Code { get; set; }

        /// <summary>
        /// Filled only when Success is true; otherwise null, so check Success before reading it.
        /// </summary>
        public SsoAccessTokenData Token { get; set; }
    }

    /// <summary>
    /// 单点登录令牌
    /// </summary>
    public class SsoAccessTokenData
    {
        /// <summary>
        /// 访问令牌，用于接口请求凭证（有效期30天）
        /// </summary>
        public string AccessToken { get; set; }

        /// <summary>
        /// 刷新令牌，用于刷新token（有效期30天，如果丢失则需要重新验证登陆）
        /// </summary>
        public string RefreshToken { get; set; }

        /// <summary>
        /// 访问令牌的有效期
        /// </summary>
        public long ExpireIn { get; set; }

        /// <summary>
        /// 服务提供商的账号
        /// </summary>
        public string Scope { get; set; }
    }
}
