using System;
using System.Security.Cryptography;
using System.Text;

namespace tordenia.WSConsole
{
    /// <summary>
    /// tordenia.os.Util.SecurityUtil with the 3DES encryption ClientCommunicatorTeltara calls (written for the build):
    /// the reverse of its Decode3Des (ECB, PKCS7, the key's UTF-8 bytes), the result as Base64.
    /// </summary>
    public class SecurityUtil : tordenia.os.Util.SecurityUtil
    {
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
    }
}
