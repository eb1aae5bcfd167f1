using System;
using System.Security.Cryptography;
using System.Text;

namespace tordenia.os.Util
{
    /// <summary>
    /// tordenia.os.Util's name for TordeNia.Common.SecurityUtil (the fullest copy), plus the digest
    /// form FileUtil uses for archive passwords.
    /// </summary>
    public class SecurityUtil : TordeNia.Common.SecurityUtil
    {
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
    }
}
