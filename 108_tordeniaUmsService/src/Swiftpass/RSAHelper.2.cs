/*
 * RSA and DSA encryption and signing helpers that work on strings. Text is UTF-8 encoded, binary
 * results are Base64, and keys are .NET XML key strings. Each call goes through Execute in the
 * generic base, which builds a fresh provider, loads the key, runs one operation and disposes the
 * provider, so nothing is kept between calls.
 */
using System;
using System.Text;
using System.Security.Cryptography;
using Org.BouncyCastle.Utilities.Encoders;
using Org.BouncyCastle.Asn1.X509;
using Org.BouncyCastle.Crypto.Parameters;
using tordenia.Util;

namespace tordenia.UmsService.Swiftpass
{
    public class AsymmetricAlgorithmHelper<T> where T : AsymmetricAlgorithm, new()
    {
        /// <summary>
        /// The key string must be in the XML format that FromXmlString accepts; a malformed key
        /// throws before func runs. A public-only key serves for encryption and verification only.
        /// </summary>
        protected static TResult Execute<TResult>(string key, Func<T, TResult> func)
        {
            using (var algorithm = new T())
            {
                algorithm.FromXmlString(key);
                return func(algorithm);
            }
        }


    }

    public class RSAHelper : AsymmetricAlgorithmHelper<RSACryptoServiceProvider>
    {
        /// <summary>
        /// 使用公钥进行加密
        /// </summary>
        /// <param name="publickey">公钥</param>
        /// <param name="content">需要加密的数据</param>
        /// <param name="fOAEP">true:PKCS#1 v2.0填充模式.false:PKCS#1填充模式.</param>
        /// <returns>加密后的数据</returns>
        public static string Encrypt(string publickey, string content, bool fOAEP = false)
        {
            // The content must fit in one RSA block. With PKCS#1 v1.5 padding, a 2048-bit key
            // takes at most 256 − 11 = 245 bytes of UTF-8; with OAEP (SHA-1), the limit is 256 −
            // 42 = 214. Longer input throws.
            return Execute(publickey,
               algorithm => Convert.ToBase64String(algorithm.Encrypt(Encoding.UTF8.GetBytes(content), fOAEP)));
        }
        /// <summary>
        /// 使用私钥进行解密
        /// </summary>
        /// <param name="privatekey">私钥</param>
        /// <param name="content">需要解密的数据</param>
        /// <param name="fOAEP">true:PKCS#1 v2.0填充模式.false:PKCS#1填充模式.</param>
        /// <returns>解密后的数据</returns>
        public static string Decrypt(string privatekey, string content, bool fOAEP = false)
        {
            // Expects Base64 produced by Encrypt with the same padding mode, and the key must
            // include the private part.
            return Execute(privatekey,
                algorithm => Encoding.UTF8.GetString(algorithm.Decrypt(Convert.FromBase64String(content), fOAEP)));
        }
        /// <summary>
        /// 使用私钥进行签名
        /// </summary>
        /// <param name="privatekey">私钥</param>
        /// <param name="content">需要签名的数据</param>
        /// <param name="halg">指定签名用hash处理算法 如:MD5,SHA1</param>
        /// <returns>签名数据</returns>
        public static string SignData(string privatekey, string content, object halg = null)
        {
            // halg may be a hash name, a hash algorithm type or an instance, as
            // RSACryptoServiceProvider.SignData accepts.
            return Execute(privatekey,
                 algorithm => Convert.ToBase64String(algorithm.SignData(Encoding.UTF8.GetBytes(content), GetHalg(halg))));
        }
        /// <summary>
        /// 使用公钥验证签名
        /// </summary>
        /// <param name="publicKey">公钥</param>
        /// <param name="content">原数据</param>
        /// <param name="signature">验证签名</param>
        /// <param name="halg">指定签名用hash处理算法 如:MD5,SHA1</param>
        /// <returns>返回值表示签名是否与公钥匹配</returns>
        public static bool VerifyData(string publicKey, string content, string signature, object halg = null)
        {
            // The hash must match the one used for signing, so both sides pass the same halg or
            // both leave it null.
            return Execute(publicKey,
                 algorithm => algorithm.VerifyData(Encoding.UTF8.GetBytes(content), GetHalg(halg), Convert.FromBase64String(signature)));
        }

        /// <summary>
        /// Null selects MD5; any other value passes through unchanged.
        /// </summary>
        private static object GetHalg(object halg)
        {
            if (halg == null)
            {
                halg = "MD5";
            }
            return halg;
        }
    }

    public class DSAHelper : AsymmetricAlgorithmHelper<DSACryptoServiceProvider>
    {
        /// <summary>
        /// 使用私钥进行签名
        /// </summary>
        /// <param name="privatekey">私钥</param>
        /// <param name="content">需要签名的数据</param>
        /// <returns>签名数据</returns>
        public static string SignData(string privatekey, string content)
        {
            // DSACryptoServiceProvider.SignData hashes with SHA-1, and no choice of hash is
            // offered here.
            return Execute(privatekey,
                 algorithm => Convert.ToBase64String(algorithm.SignData(Encoding.UTF8.GetBytes(content))));
        }
        /// <summary>
        /// 使用公钥验证签名
        /// </summary>
        /// <param name="publicKey">公钥</param>
        /// <param name="content">原数据</param>
        /// <param name="signature">验证签名</param>
        /// <returns>返回值表示签名是否与公钥匹配</returns>
        public static bool VerifyData(string publicKey, string content, string signature)
        {
            return Execute(publicKey,
                 algorithm => algorithm.VerifyData(Encoding.UTF8.GetBytes(content), Convert.FromBase64String(signature)));
        }
    }
}
