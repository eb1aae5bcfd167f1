// Written for the build: the token store of the partner elevator server (held nowhere in the tree); one token per client IP.
using System;
using System.Collections.Concurrent;

namespace ALROREN.AC.Services.Packages.Welsanor
{
    public static class WelsanorPackageUtil
    {
        private static readonly ConcurrentDictionary<string, PackageToken> _tokens = new ConcurrentDictionary<string, PackageToken>();

        /// <summary>
        /// 为客户端IP生成新Token (16位), 替换该IP之前的Token.
        /// </summary>
        public static string GeneralToken(string clientIP)
        {
            string token = Guid.NewGuid().ToString("N").Substring(0, 16).ToUpper();
            _tokens[clientIP] = new PackageToken(clientIP, token);
            return token;
        }

        /// <summary>
        /// 取客户端IP的Token, 未发放时为null.
        /// </summary>
        public static PackageToken GetToken(string clientIP)
        {
            PackageToken token;
            return _tokens.TryGetValue(clientIP, out token) ? token : null;
        }
    }
}
