using System;
using System.IO;
using System.Linq;
using System.Text;
using System.Web;
using Newtonsoft.Json.Linq;
using tordenia.os.Custom.Eltelix;
using ZenrerioWSResult = tordenia.os.Custom.Zenrerio.ZenrerioWSResult;
using tordenia.os.Util;
using Tests.Shared;
using Xunit;

namespace Custom.Tests
{
    /// <summary>
    /// The Eltelix platform uploads the console's Eltelix communicator makes, through the service ObjectFactory finds.
    /// </summary>
    public class EltelixTests
    {
        // car entry: the JSON goes RSA-encrypted with the private key, signed MD5withRSA over the cipher, with the access id; "200" is success
        [Fact]
        public void CarEntryIsPostedEncryptedSignedAndAccepted()
        {
            // A 1024-bit key makes every RSA block 128 bytes, which the decrypt loop below depends
            // on.
            var gen = java.security.KeyPairGenerator.getInstance("RSA");
            gen.initialize(1024);
            var pair = gen.generateKeyPair();
            using (var platform = new PlatformStandIn("{\"resultCode\":\"200\",\"msg\":\"ok\"}"))
            {
                AppSettings.Set("eltelix.upload.carInData.address", platform.Url + "in");
                // Java's getEncoded on a private key gives PKCS#8 bytes, so the service gets the
                // key in that form, Base64-encoded.
                AppSettings.Set("eltelix.emq.privateKey", Convert.ToBase64String(pair.getPrivate().getEncoded()));
                AppSettings.Set("eltelix.emq.serverPort", "1883");
                AppSettings.Set("eltelix.AccessID", "ACC1");
                // Only the plate and parking code are set; the plate is checked later under the
                // JSON keys "data" and "plateNo".
                var request = new EltelixUploadParkIn { Data = new UploadCarInDataModel { PlateNo = "A12345", ParkingCode = "P1" } };

                ZenrerioWSResult res = ObjectFactory.GetService<EltelixService>().UploadCarInData(request);

                Assert.Equal(ZenrerioWSResult.STATUS_SUCCESS, res.Status);
                var sent = platform.Requests.Single();
                Assert.Equal("/in", sent.PathAndQuery);
                // read as the platform's form decoding reads it ('+' in the Base64 would become a space)
                var form = HttpUtility.ParseQueryString(sent.Body);
                Assert.Equal("ACC1", form["accessID"]);
                AssertSigned(pair, form);
                var cipher = javax.crypto.Cipher.getInstance("RSA/ECB/PKCS1Padding");
                // Decrypting with the public key undoes the encryption the service made with the
                // private key.
                cipher.init(javax.crypto.Cipher.DECRYPT_MODE, pair.getPublic());
                byte[] bytes = Convert.FromBase64String(form["cipher"]);
                var plain = new MemoryStream();
                // The cipher is a run of 128-byte blocks, each decrypted on its own. For example,
                // 256 bytes of cipher make two blocks, read at offsets 0 and 128, whose plain
                // parts are joined in order.
                for (int i = 0; i < bytes.Length; i += 128) { byte[] part = cipher.doFinal(bytes, i, 128); plain.Write(part, 0, part.Length); }
                var json = JObject.Parse(Encoding.UTF8.GetString(plain.ToArray()));
                Assert.Equal("A12345", (string)json["data"]["plateNo"]);
            }
        }

        // photo: the picture file goes beside the signed cipher of its record, each value form-encoded
        [Fact]
        public void PhotoIsPostedWithItsSignedRecord()
        {
            var gen = java.security.KeyPairGenerator.getInstance("RSA");
            gen.initialize(1024);
            var pair = gen.generateKeyPair();
            string photo = Path.GetTempFileName();
            // a 1x1 PNG
            File.WriteAllBytes(photo, Convert.FromBase64String("iVBORw0KGgoAAAANSUhEUgAAAAEAAAABCAYAAAAfFcSJAAAADUlEQVR42mP8z8BQDwAEhQGAhKmMIQAAAABJRU5ErkJggg=="));
            using (var platform = new PlatformStandIn("{\"resultCode\":\"200\",\"msg\":\"ok\"}"))
            {
                AppSettings.Set("eltelix.upload.photo.address", platform.Url + "photo");
                AppSettings.Set("eltelix.emq.privateKey", Convert.ToBase64String(pair.getPrivate().getEncoded()));
                AppSettings.Set("eltelix.emq.serverPort", "1883");

                var request = new EltelixUploadPhoto { Data = new UploadPhotoModel { Uid = "U1", Name = "in.png", ParkingCode = "P1" } };
                // The picture's path is passed apart from its record, so the record's model
                // carries only the name.
                ZenrerioWSResult res = ObjectFactory.GetService<EltelixService>().UploadPhoto(request, photo);

                Assert.Equal(ZenrerioWSResult.STATUS_SUCCESS, res.Status);
                var form = HttpUtility.ParseQueryString(platform.Requests.Single().Body);
                // The file field holds the picture's bytes in Base64, so a non-empty decode shows
                // the file was read and sent.
                Assert.NotEmpty(Convert.FromBase64String(form["file"]));
                AssertSigned(pair, form);
            }
            File.Delete(photo);
        }

        /// <summary>
        /// The signature covers the UTF-8 bytes of the Base64 cipher text as it arrives in the
        /// form, not the decoded cipher bytes.
        /// </summary>
        static void AssertSigned(java.security.KeyPair pair, System.Collections.Specialized.NameValueCollection form)
        {
            var verifier = java.security.Signature.getInstance("MD5withRSA");
            verifier.initVerify(pair.getPublic());
            verifier.update(Encoding.UTF8.GetBytes(form["cipher"]));
            Assert.True(verifier.verify(Convert.FromBase64String(form["sign"])));
        }

        // a reply that is no JSON result becomes a local "500"
        [Fact]
        public void UnreadableReplyIsA500()
        {
            var gen = java.security.KeyPairGenerator.getInstance("RSA");
            gen.initialize(1024);
            // An HTML body cannot be parsed as the JSON result.
            using (var platform = new PlatformStandIn("<html>busy</html>"))
            {
                AppSettings.Set("eltelix.upload.carInData.address", platform.Url + "in");
                // Only the private half is needed here, because nothing in the request is
                // verified.
                AppSettings.Set("eltelix.emq.privateKey", Convert.ToBase64String(gen.generateKeyPair().getPrivate().getEncoded()));
                AppSettings.Set("eltelix.emq.serverPort", "1883");

                ZenrerioWSResult res = ObjectFactory.GetService<EltelixService>().UploadCarInData(new EltelixUploadParkIn { Data = new UploadCarInDataModel { PlateNo = "A1" } });

                Assert.Equal(ZenrerioWSResult.STATUS_FAILED, res.Status);
            }
        }
    }
}
