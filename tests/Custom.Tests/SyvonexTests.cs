/*
 * Checks that a car entry uploaded through the service ObjectFactory resolves is sent as one form
 * post to the configured server, and that the reply's result code is read back. The test makes its
 * own RSA key pair and sets both the server public key and the private key from that one pair, so
 * it can decrypt what the client encrypted. It then splits the posted form, decrypts the cipher
 * field block by block and looks for the record's fields in the JSON.
 */
using System;
using System.IO;
using System.Linq;
using System.Text;
using tordenia.os.Custom.Syvonex;
using tordenia.os.Util;
using Tests.Shared;
using Xunit;

namespace Custom.Tests
{
    /// <summary>
    /// The Syvonex platform uploads, through the service ObjectFactory finds for the contract.
    /// </summary>
    public class SyvonexTests
    {
        // car entry: the record goes RSA-encrypted (117-byte blocks) with the access id and a signature to /uploadCarInData
        [Fact]
        public void CarInIsPostedEncryptedAndReplyRead()
        {
            var gen = java.security.KeyPairGenerator.getInstance("RSA");
            // A 1024-bit key makes every encrypted block exactly 128 bytes, and the length check
            // and decryption loop below depend on that size.
            gen.initialize(1024);
            var pair = gen.generateKeyPair();
            using (var platform = new PlatformStandIn("{\"resultCode\":\"200\",\"msg\":\"ok\"}"))
            {
                // The qd suffix becomes a path prefix, which is why the request is expected at
                // /qd/uploadCarInData.
                AppSettings.Set("Syvonex.Server.Url", platform.Url + "qd");
                AppSettings.Set("Syvonex.AccessId", "A1");
                AppSettings.Set("Syvonex.ParkingCode", "P1");
                // getEncoded gives the X.509 form of the public key and the PKCS#8 form of the
                // private key, and both are stored as Base64.
                AppSettings.Set("Syvonex.ServerPublicKey", Convert.ToBase64String(pair.getPublic().getEncoded()));
                AppSettings.Set("Syvonex.PrivateKey", Convert.ToBase64String(pair.getPrivate().getEncoded()));

                SyvonexResponse res = ObjectFactory.GetService<SyvonexService>().UploadCarInData(
                    new SyvonexCarInData { Data = new SyvonexCarInDataD { PlateNo = "A12345", ArriveID = "R1" } });

                Assert.Equal("200", res.ResultCode);
                var sent = platform.Requests.Single();
                Assert.Equal("/qd/uploadCarInData", sent.PathAndQuery);
                // Splits on & and on the first = of each pair without URL-decoding, so the cipher
                // value is still escaped; only %2B is turned back into + below.
                var form = sent.Body.Split('&').ToDictionary(p => p.Substring(0, p.IndexOf('=')), p => p.Substring(p.IndexOf('=') + 1));
                Assert.Equal("A1", form["accessID"]);
                Assert.False(string.IsNullOrEmpty(form["sign"]));

                byte[] cipherBytes = Convert.FromBase64String(form["cipher"].Replace("%2B", "+"));
                // For example, a 300-byte JSON cut into 117-byte chunks gives 3 blocks, or 384
                // bytes, which is a multiple of 128.
                Assert.Equal(0, cipherBytes.Length % 128);
                var cipher = javax.crypto.Cipher.getInstance("RSA");
                cipher.init(javax.crypto.Cipher.DECRYPT_MODE, pair.getPrivate());
                var plain = new MemoryStream();
                // Decrypts each 128-byte block on its own and appends the plaintexts in order,
                // which rebuilds the original JSON.
                for (int off = 0; off < cipherBytes.Length; off += 128)
                {
                    byte[] part = cipher.doFinal(cipherBytes, off, 128);
                    plain.Write(part, 0, part.Length);
                }
                string json = Encoding.UTF8.GetString(plain.ToArray());
                // Field names are camel-cased in the JSON; the parking code from settings must
                // appear, but its field name is not checked.
                Assert.Contains("\"plateNo\":\"A12345\"", json);
                Assert.Contains("\"P1\"", json);
            }
        }
    }
}
