using System;
using Newtonsoft.Json.Linq;
using tordenia.os.Custom.Belleno;
using tordenia.os.CATone;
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
            => JObject.Parse(ConsoleRoute.Post(controller, "api/client/belleno/" + controller, body, query: "?productCode=P1"));

        static SqlServerStandIn Database()
        {
            var db = new SqlServerStandIn("Park", "005_tordeniaosPark/db", "006_tordeniaosPub/db", "015_MELTERIADAL/db", "079_TordeNiaCardSystemRoleDAL/db", "050_PELVOTODAL/db", "046_tordeniaosGate/db", "060_TordeNiaCardSystemFunction/db", "075_tordeniaosCustom/db");
            AppSettings.Set("db.type", "1");
            AppSettings.Set("db.connection.string.sqlserver", db.ConnectionString + ";Enlist=false");
            return db;
        }

        // the platform asks for a device's credentials: its people and faces go out, in one push, as the reply to its command
        [Fact]
        public void DeviceCredentialsArePushedWithTheDevicesTenantsAndFaces()
        {
            using (var db = Database())
            {
                db.Scalar("INSERT INTO Torbevio_PersonInfo(DeviceID, Identification, Name, UserNo) VALUES('C01', '330100199001010011', 'Zhang San', '1001')");
                db.Scalar("INSERT INTO Torbevio_FaceInfo(PersonID, DeviceID, UUID, PictureBase4) VALUES(1, 'C01', 'F1', 'aW1n')");

                var rsp = Post("BellenoClientDeviceCredentials", "{\"Data\":\"{\\\"commandId\\\":\\\"CMD1\\\",\\\"deviceCode\\\":\\\"C01\\\"}\"}");

                Assert.Equal(0, (int)rsp["code"]);
                ReceiveData pushed = null;
                for (int i = 0; i < 50 && pushed == null; i++) { System.Threading.Thread.Sleep(100); pushed = PushDataUtil.GetBellenoReceiveData("CMD1"); }
                Assert.NotNull(pushed);
                Assert.Contains("Zhang San", pushed.PushDataList[0].Data);
                Assert.Contains("F1", pushed.PushDataList[0].Data);
            }
        }

        // a face for an id number no park user holds is refused before anything is stored or sent
        [Fact]
        public void FaceOfAnUnknownIdNumberIsRefused()
        {
            using (var db = Database())
            {
                var rsp = Post("BellenoClientFaceAdd", "{\"deviceCodes\":[\"12_C01\"],\"faces\":[{\"faceId\":\"F1\",\"credentialsNo\":\"330100199001019999\",\"faceData\":\"aW1n\"}]}");

                Assert.Equal(500, (int)rsp["ErrCode"]);
                Assert.Equal("不存在该身份证330100199001019999的用户", (string)rsp["ErrMsg"]);
                Assert.Equal(0L, Convert.ToInt64(db.Scalar("SELECT COUNT(*) FROM Torbevio_FaceInfo")));
            }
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
