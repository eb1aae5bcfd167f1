/*
 * Static helpers that DES-encrypt text to Base64, decrypt it back, and shorten an MD5 hex digest.
 * DesEncrypt and DesDecrypt derive the key bytes the same way and share the same default padding
 * and mode. Text therefore round-trips only when both sides pass the same key, padding and mode.
 * No state is kept between calls: each call creates and disposes its own DES provider and streams.
 */
using System;
using System.IO;
using System.Linq;
using System.Security.Cryptography;
using System.Text;

namespace tordenia.os.Custom.IXVALIA
{
    public class EncryptHelper
    {
        /// <summary>
        /// DES加密
        /// </summary>
        /// <param name="EncryptString">加密前的明文</param>
        /// <param name="key">密钥（设定DES加密的8位）</param>
        /// <param name="mode">加密模式（有ECB和CBC，默认使用ECB加密）</param>
        /// <param name="paddingMode">填充模式（默认使用 Zeros）</param>
        /// <returns></returns>
        public static string DesEncrypt(string EncryptString, string key, PaddingMode paddingMode = PaddingMode.Zeros, CipherMode mode = CipherMode.ECB)
        {
            // Both inputs are rejected with a plain Exception when null or empty, so an empty
            // string can never be encrypted.
            if (string.IsNullOrEmpty(EncryptString)) { throw new Exception("密文不得为空"); }
            if (string.IsNullOrEmpty(key)) { throw new Exception("密钥不得为空"); }
            using (DESCryptoServiceProvider des = new DESCryptoServiceProvider())
            {
                byte[] inputByteArray = Encoding.UTF8.GetBytes(EncryptString);
                // The key is read as ASCII and forced to exactly 8 bytes: longer keys are cut and
                // shorter ones are padded with zero bytes, so "abc" gives 61 62 63 00 00 00 00 00.
                byte[] keyBytes = new byte[8];
                byte[] keyBytesa = Encoding.ASCII.GetBytes(key);
                for (int i = 0; i < 8; i++)
                {
                    if (keyBytesa.Length > i) keyBytes[i] = keyBytesa[i]; else keyBytes[i] = 0;
                }
                des.Key = keyBytes;
                // The same 8 bytes also serve as the IV; the IV only takes part in CBC mode and is
                // ignored by ECB, which is the default.
                des.IV = keyBytes;

                des.Mode = mode;
                des.Padding = paddingMode;
                using (MemoryStream ms = new MemoryStream())
                {
                    using (CryptoStream cs = new CryptoStream(ms, des.CreateEncryptor(), CryptoStreamMode.Write))
                    {
                        cs.Write(inputByteArray, 0, inputByteArray.Length);
                        // FlushFinalBlock pads and writes the last block; without it the final
                        // partial block would be missing from ms.
                        cs.FlushFinalBlock();
                        cs.Close();
                    }
                    string str = Convert.ToBase64String(ms.ToArray());
                    ms.Close();
                    return str;
                }
            }
        }

        /// <summary>
        /// DES解密
        /// </summary>
        /// <param name="EncryptString">解密前的密文</param>
        /// <param name="key">密钥（设定DES加密的8位）</param>
        /// <param name="mode">加密模式（有ECB和CBC，默认使用ECB加密）</param>
        /// <param name="paddingMode">填充模式（默认使用 Zeros）</param>
        /// <returns></returns>
        public static string DesDecrypt(string EncryptString, string key, PaddingMode paddingMode = PaddingMode.Zeros, CipherMode mode = CipherMode.ECB)
        {
            if (string.IsNullOrEmpty(EncryptString)) { throw new Exception("密文不得为空"); }
            if (string.IsNullOrEmpty(key)) { throw new Exception("密钥不得为空"); }
            // Spaces are turned back into '+' before Base64 decoding, which undoes a '+' that
            // became a space, such as one passed through a URL query string.
            EncryptString = EncryptString.Replace(" ", "+");
            byte[] inputByteArray = Convert.FromBase64String(EncryptString);
            using (DESCryptoServiceProvider des = new DESCryptoServiceProvider())
            {
                byte[] keyBytes = new byte[8];
                byte[] keyBytesa = Encoding.ASCII.GetBytes(key);
                for (int i = 0; i < 8; i++)
                {
                    if (keyBytesa.Length > i) keyBytes[i] = keyBytesa[i]; else keyBytes[i] = 0;
                }
                des.Key = keyBytes;
                des.IV = keyBytes;
                des.Mode = mode;
                des.Padding = paddingMode;
                using (MemoryStream ms = new MemoryStream())
                {
                    using (CryptoStream cs = new CryptoStream(ms, des.CreateDecryptor(), CryptoStreamMode.Write))
                    {
                        cs.Write(inputByteArray, 0, inputByteArray.Length);
                        cs.FlushFinalBlock();
                        cs.Close();
                    }
                    string str = Encoding.UTF8.GetString(ms.ToArray());
                    // With Zeros padding the decryptor cannot tell padding from data, so trailing
                    // NUL characters are trimmed; plaintext that itself ended in NULs loses them.
                    if (paddingMode == PaddingMode.Zeros) str = str.TrimEnd('\0');
                    ms.Close();
                    return str;
                }
            }
        }

        /// <summary>
        /// MD5加密16位
        /// </summary>
        /// <param name="EncryptString">加密前的明文</param>
        /// <returns></returns>
        public static string MD5EncryptTo16(string EncryptString)
        {
            if (string.IsNullOrEmpty(EncryptString)) { throw new Exception("密文不得为空"); }
            // HashPasswordForStoringInConfigFile returns the MD5 digest as 32 uppercase hex
            // characters.
            string encryptStr = System.Web.Security.FormsAuthentication.HashPasswordForStoringInConfigFile(EncryptString, "MD5");
            if (encryptStr == "" || encryptStr.Length < 30)
            {
                return string.Empty;
            }
            // Keeps the middle 16 hex characters, positions 8 to 23, so a 32-character digest
            // loses its first 8 and last 8 characters.
            return encryptStr.Substring(8, 16);
        }
    }
}
