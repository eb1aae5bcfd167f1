using System;
using System.Linq;
using System.Web;
using Newtonsoft.Json.Linq;
using tordenia.os.Custom.Kpt;
using tordenia.os.Util;
using Tests.Shared;
using Xunit;

namespace Custom.Tests
{
    /// <summary>
    /// The city-platform charge upload the console's SHHQV2 communicator makes, through the service ObjectFactory finds.
    /// </summary>
    public class KptTests
    {
        // charge upload: the paid charge goes to the platform signed with the app key; "success" is success
        [Fact]
        public void ChargeIsUploadedSignedAndAccepted()
        {
            using (var platform = new PlatformStandIn("{\"status\":\"success\",\"message\":\"ok\"}"))
            {
                AppSettings.Set("kpt.upload.parkchargeinfo.address", platform.Url + "charge");
                var info = new KptParkChargeInfo { OrderNo = "B001", TotalAmount = "12.00", OrderDate = "2026-01-02 03:04:05", CarNo = "A12345" };
                ResResult res = ObjectFactory.GetService<KptService>().UploadParkChargeInfo("app", "key", "C1", info);

                Assert.Equal(0, res.ErrCode);
                var req = platform.Requests.Single();
                var query = HttpUtility.ParseQueryString(new Uri("http://x" + req.PathAndQuery).Query);
                Assert.Equal("app", query["appId"]);
                Assert.Equal(SecurityUtil.MD5Encrypt32("appId=app&clientNo=C1&timestamp=" + query["timestamp"] + "&appKey=key"), query["sign"]);
                var body = JObject.Parse(req.Body);
                Assert.Equal("B001", (string)body["orderNo"]);
                Assert.Equal("12.00", (string)body["totalAmount"]);
            }
        }

        // a "fail" status is a failure with the platform's message (the console reads "数据已经存在" from it)
        [Fact]
        public void FailStatusIsAFailureWithTheMessage()
        {
            using (var platform = new PlatformStandIn("{\"status\":\"fail\",\"message\":\"数据已经存在\"}"))
            {
                AppSettings.Set("kpt.upload.parkchargeinfo.address", platform.Url + "charge");
                ResResult res = ObjectFactory.GetService<KptService>().UploadParkChargeInfo("app", "key", "C1", new KptParkChargeInfo { OrderNo = "B001" });

                Assert.Equal(1, res.ErrCode);
                Assert.Equal("数据已经存在", res.ErrMsg);
            }
        }
    }
}
