using System.Net.Http;
using System.Text;
using Newtonsoft.Json.Linq;
using tordenia.WSConsole.Controllers;
using Tests.Shared;
using Xunit;

namespace Custom.Tests
{
    /// <summary>
    /// The SHHQV2 fee query the console hosts (api/custom/shhqv2/charge/calc), called as the self-host calls it.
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
    }
}
