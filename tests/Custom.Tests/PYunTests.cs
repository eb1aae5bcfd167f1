using System.IO;
using System.Linq;
using Newtonsoft.Json.Linq;
using tordenia.os.Custom.PYun;
using tordenia.os.Util;
using Tests.Shared;
using Xunit;

namespace Custom.Tests
{
    /// <summary>
    /// The PYun car-entry upload the console's PYun communicator makes, through the service ObjectFactory finds.
    /// </summary>
    public class PYunTests
    {
        // car entry: a multipart post, the entry image sent as a file, signed MD5 over the fields (file fields blank) and the secret
        [Fact]
        public void CarEntryIsPostedWithImageFileAndSign()
        {
            string image = Path.GetTempFileName();
            File.WriteAllText(image, "IMGDATA");
            try
            {
                using (var platform = new PlatformStandIn("{\"code\":\"200\",\"message\":\"ok\"}"))
                {
                    AppSettings.Set("pyun.uploadParkInAddress", platform.Url + "enter");
                    var request = new PYunParkEnterRequest { AppID = "APP", ParkUuid = "P1", ParkingSerial = "77", Plate = "A12345", EnterImageFile = image };
                    var unsigned = JObject.FromObject(request);
                    unsigned["enter_image_file"] = "";
                    string expectedSign = SecurityUtil.Md5HashUpper(ObjectFactory.ConvertToUrlParams(unsigned) + "&app_secret=SEC");

                    ResResult res = ObjectFactory.GetService<PYunService>().UploadParkIn("SEC", request);

                    Assert.True(res.Success);
                    var sent = platform.Requests.Single();
                    Assert.Equal("/enter", sent.PathAndQuery);
                    Assert.Contains("name=\"enter_image_file\"; filename=", sent.Body);
                    Assert.Contains("IMGDATA", sent.Body);
                    Assert.Contains("name=\"plate\"\r\n\r\nA12345", sent.Body);
                    Assert.Contains("name=\"sign\"\r\n\r\n" + expectedSign, sent.Body);
                }
            }
            finally { File.Delete(image); }
        }

        // a code outside 200/1000/1001 is a failure with the platform's code and message
        [Fact]
        public void OtherCodeIsAFailure()
        {
            using (var platform = new PlatformStandIn("{\"code\":\"4001\",\"message\":\"bad sign\"}"))
            {
                AppSettings.Set("pyun.uploadParkInAddress", platform.Url + "enter");

                ResResult res = ObjectFactory.GetService<PYunService>().UploadParkIn("SEC", new PYunParkEnterRequest { AppID = "APP", Plate = "A1" });

                Assert.False(res.Success);
                Assert.Equal(4001, res.ErrCode);
                Assert.Contains("bad sign", res.ErrMsg);
            }
        }
    }
}
