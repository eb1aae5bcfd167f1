using System;
using System.Text;

namespace tordenia.os.Util
{
    /// <summary>
    /// Members of tordenia.os.Util's ObjectFactory (070) and SecurityUtil that only the customers' integrations call and
    /// that those classes lack (written from their callers; C# extension members, so the calls stand as written; the RSA
    /// check sits here because 075 sees one BouncyCastle, while 011 sees two).
    /// </summary>
    public static class UtilCustomMembers
    {
        extension(SecurityUtil)
        {
            /// <summary>
            /// SHA256withRSA check of a Base64 signature over the data's UTF-8 bytes with a Base64 (X.509) public key.
            /// </summary>
            public static bool RsaVerify(string data, string publicKey, string sign)
            {
                try
                {
                    var key = Org.BouncyCastle.Security.PublicKeyFactory.CreateKey(Convert.FromBase64String(publicKey));
                    var signer = Org.BouncyCastle.Security.SignerUtilities.GetSigner("SHA256withRSA");
                    signer.Init(false, key);
                    byte[] bytes = Encoding.UTF8.GetBytes(data ?? string.Empty);
                    signer.BlockUpdate(bytes, 0, bytes.Length);
                    return signer.VerifySignature(Convert.FromBase64String(sign));
                }
                catch (Exception)
                {
                    return false;
                }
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
