/*
 * Encrypts UTF-8 text with DES and returns upper-case hex, and Decrypt reverses this. The mode and
 * padding are the provider defaults, CBC with PKCS7. Both directions must use the same key text
 * and md5Key flag, and the one-argument overloads both use DefaultKey with md5Key true.
 */
using System;
using System.IO;
using System.Security.Cryptography;
using System.Text;

namespace TordeNia.CardSystem.Role.WebUI
{
    /// <summary>
    /// DES text encryption for operator passwords and the logon cookie: UTF-8 text in, upper-case
    /// hex out. The 8-byte key (also the IV) is the start of the key text, or with md5Key the start
    /// of the hex MD5 of the key text.
    /// </summary>
    public class DESEncrypt
    {
        private const string DefaultKey = "WebManage";

        public static string Encrypt(string text)
        {
            return Encrypt(text, DefaultKey, true);
        }

        public static string Decrypt(string text)
        {
            return Decrypt(text, DefaultKey, true);
        }

        public static string Encrypt(string text, string key, bool md5Key)
        {
            using (var des = new DESCryptoServiceProvider())
            {
                // The same 8 bytes from KeyBytes serve as both the key and the IV.
                des.Key = des.IV = KeyBytes(key, md5Key);
                byte[] input = Encoding.UTF8.GetBytes(text);
                using (var ms = new MemoryStream())
                {
                    using (var cs = new CryptoStream(ms, des.CreateEncryptor(), CryptoStreamMode.Write))
                    {
                        cs.Write(input, 0, input.Length);
                    }
                    // The CryptoStream is disposed before ms is read; disposal writes the final
                    // padded block. For example, 5 input bytes pad to one 8-byte block, giving 16
                    // hex characters.
                    var sb = new StringBuilder();
                    foreach (byte b in ms.ToArray()) sb.AppendFormat("{0:X2}", b);
                    return sb.ToString();
                }
            }
        }

        public static string Decrypt(string text, string key, bool md5Key)
        {
            // Two hex characters make one byte. An odd trailing character is dropped by the
            // integer division, and a non-hex pair makes Convert.ToByte throw FormatException.
            text = text.Trim();
            byte[] input = new byte[text.Length / 2];
            for (int i = 0; i < input.Length; i++)
            {
                input[i] = Convert.ToByte(text.Substring(i * 2, 2), 16);
            }
            using (var des = new DESCryptoServiceProvider())
            {
                des.Key = des.IV = KeyBytes(key, md5Key);
                using (var ms = new MemoryStream())
                {
                    using (var cs = new CryptoStream(ms, des.CreateDecryptor(), CryptoStreamMode.Write))
                    {
                        cs.Write(input, 0, input.Length);
                    }
                    // The plaintext is read only after disposal, which is when padding is checked
                    // and removed. A wrong key usually fails there with a CryptographicException.
                    return Encoding.UTF8.GetString(ms.ToArray());
                }
            }
        }

        private static byte[] KeyBytes(string key, bool md5Key)
        {
            if (md5Key)
            {
                using (var md5 = MD5.Create())
                {
                    var sb = new StringBuilder();
                    foreach (byte b in md5.ComputeHash(Encoding.UTF8.GetBytes(key))) sb.AppendFormat("{0:X2}", b);
                    key = sb.ToString();
                }
            }
            // Shorter key text is padded with spaces and longer text is cut to 8 characters. With
            // md5Key these are the first 8 of the 32 hex digits, so only 4 hash bytes take part.
            return Encoding.ASCII.GetBytes(key.PadRight(8).Substring(0, 8));
        }
    }
}
