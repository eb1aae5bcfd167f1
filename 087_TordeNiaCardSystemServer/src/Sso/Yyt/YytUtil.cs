using TordeNia.Common;

namespace TordeNia.CardSystem.Server.Sso.Yyt
{
    /// <summary>
    /// 单点登录平台的工具类
    /// </summary>
    public class YytUtil
    {
        /// <summary>
        /// AES加密（获取单点登录的认证码时需要使用）
        /// </summary>
        /// <param name="secret">密钥</param>
        /// <param name="data">要加密的字符串</param>
        /// <returns></returns>
        public static string AesEncrypt(string secret, string data)
        {
            // The secret serves as both the AES key and the IV.
            return SecurityUtil.EncryptByAesCbcPKCS7ForJava16(data, secret, secret);
        }
    }
}
