/*
 * Signs and verifies text with SM2 over SM3 through BouncyCastle on the SM2P256V1 curve, and both
 * methods share one domain built once. The content is turned into UTF-8 bytes before signing, so
 * signer and verifier must use exactly the same string, byte for byte. Keys travel as hex strings
 * and signatures as Base64.
 */
using System;
using System.Text;
using Org.BouncyCastle.Asn1.GM;
using Org.BouncyCastle.Crypto.Parameters;
using Org.BouncyCastle.Crypto.Signers;
using Org.BouncyCastle.Math;
using Org.BouncyCastle.Utilities.Encoders;

namespace tordenia.UmsService.CmbMchorders
{
    /// <summary>
    /// 国密签名 (SM3withSM2): private key as the hex of d, public key as the hex of the uncompressed point,
    /// signature as Base64 of its DER form.
    /// </summary>
    public class GmUtil
    {
        /// <summary>
        /// Static readonly, so the curve parameters are built once, when the type is first used.
        /// </summary>
        private static readonly ECDomainParameters Domain = CreateDomain();

        private static ECDomainParameters CreateDomain()
        {
            var curve = GMNamedCurves.GetByName("SM2P256V1");
            return new ECDomainParameters(curve.Curve, curve.G, curve.N, curve.H);
        }

        public static string generateSmSign(string content, string privateKey)
        {
            var signer = new SM2Signer();
            // The hex key is parsed as a base-16 BigInteger with no range check. A malformed key
            // throws here to the caller, because this method has no catch.
            signer.Init(true, new ECPrivateKeyParameters(new BigInteger(privateKey, 16), Domain));
            byte[] data = Encoding.UTF8.GetBytes(content);
            signer.BlockUpdate(data, 0, data.Length);
            return Convert.ToBase64String(signer.GenerateSignature());
        }

        public static bool verifySmSign(string content, string sign, string publicKey)
        {
            try
            {
                var signer = new SM2Signer();
                // DecodePoint reads the encoded point bytes and throws if they do not lie on the
                // curve; that throw is caught below.
                signer.Init(false, new ECPublicKeyParameters(Domain.Curve.DecodePoint(Hex.Decode(publicKey)), Domain));
                byte[] data = Encoding.UTF8.GetBytes(content);
                signer.BlockUpdate(data, 0, data.Length);
                return signer.VerifySignature(Convert.FromBase64String(sign));
            }
            catch (Exception)
            {
                // Bad hex, bad Base64, a bad point and a failed check all return false, so callers
                // cannot tell malformed input from a wrong signature.
                return false;
            }
        }
    }
}
