/*
 * Signs WeChat Pay V3 requests and handles the platform's replies. GetAuthorization builds the
 * string to sign from the method, URI, a Unix timestamp, a random nonce and the body. It signs
 * that with the merchant key read from apiclient_key_gz.pem in the base directory, using the chain
 * RSASign, GetRSAPrivateKey, GetPemString and then V3Sign. The result is formatted into the
 * mchid/nonce_str/timestamp/serial_no/signature header value. The other public members deal with
 * the platform side. VerifySign checks a SHA-256 RSA signature against a PEM certificate, Encrypt
 * applies RSA-OAEP with a certificate's public key, and AesGcmDecrypt opens AES-GCM encrypted
 * payloads. GetPemString is shared by key loading and certificate parsing.
 */
using System;
using System.IO;
using System.Security.Cryptography;
using System.Text;
using System.Web;
using System.Web.Configuration;
using Org.BouncyCastle.Crypto;
using Org.BouncyCastle.Crypto.Encodings;
using Org.BouncyCastle.Crypto.Engines;
using Org.BouncyCastle.Crypto.Generators;
using Org.BouncyCastle.Crypto.Modes;
using Org.BouncyCastle.Crypto.Parameters;
using Org.BouncyCastle.Utilities.Encoders;


namespace tordenia.WXServices.WXPayV3
{
    public class WxSignature
    {
        public static string GetAuthorization(string method, string uri, string body)
        {
            string signString = BuildAuthorization(method, uri, body);
            return signString;
        }
        protected static string BuildAuthorization(string method, string uri, string body)
        {
            // The timestamp and nonce must appear both in the signed string and in the header, so
            // each is computed once and reused in both.
            long timestamp = GetLongTimestamp(DateTime.Now);
            string nonceStr = Path.GetRandomFileName();
            // Every field, including the last, ends with "\n". A GET with an empty body therefore
            // still ends in "\n\n" after the nonce, and changing the separators or their order
            // invalidates the signature.
            string data = string.Format("{0}\n{1}\n{2}\n{3}\n{4}\n", method, uri, timestamp, nonceStr, body);
            var path = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "apiclient_key_gz.pem");
            var sign = RSASign(data, path, null, "SHA256");
            var authorization = string.Format("mchid=\"{0}\",nonce_str=\"{1}\",timestamp=\"{2}\",serial_no=\"{3}\",signature=\"{4}\"", WXPayUtil.Partner, nonceStr, timestamp, WXPayUtil.Serial_No, sign);
            return authorization;
        }
        public static Int64 GetLongTimestamp(DateTime dateTime)
        {
            var start = new DateTime(1970, 1, 1, 0, 0, 0, 0);
            // Ticks are 100 ns units, so dividing by 10,000,000 gives whole seconds. For example,
            // 00:01:40 UTC on 1 Jan 1970 yields 100.
            return (dateTime.ToUniversalTime().Ticks - start.Ticks) / 10000000;
        }
        public static string RSASign(string data, string privateKeyPem, string charset, string signType)
        {
            // The PEM file is re-read on every signature, so replacing the file takes effect on
            // the next call.
            string pem = GetRSAPrivateKey(privateKeyPem);
            string sign = V3Sign.sign(data, pem, "utf-8");
            return sign;
        }

        /**
        * 获取私钥信息
        *
        * @return 私钥（base64）
        */
        private static string GetRSAPrivateKey(string filename)
        {

            using (var stream = File.OpenRead(filename))
            {
                var byteArray = new byte[stream.Length];
                string key = null;

                try
                {
                    stream.Read(byteArray, 0, byteArray.Length);
                    // Only when the first byte is not the character '0' is the content parsed as
                    // PEM text; otherwise key stays null. An empty file throws on byteArray[0],
                    // which the catch turns into null.
                    if (byteArray[0] != '0')
                    { /* ASN.1 sequence */
                        key = GetPemString("PRIVATE KEY", byteArray);
                    }

                    return key;
                }
                catch (Exception)
                {

                }

                return null;
            }

        }
        /**
         * 获取base64串
         */
        private static string GetPemString(String type, byte[] data)
        {
            var pem = System.Text.Encoding.UTF8.GetString(data);
            var header = String.Format("-----BEGIN {0}-----", type);
            var footer = String.Format("-----END {0}-----", type);
            // The +1 skips one character after the header. With LF endings that is the newline.
            // With CRLF it is only the '\r', and the TrimStart below removes the '\n' that
            // remains.
            var start = pem.IndexOf(header) + header.Length + 1;
            var end = pem.IndexOf(footer, start);
            // Line breaks inside the body and before the footer are kept. Convert.FromBase64String
            // ignores such whitespace when decoding.
            var base64 = pem.Substring(start, end - start);
            base64 = base64.TrimStart("\n".ToCharArray());

            return base64;
        }

        /// <summary>
        /// 验签
        /// </summary>
        /// <param name="signedString"></param>
        /// <param name="publickey"></param>
        /// <param name="signSourceString"></param>
        /// <returns></returns>
        public static bool VerifySign(string signedString, string publickey, string signSourceString)
        {
            // The certificate body is extracted from the PEM text and decoded to DER before
            // building the certificate, and the cast assumes an RSA key.
            var base64 = GetPemString("CERTIFICATE", System.Text.Encoding.UTF8.GetBytes(publickey));
            var cr = new System.Security.Cryptography.X509Certificates.X509Certificate2(Convert.FromBase64String(base64));
            using (var publicKey = (RSACryptoServiceProvider)cr.PublicKey.Key)
            {
                using (var sha256 = new SHA256CryptoServiceProvider())
                {
                    // The signature is base64-decoded and checked over the UTF-8 bytes of the
                    // source string with SHA-256. A mismatch returns false rather than throwing.
                    var result = publicKey.VerifyData(System.Text.Encoding.UTF8.GetBytes(signSourceString), sha256, System.Convert.FromBase64String(signedString));
                    return result;
                }
            }
        }
        /// <summary>
        /// rsa公钥加密
        /// </summary>
        /// <param name="publickey"></param>
        /// <param name="text"></param>
        /// <returns></returns>
        public static string Encrypt(string publickey, string text)
        {
            //公钥
            var cr = new System.Security.Cryptography.X509Certificates.X509Certificate2(System.Text.Encoding.UTF8.GetBytes(publickey));
            // Unlike VerifySign, the certificate here is built straight from the UTF-8 bytes of
            // the whole PEM string, without stripping the markers.
            using (var rsa = (RSACryptoServiceProvider)cr.PublicKey.Key) //根据公钥创建RSACryptoServiceProvider
            {
                // true selects OAEP padding instead of PKCS#1 v1.5.
                var encryptbyte = rsa.Encrypt(System.Text.Encoding.UTF8.GetBytes(text), true);
                return System.Convert.ToBase64String(encryptbyte);
            }
        }

        /// <summary>
        /// gcm解密
        /// </summary>
        /// <param name="associatedData"></param>
        /// <param name="apv3Key"></param>
        /// <param name="nonce"></param>
        /// <param name="ciphertext"></param>
        /// <returns></returns>
        public static string AesGcmDecrypt(string associatedData, string apv3Key, string nonce, string ciphertext)
        {
            var decryptor = new GcmBlockCipher(new AesEngine());
            // The key is taken as raw UTF-8 bytes, so it must encode to 16, 24 or 32 bytes for
            // AES. The 128 is the tag length in bits.
            var parameters = new AeadParameters(new KeyParameter(Encoding.UTF8.GetBytes(apv3Key)), 128, Encoding.UTF8.GetBytes(nonce), Encoding.UTF8.GetBytes(associatedData));
            decryptor.Init(false, parameters);
            var cipheredBytes = Convert.FromBase64String(ciphertext);
            // During decryption GetOutputSize subtracts the 16-byte tag, so the buffer fits the
            // plaintext exactly. DoFinal throws if the tag does not match.
            var plainBytes = new byte[decryptor.GetOutputSize(cipheredBytes.Length)];
            var processlength = decryptor.ProcessBytes(cipheredBytes, 0, cipheredBytes.Length, plainBytes, 0);
            decryptor.DoFinal(plainBytes, processlength);
            return Encoding.UTF8.GetString(plainBytes);

        }



    }
}
