// Replacement for the bank's CCBSign signature library (not served): checks an RSA signature (MD5withRSA, hex) against a hex-encoded public key, through BouncyCastle.
using System;
using System.Text;
using Org.BouncyCastle.Crypto;
using Org.BouncyCastle.Security;
using Org.BouncyCastle.Utilities.Encoders;

namespace CCBSign
{
    public class RSASig
    {
        private AsymmetricKeyParameter publicKey;

        public void setPublicKey(string key)
        {
            publicKey = PublicKeyFactory.CreateKey(Hex.Decode(key.Trim()));
        }

        public bool verifySigature(string sign, string data)
        {
            if (publicKey == null || string.IsNullOrEmpty(sign) || data == null) return false;
            try
            {
                ISigner signer = SignerUtilities.GetSigner("MD5withRSA");
                signer.Init(false, publicKey);
                byte[] bytes = Encoding.UTF8.GetBytes(data);
                signer.BlockUpdate(bytes, 0, bytes.Length);
                return signer.VerifySignature(Hex.Decode(sign.Trim()));
            }
            catch (Exception)
            {
                return false;
            }
        }
    }
}
