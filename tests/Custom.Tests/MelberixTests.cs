using System;
using System.Linq;
using Newtonsoft.Json.Linq;
using tordenia.os.Custom.MELBERIX;
using tordenia.os.Util;
using Tests.Shared;
using Xunit;

namespace Custom.Tests
{
    /// <summary>
    /// The MELBERIX entry/exit upload ClientCommunicatorMELBERIX makes, through the service ObjectFactory finds for the contract.
    /// </summary>
    public class MelberixTests
    {
        // car exit: the record goes as JSON and the platform's Result_Code 200 is success
        [Fact]
        public void CarOutIsPostedAndAccepted()
        {
            using (var platform = new PlatformStandIn("{\"Result_Code\":\"200\"}"))
            {
                AppSettings.Set("melberix.upload.parkInOut.address", platform.Url + "inout");
                ResResult res = ObjectFactory.GetService<MELBERIXService>().UploadParkInOut("U1", "A12345", new DateTime(2026, 1, 2, 3, 4, 5), "/no/such.jpg", "D7", 1);

                Assert.Equal(0, res.ErrCode);
                var body = JObject.Parse(platform.Requests.Single().Body);
                Assert.Equal("A12345", (string)body["Car_Id"]);
                Assert.Equal("2026-01-02 03:04:05", (string)body["Creat_Time"]);
                Assert.Equal(1, (int)body["Out_Type"]);
            }
        }

        // a reply of 202 is the platform's "format wrong" refusal
        [Fact]
        public void FormatRefusalIsAFailure()
        {
            using (var platform = new PlatformStandIn("{\"Result_Code\":\"202\"}"))
            {
                AppSettings.Set("melberix.upload.parkInOut.address", platform.Url + "inout");
                ResResult res = ObjectFactory.GetService<MELBERIXService>().UploadParkInOut("U1", "A1", DateTime.Now, "", "D7", 0);
                Assert.Equal(1, res.ErrCode);
                Assert.Equal("格式有误", res.ErrMsg);
            }
        }
    }
}
