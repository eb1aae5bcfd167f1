/*
 * Maps a numeric platform type to its single sign-on service implementation.
 */
using TordeNia.Common;
using TordeNia.CardSystem.Server.Sso.Yyt;

namespace TordeNia.CardSystem.Server.Sso
{
    /// <summary>
    /// 单点登录服务工厂
    /// </summary>
    public class SsoFactory
    {
        /// <summary>
        /// 获取单点登录服务
        /// </summary>
        /// <param name="platformType">平台类型</param>
        /// <returns>单点登录服务</returns>
        public static ISsoService GetSsoService(int platformType)
        {
            ISsoService ssoService = null;

            switch (platformType)
            {
                // Only type 1 is mapped, and it gets a new YytSsoService on each call.
                case 1:
                    {
                        ssoService = new YytSsoService();
                        break;
                    }
                default:
                    {
                        // Any other value, such as 0 or 2, throws a CAException with code 1000
                        // that names the type, so the null initial value is never returned.
                        throw new CAException(1000, string.Format("无效的单点登录平台类型（{0}）", platformType));
                    }
            }

            return ssoService;
        }
    }
}
