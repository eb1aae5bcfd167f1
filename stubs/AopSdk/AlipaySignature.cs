// Replacement for the Alipay SDK's AlipaySignature (not served): signs and checks the platform's "k=v&..." text with
// RSA (SHA1withRSA) or RSA2 (SHA256withRSA), keys as Base64 (PKCS#8 / PKCS#1 private, X.509 public), through BouncyCastle.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using Org.BouncyCastle.Asn1.Pkcs;
using Org.BouncyCastle.Crypto;
using Org.BouncyCastle.Crypto.Parameters;
using Org.BouncyCastle.Security;

namespace Aop.Api.Util
{
    public class AlipaySignature
    {
        public static string GetSignContent(IDictionary<string, string> parameters)
        {
            return string.Join("&", parameters.Where(p => !string.IsNullOrEmpty(p.Key) && !string.IsNullOrEmpty(p.Value))
                .OrderBy(p => p.Key, StringComparer.Ordinal).Select(p => p.Key + "=" + p.Value));
        }

        private static string Algorithm(string signType)
        {
            return "RSA2".Equals(signType, StringComparison.OrdinalIgnoreCase) ? "SHA256withRSA" : "SHA1withRSA";
        }

        private static string KeyBody(string key)
        {
            return string.Concat(key.Split('\n').Where(l => !l.StartsWith("-----")).Select(l => l.Trim()));
        }

        private static AsymmetricKeyParameter PrivateKey(string key)
        {
            byte[] der = Convert.FromBase64String(KeyBody(key));
            try
            {
                return PrivateKeyFactory.CreateKey(der);
            }
            catch (Exception)
            {
                RsaPrivateKeyStructure rsa = RsaPrivateKeyStructure.GetInstance(der);
                return new RsaPrivateCrtKeyParameters(rsa.Modulus, rsa.PublicExponent, rsa.PrivateExponent, rsa.Prime1,
                    rsa.Prime2, rsa.Exponent1, rsa.Exponent2, rsa.Coefficient);
            }
        }

        public static string RSASign(string data, string privateKey, string charset, string signType)
        {
            ISigner signer = SignerUtilities.GetSigner(Algorithm(signType));
            signer.Init(true, PrivateKey(privateKey));
            byte[] bytes = Encoding.GetEncoding(string.IsNullOrEmpty(charset) ? "utf-8" : charset).GetBytes(data);
            signer.BlockUpdate(bytes, 0, bytes.Length);
            return Convert.ToBase64String(signer.GenerateSignature());
        }

        public static bool RSACheckContent(string signContent, string sign, string publicKey, string charset, string signType)
        {
            try
            {
                ISigner signer = SignerUtilities.GetSigner(Algorithm(signType));
                signer.Init(false, PublicKeyFactory.CreateKey(Convert.FromBase64String(KeyBody(publicKey))));
                byte[] bytes = Encoding.GetEncoding(string.IsNullOrEmpty(charset) ? "utf-8" : charset).GetBytes(signContent);
                signer.BlockUpdate(bytes, 0, bytes.Length);
                return signer.VerifySignature(Convert.FromBase64String(sign));
            }
            catch (Exception)
            {
                return false;
            }
        }

        /// <summary>
        /// Checks a gateway message: every parameter but sign and sign_type, in key order
        /// </summary>
        public static bool RSACheckV2(IDictionary<string, string> parameters, string publicKey, string charset, string signType, bool keyFromFile)
        {
            // Unlike this stub, the Alipay SDK's RSACheckV2 keeps sign_type in the signed text and
            // removes only sign; here it runs the V1 check, so both checks drop sign_type.
            return RSACheckV1(parameters, publicKey, charset, signType, keyFromFile);
        }

        /// <summary>
        /// Checks a payment notice: every parameter but sign and sign_type, in key order; with keyFromFile publicKey
        /// names the file that holds the key
        /// </summary>
        public static bool RSACheckV1(IDictionary<string, string> parameters, string publicKey, string charset, string signType, bool keyFromFile)
        {
            string sign;
            if (!parameters.TryGetValue("sign", out sign) || string.IsNullOrEmpty(sign)) return false;
            if (keyFromFile) publicKey = System.IO.File.ReadAllText(publicKey);
            var rest = parameters.Where(p => p.Key != "sign" && p.Key != "sign_type").ToDictionary(p => p.Key, p => p.Value);
            return RSACheckContent(GetSignContent(rest), sign, publicKey, charset, signType);
        }
    }
}
