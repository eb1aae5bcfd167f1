/*
 * Encrypts, decrypts, signs and checks UTF-8 text with RSA keys given as XML strings, and passes
 * binary results as Base64. Each call builds and disposes its own provider through Execute. When
 * fOAEP is false, PKCS#1 v1.5 padding is used instead of OAEP. The hash algorithm is passed as an
 * object, so it can be a name, a Type or a HashAlgorithm instance.
 */
using System;
using System.Text;
using System.Security.Cryptography;

namespace tordenia.UmsService.Swiftpass
{
    public class RSAHelper : AsymmetricAlgorithmHelper<RSACryptoServiceProvider>
    {
        public static string Encrypt(string publickey, string content, bool fOAEP = false)
        {
            return Execute(publickey, rsa =>
                Convert.ToBase64String(rsa.Encrypt(Encoding.UTF8.GetBytes(content), fOAEP)));
        }

        public static string Decrypt(string privatekey, string content, bool fOAEP = false)
        {
            return Execute(privatekey, rsa =>
                Encoding.UTF8.GetString(rsa.Decrypt(Convert.FromBase64String(content), fOAEP)));
        }

        public static string SignData(string privatekey, string content, object halg = null)
        {
            return Execute(privatekey, rsa =>
                Convert.ToBase64String(rsa.SignData(Encoding.UTF8.GetBytes(content), GetHalg(halg))));
        }

        public static bool VerifyData(string publicKey, string content, string signature, object halg = null)
        {
            return Execute(publicKey, rsa =>
                rsa.VerifyData(Encoding.UTF8.GetBytes(content), GetHalg(halg), Convert.FromBase64String(signature)));
        }

        static object GetHalg(object halg)
        {
            if (halg == null)
            {
                // When no hash algorithm is given, signing and checking both use "MD5". A
                // signature made without halg therefore verifies only without halg, or with "MD5".
                halg = "MD5";
            }

            return halg;
        }
    }
}
