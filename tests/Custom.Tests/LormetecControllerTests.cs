using System.Linq;
using Newtonsoft.Json.Linq;
using tordenia.os.Util.CaCenter;
using Tests.Shared;
using Xunit;

namespace Custom.Tests
{
    /// <summary>
    /// The Lormetec city platform's no-password-payment controllers the console hosts (LormetecSigning, LormetecGetSignStatus, LormetecPayParkingFee):
    /// each hands on to the card centre the console points CaCenterUtil at when it starts (garrelix.CATone.Address, center.pk).
    /// </summary>
    public class LormetecControllerTests : System.IDisposable
    {
        public void Dispose() { CaCenterUtil.ServerAddress = null; CaCenterUtil.PrivateKey = null; }

        const string Request = "{\"appId\":\"A1\",\"key\":\"K\",\"parkId\":\"1\",\"serviceCode\":\"S\",\"ts\":\"1700000000\",\"reqId\":\"R1\",\"plateNo\":\"A12345\"";

        static PlatformStandIn Centre(string reply)
        {
            var centre = new PlatformStandIn(reply);
            CaCenterUtil.ServerAddress = centre.Url;
            CaCenterUtil.PrivateKey = "S3CRET";
            return centre;
        }

        // a signing notice sets the plate's no-password payment on at the centre
        [Fact]
        public void SigningTurnsThePlatesPaymentOn()
        {
            using (var centre = Centre("{\"status\":true,\"code\":0,\"message\":\"ok\"}"))
            {
                var rsp = ConsoleRoute.PostJson("LormetecSigning", "api/lormetec/signing", Request + ",\"signed\":1,\"payMethod\":2,\"inTime\":\"\"}");

                Assert.Equal("0", (string)rsp["resCode"]);
                var sent = centre.Requests.Single();
                Assert.Equal("/api.aspx/park.nopswpaycar.update", sent.PathAndQuery);
                var data = JObject.Parse(sent.Body)["data"];
                Assert.Equal("A12345", (string)data["plateNo"]);
                Assert.Equal("0", (string)data["payStatus"]);
            }
        }

        // the sign status is the centre's pay status read back: 0 is signed
        [Fact]
        public void SignStatusIsReadFromTheCentre()
        {
            using (var centre = Centre("{\"status\":true,\"code\":0,\"message\":\"ok\",\"data\":{\"payMethod\":2,\"payStatus\":\"0\"}}"))
            {
                var rsp = ConsoleRoute.PostJson("LormetecGetSignStatus", "api/lormetec/getSignStatus", Request + ",\"inTime\":\"\"}");

                Assert.Equal("0", (string)rsp["resCode"]);
                var data = JObject.Parse((string)rsp["data"]);
                Assert.Equal(1, (int)data["signed"]);
                Assert.Equal(2, (int)data["payMethod"]);
            }
        }

        static string Pay(string orderNo) => Request + ",\"orderNo\":\"" + orderNo + "\",\"payableAmount\":500,\"amount\":0,\"payType\":1,\"payMethod\":1," +
            "\"freeMoney\":0,\"freeTime\":0,\"payTime\":\"2026-12-13 10:30:00\",\"outOrderNo\":\"CLOUD1\",\"freeDetail\":{}}";

        static SqlServerStandIn Database()
        {
            var db = new SqlServerStandIn("Park", "--schemas-under \"" + SqlServerStandIn.Root + "\"");
            AppSettings.Set("db.type", "1");
            AppSettings.Set("db.connection.string.sqlserver", db.ConnectionString + ";Enlist=false");
            return db;
        }

        // a fee the centre takes is marked on the order (the platform's order number) and on its entry's charge (the pay
        // type's name), as 005 OrderBusiness.UpdateCloudOrderInfo writes them, each DAO in its own open transaction
        [Fact]
        public void PaidFeeIsMarkedOnTheOrderAndItsCharge()
        {
            using (var db = Database())
            using (var centre = Centre("{\"status\":true,\"code\":0,\"message\":\"ok\"}"))
            {
                db.Scalar("INSERT INTO Pay_Order(OrderNo, CardInId, LicensePlate, InDate, OutDate) VALUES('O1', 7, 'A12345', '2026-12-13 08:00:00', '2026-12-13 10:00:00')");
                db.Scalar("INSERT INTO Park_InChargeCenter(CardInID, PayType, BillSN) VALUES(7, 10, 'O1')");

                var rsp = ConsoleRoute.PostJson("LormetecPayParkingFee", "api/lormetec/payParkingFee", Pay("O1"));

                Assert.Equal("0", (string)rsp["resCode"]);
                Assert.Equal(120, (int)JObject.Parse((string)rsp["data"])["parkingTime"]);
                Assert.Equal("/api.aspx/commit", centre.Requests.Single().PathAndQuery);
                Assert.Equal("CLOUD1", db.Scalar("SELECT Trade_No FROM Pay_Order WHERE OrderNo='O1'"));
                Assert.Equal("现金", db.Scalar("SELECT TempPayName FROM Park_InChargeCenter WHERE BillSN='O1'"));
            }
        }

        // a payment for an order the park doesn't hold is refused without reaching the centre
        [Fact]
        public void PaymentForUnknownOrderIsRefused()
        {
            using (Database())
            using (var centre = Centre("{\"status\":true,\"code\":0,\"message\":\"ok\"}"))
            {
                var rsp = ConsoleRoute.PostJson("LormetecPayParkingFee", "api/lormetec/payParkingFee", Pay("O404"));

                Assert.Equal("1", (string)rsp["resCode"]);
                Assert.Equal("停车费支付!没有对应订单信息!", (string)rsp["resMsg"]);
                Assert.Empty(centre.Requests);
            }
        }

        // a signing notice missing its fields is refused (code 1) without reaching the centre
        [Fact]
        public void SigningWithoutItsFieldsIsRefused()
        {
            using (var centre = Centre("{\"status\":true,\"code\":0,\"message\":\"ok\"}"))
            {
                var rsp = ConsoleRoute.PostJson("LormetecSigning", "api/lormetec/signing", "{\"plateNo\":\"A12345\"}");

                Assert.Equal("1", (string)rsp["resCode"]);
                Assert.Empty(centre.Requests);
            }
        }
    }
}
