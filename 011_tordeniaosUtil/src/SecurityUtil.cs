using System;
using System.Security.Cryptography;
using System.Text;

namespace tordenia.os.Util
{
    /// <summary>
    /// tordenia.os.Util's name for TordeNia.Common.SecurityUtil (the fullest copy), plus the digests
    /// and the packet-body decryption its callers here use.
    /// </summary>
    public class SecurityUtil : TordeNia.Common.SecurityUtil
    {
        private static readonly System.Collections.Concurrent.ConcurrentDictionary<string, string> _tokens = new System.Collections.Concurrent.ConcurrentDictionary<string, string>();

        /// <summary>
        /// 签入：为操作员发一个新的签入标记(Token)并记住它
        /// </summary>
        public static string CreateToken(string operNo, string password)
        {
            string token = Guid.NewGuid().ToString("N");
            _tokens[token] = operNo;
            return token;
        }

        /// <summary>
        /// 签出：作废签入标记
        /// </summary>
        public static void RemoveToken(string token)
        {
            string operNo;
            if (token != null) _tokens.TryRemove(token, out operNo);
        }

        /// <summary>
        /// MD5 of the UTF-8 text, as Base64
        /// </summary>
        public static string Md5Base64(string text)
        {
            using (MD5 md5 = MD5.Create())
            {
                return Convert.ToBase64String(md5.ComputeHash(Encoding.UTF8.GetBytes(text)));
            }
        }

        /// <summary>
        /// MD5 of the text (UTF-8) as lower-case hex
        /// </summary>
        public static string Md5Hash(string text)
        {
            return Md5Hash(text, Encoding.UTF8);
        }

        public static string Md5Hash(string text, Encoding encoding)
        {
            return ToHex(MD5Of(encoding.GetBytes(text)));
        }

        /// <summary>
        /// MD5 of the text (UTF-8) as upper-case hex
        /// </summary>
        public static string Md5HashUpper(string text)
        {
            return Md5Hash(text).ToUpperInvariant();
        }

        public static string Md5HashUpper(byte[] data)
        {
            return ToHex(MD5Of(data)).ToUpperInvariant();
        }

        private static byte[] MD5Of(byte[] data)
        {
            using (MD5 md5 = MD5.Create())
            {
                return md5.ComputeHash(data);
            }
        }

        private static string ToHex(byte[] bytes)
        {
            return BitConverter.ToString(bytes).Replace("-", "").ToLowerInvariant();
        }

        /// <summary>
        /// MD5 of the UTF-8 text
        /// </summary>
        public static byte[] MD5Encrypt(string text)
        {
            using (MD5 md5 = MD5.Create())
            {
                return md5.ComputeHash(Encoding.UTF8.GetBytes(text));
            }
        }

        /// <summary>
        /// Decrypts an encrypted packet body with the RSA key (XML form) in setting
        /// config.package.rsa.privateKey; without that key it throws.
        /// </summary>
        public static byte[] RsaDecrypt(byte[] data)
        {
            string key = Config.Get("config.package.rsa.privateKey");
            if (string.IsNullOrEmpty(key)) throw new InvalidOperationException("config.package.rsa.privateKey 未配置");
            using (RSACryptoServiceProvider rsa = new RSACryptoServiceProvider())
            {
                rsa.FromXmlString(key);
                return rsa.Decrypt(data, false);
            }
        }
    }
}
