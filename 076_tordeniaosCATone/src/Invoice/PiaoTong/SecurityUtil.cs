// Written for the build: tordenia.os.Util.SecurityUtil (with its EncryptBy3DesEcb) and the members PiaoTongUtil/PiaoTongBusiness
// call and 011 lacks: RSA signing for
// PiaoTongRequest's SignType "RSA" (SHA1withRSA, keys as Base64 PKCS#8 private / X.509 public), Base64 text decoding.
using System;
using System.Security.Cryptography;
using System.Text;
using Org.BouncyCastle.Crypto;
using Org.BouncyCastle.Security;

namespace tordenia.os.CATone.Invoice.PiaoTong
{
    public class SecurityUtil : tordenia.os.Util.SecurityUtil
    {
        public static string Sign(string data, string privateKey, string charset)
        {
            ISigner signer = SignerUtilities.GetSigner("SHA1withRSA");
            signer.Init(true, PrivateKeyFactory.CreateKey(Convert.FromBase64String(privateKey)));
            byte[] bytes = Encoding.GetEncoding(charset).GetBytes(data);
            signer.BlockUpdate(bytes, 0, bytes.Length);
            return Convert.ToBase64String(signer.GenerateSignature());
        }

        public static bool verify(string data, string sign, string publicKey, string charset)
        {
            ISigner signer = SignerUtilities.GetSigner("SHA1withRSA");
            signer.Init(false, PublicKeyFactory.CreateKey(Convert.FromBase64String(publicKey)));
            byte[] bytes = Encoding.GetEncoding(charset).GetBytes(data);
            signer.BlockUpdate(bytes, 0, bytes.Length);
            return signer.VerifySignature(Convert.FromBase64String(sign));
        }

        public static string Base64Decode(string text)
        {
            return string.IsNullOrEmpty(text) ? text : Encoding.UTF8.GetString(Convert.FromBase64String(text));
        }
    }
}
