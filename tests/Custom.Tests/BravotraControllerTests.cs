using System;
using System.Linq;
using Tests.Shared;
using Xunit;

namespace Custom.Tests
{
    /// <summary>
    /// The Bravotra platform's pushes the console hosts (BravotraBlackList, BravotraCostInfo, BravotraCarIn; the audit and pay controllers
    /// keep their pushes on the same shape): the push is kept, and a blacklist entry becomes a plate on the park's in/out black list.
    /// </summary>
    public class BravotraControllerTests
    {
        static SqlServerStandIn Database()
        {
            var db = new SqlServerStandIn("Park", "050_PELVOTODAL/db", "075_tordeniaosCustom/db");
            AppSettings.Set("db.type", "1");
            AppSettings.Set("db.connection.string.sqlserver", db.ConnectionString + ";Enlist=false");
            return db;
        }

        static string BlackList(int state, string start, string end) =>
            "{\"blackListUuid\":\"77\",\"factoryCode\":\"F1\",\"plateNo\":\"A12345\",\"blackListName\":\"Wang Wu\",\"blackListPhone\":\"13800000000\"," +
            "\"blackListRemark\":\"arrears\",\"blackListState\":" + state + ",\"blackListStartDate\":\"" + start + "\",\"blackListEndDate\":\"" + end + "\"}";

        // a blacklist push (state 1) is kept and puts the plate on the park's black list; state 2 takes it off again
        [Fact]
        public void BlackListPushPutsThePlateOnAndOff()
        {
            using (var db = Database())
            {
                var on = ConsoleRoute.PostJson("BravotraBlackList", "api/bravotra/blacklist", BlackList(1, "2026-12-01 00:00:00", "2026-12-31 00:00:00"));

                Assert.Equal(0, (int)on["code"]);
                Assert.Equal("77", db.Scalar("SELECT BlackListUuid FROM Park_BravotraBlackList WHERE PlateNo='A12345'"));
                Assert.Equal("Wang Wu", db.Scalar("SELECT BlackListName FROM Park_InOutBlackList WHERE PlateNo='A12345' AND COperID=77"));

                var off = ConsoleRoute.PostJson("BravotraBlackList", "api/bravotra/blacklist", BlackList(2, "2026-12-01 00:00:00", "2026-12-31 00:00:00"));

                Assert.Equal(0, (int)off["code"]);
                Assert.True(Convert.ToBoolean(db.Scalar("SELECT IsDelete FROM Park_InOutBlackList WHERE COperID=77")));
            }
        }

        // a period that ends before it starts is refused before anything is kept
        [Fact]
        public void BlackListPeriodEndingBeforeItStartsIsRefused()
        {
            using (var db = Database())
            {
                var rsp = ConsoleRoute.PostJson("BravotraBlackList", "api/bravotra/blacklist", BlackList(1, "2026-12-31 00:00:00", "2026-12-01 00:00:00"));

                Assert.Equal(-1, (int)rsp["code"]);
                Assert.Equal("黑名单开始时间大于黑名单结束时间", (string)rsp["msg"]);
                Assert.Equal(0L, Convert.ToInt64(db.Scalar("SELECT COUNT(*) FROM Park_BravotraBlackList")));
            }
        }

        // a fee query is kept, then priced by the card centre; one the centre can't price is answered as failed (code 4)
        [Fact]
        public void FeeQueryTheCentreRefusesFails()
        {
            using (var db = Database())
            using (var centre = new PlatformStandIn("{\"status\":false,\"code\":500,\"message\":\"no car in\"}"))
            {
                tordenia.os.Util.CaCenter.CaCenterUtil.ServerAddress = centre.Url;
                tordenia.os.Util.CaCenter.CaCenterUtil.PrivateKey = "S3CRET";
                try
                {
                    var rsp = ConsoleRoute.PostJson("BravotraCostInfo", "api/bravotra/costinfo", "{\"factoryCode\":\"F1\",\"plateNo\":\"A12345\",\"laneCode\":\"1\"}");

                    Assert.Equal(4, (int)rsp["code"]);
                    Assert.Equal("查费失败", (string)rsp["msg"]);
                    Assert.Equal("A12345", db.Scalar("SELECT PlateNo FROM Park_BravotraCostInfo"));
                    Assert.Equal("A12345", (string)Newtonsoft.Json.Linq.JObject.Parse(centre.Requests.Single().Body)["data"]["credential"]);
                }
                finally
                {
                    tordenia.os.Util.CaCenter.CaCenterUtil.ServerAddress = null;
                    tordenia.os.Util.CaCenter.CaCenterUtil.PrivateKey = null;
                }
            }
        }

        // a car-entry push without the user's code is refused (code 2) before anything is kept
        [Fact]
        public void CarInWithoutUserCodeIsRefused()
        {
            var rsp = ConsoleRoute.PostJson("BravotraCarIn", "api/bravotra/carin", "{\"factoryCode\":\"F1\",\"laneCode\":\"1\"}");

            Assert.Equal(2, (int)rsp["code"]);
            Assert.Equal("参数缺失或错误", (string)rsp["msg"]);
        }
    }
}
