/*
 * A single stateless static call that turns Base64 ciphertext into a UTF-8 plaintext string.
 */
using System;
using System.Security.Cryptography;
using System.Text;

namespace tordenia.WXServices.WXPay
{
    /// <summary>
    /// AES-256-ECB (PKCS7) decryption of the refund notice's req_info with the key's UTF-8 bytes
    /// </summary>
    public class AESUtil
    {
        public static string Decrypt(string base64Data, string key)
        {
            using (var aes = Aes.Create())
            {
                aes.Mode = CipherMode.ECB;
                aes.Padding = PaddingMode.PKCS7;
                // The key's UTF-8 bytes must be 16, 24 or 32 long, or setting Key throws; 32 ASCII
                // characters give AES-256.
                aes.Key = Encoding.UTF8.GetBytes(key);
                byte[] data = Convert.FromBase64String(base64Data);
                using (var dec = aes.CreateDecryptor())
                {
                    // Decrypts the whole buffer in one call and strips the PKCS7 padding.
                    return Encoding.UTF8.GetString(dec.TransformFinalBlock(data, 0, data.Length));
                }
            }
        }
    }
}
