using System.Security.Cryptography;
using welrovex.tools.algorithmic;
using welrovex.tools.util;
using Xunit;

namespace CATone.Client.Tests
{
    public class WelrovexSignatureTests
    {
        private static string Hex(byte[] b)
        {
            return StringUtil.bytesToHexString(b).ToUpperInvariant();
        }

        // the MAC signing job: keys given as hex modulus/exponents (radix 16), the JSON body's fields signed in key order
        [Fact]
        public void JsonBodySignedWithHexKeyVerifiesWhateverTheFieldOrder()
        {
            RSAParameters p;
            using (var rsa = new RSACryptoServiceProvider(1024)) p = rsa.ExportParameters(true);
            var publicKey = RSAUtil.loadPublicKey(Hex(p.Modulus), Hex(p.Exponent), 16);
            var privateKey = RSAUtil.loadPrivateKey(Hex(p.Modulus), Hex(p.D), 16);
            string body = "{\"TCCID\":\"123456\",\"CPHM\":\"粤B514HH\",\"JYLX\":\"caroutupload\"}";

            byte[] sign = SignatureForWelrovexUtil.signature(body, "UTF-8", privateKey, "");

            Assert.Equal(128, sign.Length);
            Assert.True(SignatureForWelrovexUtil.signVerified("{\"JYLX\":\"caroutupload\",\"CPHM\":\"粤B514HH\",\"TCCID\":\"123456\"}", "UTF-8", sign, publicKey, ""));
            Assert.False(SignatureForWelrovexUtil.signVerified("{\"TCCID\":\"123457\",\"CPHM\":\"粤B514HH\",\"JYLX\":\"caroutupload\"}", "UTF-8", sign, publicKey, ""));
            // the plain signer signs the text as given, so it differs from the sorted one
            Assert.False(SignatureUtil.signVerified(body, "UTF-8", sign, publicKey, ""));
        }

        [Fact]
        public void HexStringRoundTripsThroughBytes()
        {
            Assert.Equal("0aff10", StringUtil.bytesToHexString(StringUtil.hexStringToBytes("0AFF10")));
        }
    }
}
