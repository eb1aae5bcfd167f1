using System.Net.Http;
using System.Reflection;
using System.Text;
using System.Threading;
using Newtonsoft.Json.Linq;
using tordenia.os.Communicator.Communicate;
using tordenia.WSConsole.Controllers;
using Tests.Shared;
using Xunit;

namespace Custom.Tests
{
    /// <summary>
    /// The SHHQV2 fee query and paid notice the console hosts (api/custom/shhqv2/charge/calc, charge/pay), called as the self-host calls them.
    /// </summary>
    public class Shhqv2Tests
    {
        // fee query: a request whose sign is not the MD5 of "password|body" (system.appSecret) is refused before any fee is looked up
        [Fact]
        public void FeeQueryWithWrongSignIsRefused()
        {
            AppSettings.Set("db.type", "1");
            AppSettings.Set("system.parkID", "P1");
            string json = "{\"parkingId\":\"P1\",\"plateId\":\"A12345\",\"vehicleType\":\"1\"}";
            var controller = new SHHQV2ChargeCalcController();
            controller.Request = new HttpRequestMessage(HttpMethod.Post, "http://127.0.0.1/api/custom/shhqv2/charge/calc")
            {
                Content = new StringContent(json, Encoding.UTF8, "application/json")
            };
            controller.Request.Headers.Add("sign", "0123456789ABCDEF0123456789ABCDEF");

            var rsp = (JObject)controller.Post(JObject.Parse(json));

            Assert.Equal(500, (int)rsp["ErrCode"]);
            Assert.Equal("请求包签名错误", (string)rsp["ErrMsg"]);
        }

        // paid notice: one whose sign is not the MD5 of "password|body" is refused before any charge is committed
        [Fact]
        public void PaidNoticeWithWrongSignIsRefused()
        {
            AppSettings.Set("system.parkID", "P1");
            string json = "{\"parkingId\":\"P1\",\"orderId\":\"O1\",\"plateId\":\"A12345\",\"payMoney\":\"100\",\"payStatus\":\"1\",\"payType\":\"1\",\"payTime\":\"1700000000000\"}";
            var controller = new SHHQV2ChargePayController();
            controller.Request = new HttpRequestMessage(HttpMethod.Post, "http://127.0.0.1/api/custom/shhqv2/charge/pay")
            {
                Content = new StringContent(json, Encoding.UTF8, "application/json")
            };
            controller.Request.Headers.Add("sign", "0123456789ABCDEF0123456789ABCDEF");

            var rsp = (JObject)controller.Post(JObject.Parse(json));

            Assert.Equal(500, (int)rsp["ErrCode"]);
            Assert.Equal("请求包签名错误", (string)rsp["ErrMsg"]);
        }

        // the platform's parameters (QueryParams): its booking download interval (seconds) is taken, whatever parameter
        // follows it in the list
        [Fact]
        public void PlatformsBookingIntervalIsTakenWhenAnotherParameterFollows()
        {
            using (var platform = new PlatformStandIn("{\"code\":\"0\",\"data\":[{\"name\":\"reserve.download.interval\",\"value\":\"30\",\"desc\":\"booking\"},{\"name\":\"other\",\"value\":\"1\",\"desc\":\"other\"}]}"))
            {
                AppSettings.Set("system.parkID", "P1");
                AppSettings.Set("config.server.address", platform.Url);
                var c = DorvirelCommunicatorTests.Create("SHHQV2");
                var status = typeof(ClientCommunicator).GetProperty("Status");
                status.SetValue(c, CommunicatorStatus.Open);
                var loop = new Thread(() => c.GetType().GetMethod("QueryParams", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(c, null)) { IsBackground = true };
                loop.Start();
                for (int i = 0; i < 100 && platform.Requests.Count == 0; i++) Thread.Sleep(100);
                // the list is applied before the loop looks at the status again
                status.SetValue(c, CommunicatorStatus.Closed);
                Assert.True(loop.Join(15000));

                Assert.Equal(30000, c.GetType().GetProperty("DownloadParkingInterval", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(c));
            }
        }
    }
}
