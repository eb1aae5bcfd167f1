using System;
using System.Security.Cryptography;
using System.Text;

namespace tordenia.os.Util
{
    /// <summary>
    /// Members of tordenia.os.Util's SecurityUtil and ObjectFactory that only the customers' integrations call and
    /// that those classes lack (written from their callers; C# extension members, so the calls stand as written).
    /// </summary>
    public static class UtilCustomMembers
    {
        extension(SecurityUtil)
        {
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
        }

        private static readonly Random random = new Random();

        extension(ObjectFactory)
        {
            /// <summary>
            /// A string of the given number of random decimal digits.
            /// </summary>
            public static string GenerateRandomNumbers(int length)
            {
                StringBuilder sb = new StringBuilder(length);
                lock (random)
                {
                    for (int i = 0; i < length; i++)
                        sb.Append((char)('0' + random.Next(10)));
                }
                return sb.ToString();
            }
        }
    }
}
