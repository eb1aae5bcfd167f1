using System.Linq;
using System.Web;
using tordenia.os.Custom.Nbcg;
using tordenia.os.Util;
using Tests.Shared;
using Xunit;

namespace Custom.Tests
{
    /// <summary>
    /// The Nbcg parking-platform uploads, through the service ObjectFactory finds for the contract.
    /// </summary>
    public class NbcgTests
    {
        // car entry: the entry is posted as the platform's form fields and its result "0" read as success
        [Fact]
        public void ParkInIsPostedAsFormAndAccepted()
        {
            using (var platform = new PlatformStandIn("{\"result\":\"0\",\"message\":\"上传成功\"}"))
            {
                AppSettings.Set("nbcg.upload.parkInOut.address", platform.Url + "uploadBusiness/");
                ResResult res = ObjectFactory.GetService<NbcgService>().UploadParkInOut("port", "pwd", "P9", 77, "1", "A12345", "02", "20260102030405", "", "12");

                Assert.Equal(0, res.ErrCode);
                Assert.Equal("上传成功", res.ErrMsg);
                var req = platform.Requests.Single();
                Assert.Equal("/uploadBusiness/", req.PathAndQuery);
                var form = HttpUtility.ParseQueryString(req.Body);
                Assert.Equal("A12345", form["vehnum"]);
                Assert.Equal("77", form["businessid"]);
                Assert.Equal("P9", form["parkpotid"]);
                Assert.Equal("12", form["freeparklotcount"]);
            }
        }

        // a result other than "0" is a failure carrying the platform's message (the console skips repeats by it)
        [Fact]
        public void HeartbeatRefusalCarriesThePlatformsMessage()
        {
            using (var platform = new PlatformStandIn("{\"result\":\"1\",\"message\":\"上传失败\"}"))
            {
                AppSettings.Set("nbcg.upload.heartThrob.address", platform.Url + "heart");
                ResResult res = ObjectFactory.GetService<NbcgService>().UploadHeathInfo("port", "pwd", "P9");

                Assert.Equal(1, res.ErrCode);
                Assert.Equal("上传失败", res.ErrMsg);
            }
        }
    }
}
