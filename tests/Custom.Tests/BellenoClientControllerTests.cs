using System.Net.Http;
using System.Text;
using System.Web.Http;
using System.Web.Http.SelfHost;
using Newtonsoft.Json.Linq;
using tordenia.os.Custom.Belleno;
using tordenia.WSConsole.Controllers;
using Tests.Shared;
using Xunit;

namespace Custom.Tests
{
    /// <summary>
    /// The Belleno client controllers (the park side of the tenant and face sync, over 075's TorbeVio services), reached
    /// over HTTP through the self-host on a route mapped as the console maps an httpServiceModel entry.
    /// </summary>
    public class BellenoClientControllerTests
    {
        static JObject Post(string controller, string body)
        {
            typeof(BellenoClientFaceAddController).Assembly.GetTypes(); // the console's assembly, where Web API finds the controllers
            string baseAddress = "http://127.0.0.1:" + PlatformStandIn.FreePort() + "/";
            var config = new HttpSelfHostConfiguration(baseAddress);
            config.Routes.MapHttpRoute(controller, "api/client/belleno/" + controller, new { controller = controller });
            using (var server = new HttpSelfHostServer(config))
            using (var http = new HttpClient())
            {
                server.OpenAsync().Wait();
                try
                {
                    var rsp = http.PostAsync(baseAddress + "api/client/belleno/" + controller + "?productCode=P1", new StringContent(body, Encoding.UTF8, "application/json")).Result;
                    return JObject.Parse(rsp.Content.ReadAsStringAsync().Result);
                }
                finally { server.CloseAsync().Wait(); }
            }
        }

        static SqlServerStandIn Database()
        {
            var db = new SqlServerStandIn("Park", "005_tordeniaosPark/db", "006_tordeniaosPub/db", "015_MELTERIADAL/db", "079_TordeNiaCardSystemRoleDAL/db", "050_PELVOTODAL/db", "046_tordeniaosGate/db");
            AppSettings.Set("db.type", "1");
            AppSettings.Set("db.connection.string.sqlserver", db.ConnectionString + ";Enlist=false");
            return db;
        }

        // deleting a face the park never enrolled is refused with its id
        [Fact]
        public void DeleteOfUnknownFaceIsRefused()
        {
            using (Database())
            {
                var rsp = Post("BellenoClientFaceDelete", "{\"deviceCodes\":[\"12_C01\"],\"faceIds\":[\"F404\"]}");

                Assert.Equal(500, (int)rsp["ErrCode"]);
                Assert.StartsWith("不存在该人脸信息faceId = F404", (string)rsp["ErrMsg"]);
            }
        }

        // tenant changes wait for the third-party platform settings the Belleno communicator fetches from CATone at its start
        [Fact]
        public void TenantDeleteBeforeThePlatformSettingsIsRefused()
        {
            BellenoUtil.ThirdPlatform = null;
            var rsp = Post("BellenoClientTenantDelete", "{\"deviceCodes\":[\"12_C01\"],\"tenantCodes\":[\"T1\"]}");

            Assert.Equal(500, (int)rsp["ErrCode"]);
            Assert.Equal("车安通未设置第三方平台数据对接配置", (string)rsp["ErrMsg"]);
        }
    }
}
