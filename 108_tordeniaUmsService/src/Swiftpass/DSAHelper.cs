/*
 * Signs and checks UTF-8 text with DSA keys given as XML strings, with signatures in Base64. Each
 * call builds and disposes its own provider through Execute. A signature that is not valid Base64
 * throws instead of returning false.
 */
using System;
using System.Text;
using System.Security.Cryptography;

namespace tordenia.UmsService.Swiftpass
{
    public class DSAHelper : AsymmetricAlgorithmHelper<DSACryptoServiceProvider>
    {
        public static string SignData(string privatekey, string content)
        {
            return Execute(privatekey, dsa =>
                Convert.ToBase64String(dsa.SignData(Encoding.UTF8.GetBytes(content))));
        }

        public static bool VerifyData(string publicKey, string content, string signature)
        {
            return Execute(publicKey, dsa =>
                dsa.VerifyData(Encoding.UTF8.GetBytes(content), Convert.FromBase64String(signature)));
        }
    }
}
