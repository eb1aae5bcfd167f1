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

        /// <summary>
        /// 签名用的 MD5 密钥，取自设置 security.md5.key
        /// </summary>
        public static string MD5Key
        {
            get { return Config.Get("security.md5.key"); }
        }

        /// <summary>
        /// 校验签名：文本的 MD5 字节(MD5Encrypt)的 Base64 等于 sign 时为 true，如登录包的 Sign
        /// </summary>
        public static bool VerifyMD5Encrypt(string text, string sign)
        {
            return !string.IsNullOrEmpty(sign) && Convert.ToBase64String(MD5Encrypt(text)) == sign;
        }

        /// <summary>
        /// 3DES(CBC, PKCS7) 加密 UTF-8 文本，密钥和向量为 UTF-8 文本(24 和 8 字节)，结果为 Base64
        /// </summary>
        public static string EncryptBy3Des(string text, string key, string iv)
        {
            using (TripleDESCryptoServiceProvider des = new TripleDESCryptoServiceProvider())
            {
                des.Mode = CipherMode.CBC;
                des.Padding = PaddingMode.PKCS7;
                des.Key = Encoding.UTF8.GetBytes(key);
                des.IV = Encoding.UTF8.GetBytes(iv);
                byte[] data = Encoding.UTF8.GetBytes(text);
                using (ICryptoTransform t = des.CreateEncryptor())
                {
                    return Convert.ToBase64String(t.TransformFinalBlock(data, 0, data.Length));
                }
            }
        }

        /// <summary>
        /// RSA(PKCS#1 v1.5) 公钥加密，公钥为 XML 形式；文本按 charset 编码后分段加密，结果为 Base64
        /// </summary>
        public static string EncryptByRsa(string text, string publicKey, string charset)
        {
            using (RSACryptoServiceProvider rsa = new RSACryptoServiceProvider())
            {
                rsa.FromXmlString(publicKey);
                byte[] data = Encoding.GetEncoding(charset).GetBytes(text);
                int block = rsa.KeySize / 8 - 11;
                using (System.IO.MemoryStream ms = new System.IO.MemoryStream())
                {
                    for (int i = 0; i < data.Length; i += block)
                    {
                        byte[] part = new byte[Math.Min(block, data.Length - i)];
                        Array.Copy(data, i, part, 0, part.Length);
                        byte[] enc = rsa.Encrypt(part, false);
                        ms.Write(enc, 0, enc.Length);
                    }
                    return Convert.ToBase64String(ms.ToArray());
                }
            }
        }

        /// <summary>
        /// 用设置 config.package.rsa.publicKey 的 RSA 公钥(XML)加密 UTF-8 文本，结果为 Base64
        /// </summary>
        public static string RsaEncryptToStringUTF8(string text)
        {
            string key = Config.Get("config.package.rsa.publicKey");
            if (string.IsNullOrEmpty(key)) throw new InvalidOperationException("config.package.rsa.publicKey 未配置");
            return EncryptByRsa(text, key, "UTF-8");
        }

        /// <summary>
        /// 用设置 config.package.rsa.privateKey 的 RSA 私钥解密 Base64 密文，结果为 UTF-8 文本
        /// </summary>
        public static string RsaDecryptToStringUTF8(string base64)
        {
            byte[] data = Convert.FromBase64String(base64);
            string key = Config.Get("config.package.rsa.privateKey");
            if (string.IsNullOrEmpty(key)) throw new InvalidOperationException("config.package.rsa.privateKey 未配置");
            using (RSACryptoServiceProvider rsa = new RSACryptoServiceProvider())
            {
                rsa.FromXmlString(key);
                int block = rsa.KeySize / 8;
                using (System.IO.MemoryStream ms = new System.IO.MemoryStream())
                {
                    for (int i = 0; i < data.Length; i += block)
                    {
                        byte[] part = new byte[Math.Min(block, data.Length - i)];
                        Array.Copy(data, i, part, 0, part.Length);
                        byte[] dec = rsa.Decrypt(part, false);
                        ms.Write(dec, 0, dec.Length);
                    }
                    return Encoding.UTF8.GetString(ms.ToArray());
                }
            }
        }

        /// <summary>
        /// MD5 of the text's UTF-8 bytes as 32 lower-case hex digits (the signatures the platforms check).
        /// </summary>
        public static string MD5Encrypt32(string text)
        {
            using (MD5 md5 = MD5.Create())
            {
                byte[] bytes = md5.ComputeHash(Encoding.UTF8.GetBytes(text ?? string.Empty));
                return BitConverter.ToString(bytes).Replace("-", "").ToLower();
            }
        }

        /// <summary>
        /// Base64 of the text's UTF-8 bytes.
        /// </summary>
        public static string Base64Code(string text)
        {
            return Convert.ToBase64String(Encoding.UTF8.GetBytes(text ?? string.Empty));
        }

        /// <summary>
        /// 3DES(CBC, PKCS7) decryption of a Base64 text, key and vector as UTF-8 text: the reverse of EncryptBy3Des.
        /// </summary>
        public static string DecryptBy3Des(string text, string key, string iv)
        {
            using (TripleDESCryptoServiceProvider des = new TripleDESCryptoServiceProvider())
            {
                des.Mode = CipherMode.CBC;
                des.Padding = PaddingMode.PKCS7;
                des.Key = Encoding.UTF8.GetBytes(key);
                des.IV = Encoding.UTF8.GetBytes(iv);
                byte[] data = Convert.FromBase64String(text);
                using (ICryptoTransform t = des.CreateDecryptor())
                {
                    return Encoding.UTF8.GetString(t.TransformFinalBlock(data, 0, data.Length));
                }
            }
        }

        /// <summary>
        /// 3DES decryption of a Base64 text with the key's UTF-8 bytes; no vector is given, so ECB with PKCS7 padding;
        /// the result read as UTF-8 text.
        /// </summary>
        public static string Decode3Des(string text, string key)
        {
            using (var des = new TripleDESCryptoServiceProvider())
            {
                des.Mode = CipherMode.ECB;
                des.Padding = PaddingMode.PKCS7;
                des.Key = Encoding.UTF8.GetBytes(key);
                byte[] data = Convert.FromBase64String(text);
                using (var t = des.CreateDecryptor())
                {
                    return Encoding.UTF8.GetString(t.TransformFinalBlock(data, 0, data.Length));
                }
            }
        }

        /// <summary>
        /// The reverse of Decode3Des: 3DES (ECB, PKCS7, the key's UTF-8 bytes) of the text's UTF-8 bytes, as Base64.
        /// </summary>
        public static string EncryptBy3DesEcb(string text, string key)
        {
            using (var des = new TripleDESCryptoServiceProvider())
            {
                des.Mode = CipherMode.ECB;
                des.Padding = PaddingMode.PKCS7;
                des.Key = Encoding.UTF8.GetBytes(key);
                byte[] data = Encoding.UTF8.GetBytes(text);
                using (var t = des.CreateEncryptor())
                {
                    return Convert.ToBase64String(t.TransformFinalBlock(data, 0, data.Length));
                }
            }
        }

        /// <summary>
        /// 六位随机数字（未配置默认密码时新用户、新操作员的密码）
        /// </summary>
        public static string RandomSixDigits()
        {
            using (var rng = RandomNumberGenerator.Create())
            {
                var bytes = new byte[4];
                rng.GetBytes(bytes);
                return (100000 + BitConverter.ToUInt32(bytes, 0) % 900000).ToString();
            }
        }
    }
}
