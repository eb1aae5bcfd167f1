/*
 * Prepares outgoing request data: RsaCipher turns a request object into JSON without null
 * properties and RSA-encrypts it in chunks through EncryptByRsa. RsaSign signs any given string,
 * such as that ciphertext, with MD5withRSA through Sign. Both read PelsarexConfig.RsaKey as a
 * Base64 PKCS#8 private key and throw when the lower call yields an empty result.
 * GetPlateColorCode maps a Chinese plate-colour text to a PelsarexConfig.PlateColor code.
 */
using Newtonsoft.Json;
using Org.BouncyCastle.Crypto;
using Org.BouncyCastle.Security;
using System;
using System.IO;
using System.Linq;
using System.Security.Cryptography;
using System.Text;
using tordenia.os.Util;
using ikvm.extensions;

namespace tordenia.os.Custom.Pelsarex
{
    public class PelsarexUtil
    {
        private const int MAX_DECRYPT_BLOCK = 128;
        /// <summary>
        /// 117 is 128 minus the 11 bytes PKCS#1 v1.5 padding takes, so each plaintext chunk fits
        /// one 128-byte (1024-bit) key block.
        /// </summary>
        private const int MAX_ENCRYPT_BLOCK = 117;

        /// <summary>
        /// 加签名
        /// </summary>
        /// <param name="content"></param>
        /// <param name="privateKey"></param>
        /// <returns></returns>
        public static string Sign(string content, string privateKey)
        {
            try
            {
                // 生成私钥对象
                java.security.spec.PKCS8EncodedKeySpec priPKCS8 = new java.security.spec.PKCS8EncodedKeySpec(Convert.FromBase64String(privateKey));
                java.security.KeyFactory keyf = java.security.KeyFactory.getInstance("RSA");
                java.security.PrivateKey priKey = keyf.generatePrivate(priPKCS8);

                java.security.Signature signature = java.security.Signature.getInstance("MD5withRSA");

                signature.initSign(priKey);
                // The content is signed as its UTF-8 bytes, so a verifier must hash the same
                // encoding.
                signature.update(content.getBytes("UTF-8"));

                byte[] signed = signature.sign();

                return Convert.ToBase64String(signed);
            }
            catch (Exception e)
            {
                // Any failure, such as a key that is not Base64 PKCS#8 RSA, is printed as a stack
                // trace, and the method then returns an empty string instead of throwing.
                e.printStackTrace();
            }

            return "";
        }

        /// <summary>
        /// RSA加密
        /// </summary>
        /// <param name="data">待加密的数据</param>
        /// <param name="privateKey">机构秘钥</param>
        /// <param name="encoding">加密时的编码</param>
        /// <returns></returns>
        public static string EncryptByRsa(string data, string privateKey, string encoding = "UTF-8")
        {
            // Bad Base64 throws FormatException, and a key that is not RSA fails the cast below;
            // neither is caught in this method.
            var privateKeyBytes = Convert.FromBase64String(privateKey);
            // 获取私钥对象
            var privateKeyParam = (Org.BouncyCastle.Crypto.Parameters.RsaKeyParameters)PrivateKeyFactory.CreateKey(privateKeyBytes);

            // 使用RSA/ECB/PKCS1Padding
            var cipher = CipherUtilities.GetCipher("RSA/ECB/PKCS1Padding");
            // 初始化加密引擎, 加密模式
            cipher.Init(true, privateKeyParam);

            // 明文字符串
            var dataByteArray = Encoding.GetEncoding(encoding).GetBytes(data);

            // 对数据分段加密
            var inputLen = dataByteArray.Length;
            var offSet = 0;
            var index = 0;
            using (var outputStream = new MemoryStream())
            {
                // Each pass encrypts up to 117 bytes as its own padded block and appends it: 300
                // bytes give offsets 0, 117 and 234 with chunks of 117, 117 and 66, and then 351
                // ends the loop. That makes three cipher blocks, 384 bytes with a 128-byte key.
                // Empty input skips the loop and returns an empty string.
                while (inputLen - offSet > 0)
                {
                    byte[] cache;
                    if (inputLen - offSet > MAX_ENCRYPT_BLOCK)
                    {
                        cache = cipher.DoFinal(dataByteArray, offSet, MAX_ENCRYPT_BLOCK);
                    }
                    else
                    {
                        cache = cipher.DoFinal(dataByteArray, offSet, inputLen - offSet);
                    }

                    outputStream.Write(cache, 0, cache.Length);
                    index++;
                    offSet = index * MAX_ENCRYPT_BLOCK;
                }

                var dataEnc = outputStream.ToArray();
                outputStream.Close();

                // 返回加密内容
                var cipherText = Convert.ToBase64String(dataEnc);

                return cipherText;
            }
        }

        /// <summary>
        /// Checks the colour characters in a fixed order (蓝, 黄, 白, 黑, 绿) and returns the first
        /// match, so "黄绿" yields Yellow; null, blank or unmatched text falls back to Blue.
        /// </summary>
        public static int GetPlateColorCode(string color)
        {
            if (string.IsNullOrWhiteSpace(color))
            {
                return (int)PelsarexConfig.PlateColor.Blue;
            }
            else if (color.Contains("蓝"))
            {
                return (int)PelsarexConfig.PlateColor.Blue;
            }
            else if (color.Contains("黄"))
            {
                return (int)PelsarexConfig.PlateColor.Yellow;
            }
            else if (color.Contains("白"))
            {
                return (int)PelsarexConfig.PlateColor.White;
            }
            else if (color.Contains("黑"))
            {
                return (int)PelsarexConfig.PlateColor.Black;
            }
            else if (color.Contains("绿"))
            {
                return (int)PelsarexConfig.PlateColor.Green;
            }
            else
            {
                return (int)PelsarexConfig.PlateColor.Blue;
            }
        }

        /// <summary>
        /// RSA加密数据
        /// </summary>
        /// <typeparam name="T">实体类类型</typeparam>
        /// <param name="request">实体类</param>
        /// <returns></returns>
        public static string RsaCipher<T>(T request)
        {
            // Json序列化时忽略null值
            var setting = new JsonSerializerSettings();
            // Null properties are left out of the JSON, so the receiver sees missing keys rather
            // than null values.
            setting.NullValueHandling = NullValueHandling.Ignore;

            var json = JsonConvert.SerializeObject(request, Formatting.None, setting);

            Logger.GetRoot().Info("RSA加密原始数据：" + json);

            // 进行rsa加密
            var cipher = EncryptByRsa(json, PelsarexConfig.RsaKey);

            if (string.IsNullOrWhiteSpace(cipher))
                throw new Exception("RSA加密失败");
            else
                Logger.GetRoot().Info($"RSA加密原始数据：{json}\r，加密后数据：{cipher}");

            return cipher;
        }

        /// <summary>
        /// RSA签名
        /// </summary>
        /// <param name="cipher"></param>
        /// <returns></returns>
        public static string RsaSign(string cipher)
        {
            // 进行RSA签名
            var sign = Sign(cipher, PelsarexConfig.RsaKey);

            // Sign returns an empty string on any error, so this check turns that into an
            // exception.
            if (string.IsNullOrWhiteSpace(sign))
                throw new Exception("RSA加签失败");
            else
                Logger.GetRoot().Info($"加签后数据：{sign}");

            return sign;
        }
    }
}
