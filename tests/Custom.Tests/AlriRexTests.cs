using System;
using System.Linq;
using System.Security.Cryptography;
using System.Text;
using Newtonsoft.Json.Linq;
using tordenia.os.Custom.AlriRex;
using tordenia.os.Util;
using Tests.Shared;
using Xunit;

namespace Custom.Tests
{
    /// <summary>
    /// The AlriRex entry/exit sync ClientCommunicatorAlriRex makes, through the service ObjectFactory finds for the contract.
    /// </summary>
    public class AlriRexTests
    {
        // car entry/exit: the record goes to syn/parkCars signed with the MD5 of the sign URL and key, and the platform's code comes back
        [Fact]
        public void ParkCarIsSyncedSigned()
        {
            using (var platform = new PlatformStandIn("{\"code\":0,\"msg\":\"ok\"}"))
            {
                AppSettings.Set("alrirex.url", platform.Url.TrimEnd('/'));
                AppSettings.Set("alrirex.signUrl", "/syn");
                AppSettings.Set("alrirex.key", "K1");
                AppSettings.Set("alrirex.areaCode", "AC");

                AlriRexResponse res = ObjectFactory.GetService<AlriRexService>().ParkCars(new ParkCarsRequest { CarNo = "A12345", Type = "1" });

                Assert.Equal(0, res.Code);
                var sent = platform.Requests.Single();
                Assert.Equal("/syn/parkCars", sent.PathAndQuery);
                var body = JObject.Parse(sent.Body);
                Assert.Equal("A12345", (string)body["carNo"]);
                Assert.Equal("AC", (string)body["areaCode"]);
                using (var md5 = MD5.Create())
                    Assert.Equal(BitConverter.ToString(md5.ComputeHash(Encoding.UTF8.GetBytes("POST&/syn&page=1&page_size=100&K1"))).Replace("-", "").ToLower(), (string)body["sign"]);
            }
        }
    }
}
