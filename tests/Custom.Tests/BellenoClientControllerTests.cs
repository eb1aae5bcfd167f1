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
            var db = new SqlServerStandIn("Park", "--schemas-under \"" + SqlServerStandIn.Root + "\"");
            AppSettings.Set("db.type", "1");
            AppSettings.Set("db.connection.string.sqlserver", db.ConnectionString + ";Enlist=false");
            return db;
        }

        const string Key = "0123456789abcdef";

        // the platform's names and numbers come AES-encrypted (ECB) with the key of its settings
        static string Encrypt(string text)
        {
            using (var aes = new System.Security.Cryptography.RijndaelManaged { Key = System.Text.Encoding.UTF8.GetBytes(Key), Mode = System.Security.Cryptography.CipherMode.ECB })
            {
                byte[] plain = System.Text.Encoding.UTF8.GetBytes(text);
                return Convert.ToBase64String(aes.CreateEncryptor().TransformFinalBlock(plain, 0, plain.Length));
            }
        }

        // a tenant sent to a device is kept as the device's person and as a park user (075 TorbeVio's person, card and
        // user DAOs, each in its own open transaction)
        [Fact]
        public void TenantAddedIsKeptAsTheDevicesPersonAndAParkUser()
        {
            BellenoUtil.ThirdPlatform = new tordenia.os.Pub.ThirdPlatform.ThirdPlatformModel { OtherKey = Key };
            try
            {
                using (var db = Database())
                {
                    var rsp = Post("BellenoClientTenantAdd", "{\"deviceCodes\":[\"12_C01\"],\"tenants\":[{\"tenantCode\":\"T1\",\"tenantName\":\"" + Encrypt("Zhang San")
                        + "\",\"credentialsNo\":\"" + Encrypt("330100199001010011") + "\",\"tel\":\"" + Encrypt("13800000001") + "\",\"sex\":0,\"state\":1}]}");

                    Assert.Equal(0, (int)rsp["ErrCode"]);
                    Assert.Equal("Zhang San", db.Scalar("SELECT Name FROM Torbevio_PersonInfo WHERE DeviceID='C01' AND Identification='330100199001010011'"));
                    Assert.Equal("T1", db.Scalar("SELECT UserNo FROM Pub_HR_User WHERE IdentityNo='330100199001010011'"));
                }
            }
            finally { BellenoUtil.ThirdPlatform = null; }
        }

        // a face for a device's person goes to the face terminal (a Haiqing one, played here) and is kept as the device's
        // face and the user's enrolled face (075 TorbeVio's face DAO and 006's, each in its own open transaction)
        [Fact]
        public void FaceAddedIsSentToTheTerminalAndKept()
        {
            using (var db = Database())
            using (var terminal = new PlatformStandIn("{\"code\":0}"))
            {
                db.Scalar("INSERT INTO Pub_HR_User(UserNo, FstName, IdentityNo) VALUES('T1', 'Zhang San', '330100199001010011')");
                db.Scalar("INSERT INTO Torbevio_PersonInfo(DeviceID, Identification, Name, UserNo) VALUES('C01', '330100199001010011', 'Zhang San', 'T1')");
                db.Scalar("INSERT INTO Pub_VideoCtrl(ControllerNo, FullName, Vendor, Address, PortNo, ModuleType, DeviceID, Password) VALUES('C01', 'Door', 'HQ', '127.0.0.1', " + terminal.Port + ", '171', '7', 'pw')");

                var rsp = Post("BellenoClientFaceAdd", "{\"deviceCodes\":[\"12_C01\"],\"faces\":[{\"faceId\":\"F1\",\"credentialsNo\":\"330100199001010011\",\"faceData\":\"aW1n\"}]}");

                Assert.Equal(0, (int)rsp["ErrCode"]);
                Assert.StartsWith("/action/AddPerson", terminal.Requests[0].PathAndQuery);
                Assert.Equal("F1", db.Scalar("SELECT UUID FROM Torbevio_FaceInfo"));
                Assert.Equal("F1", db.Scalar("SELECT UUID FROM Pub_FaceEnroll WHERE UserNo='T1'"));
            }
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

        // a configuration query for a device the park does not have is answered with an error, not a success
        [Fact]
        public void DeviceConfigOfAnUnknownDeviceIsRefused()
        {
            using (Database())
            {
                var rsp = Post("BellenoClientDeviceConfig", "{\"deviceCode\":\"12_C404\",\"currentTime\":\"2024-01-01 08:00:00\"}");

                Assert.Equal(500, (int)rsp["code"]);
                Assert.Equal("不存在该设备:C404", (string)rsp["msg"]);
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
