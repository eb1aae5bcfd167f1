using System;
using System.IO;
using System.Text;
using Org.BouncyCastle.Crypto.Parameters;
using Org.BouncyCastle.Security;

namespace tordenia.os.Custom.Zenrerio
{
    /// <summary>
    /// Written from its callers, the Zenrerio and Eltelix MQ processors: a down message comes as a Base64 RSA cipher made
    /// with the platform's private key, signed over that cipher text (the reverse of EltelixUtil.EncryptByRsa and
    /// SignEncryptByRsa); these check the signature and decrypt with the platform's Base64 (X.509) public key.
    /// </summary>
    public static class RSAUtil
    {
        /// <summary>
        /// Checks a Base64 signature (algorithm such as "MD5withRSA") over the data's bytes in the given encoding.
        /// </summary>
        public static bool VerifyJavaBouncyCastle(string data, string publicKey, string sign, string algorithm, string encoding)
        {
            var key = PublicKeyFactory.CreateKey(Convert.FromBase64String(publicKey));
            var signer = SignerUtilities.GetSigner(algorithm);
            signer.Init(false, key);
            byte[] bytes = Encoding.GetEncoding(encoding).GetBytes(data);
            signer.BlockUpdate(bytes, 0, bytes.Length);
            return signer.VerifySignature(Convert.FromBase64String(sign));
        }

        /// <summary>
        /// Decrypts a Base64 cipher block by block (one key length each, PKCS#1) with the public key; the text is UTF-8.
        /// </summary>
        public static string RSADecrypt(string cipher, string publicKey)
        {
            var key = (RsaKeyParameters)PublicKeyFactory.CreateKey(Convert.FromBase64String(publicKey));
            var engine = CipherUtilities.GetCipher("RSA/ECB/PKCS1Padding");
            engine.Init(false, key);
            byte[] bytes = Convert.FromBase64String(cipher);
            int block = (key.Modulus.BitLength + 7) / 8;
            using (var output = new MemoryStream())
            {
                for (int offset = 0; offset < bytes.Length; offset += block)
                {
                    byte[] part = engine.DoFinal(bytes, offset, Math.Min(block, bytes.Length - offset));
                    output.Write(part, 0, part.Length);
                }
                return Encoding.UTF8.GetString(output.ToArray());
            }
        }
    }
}
