using System;
using System.Net;
using System.Reflection;
using System.Text;
using ALROREN.Center.Comm.Packets;
using Newtonsoft.Json.Linq;
using Tests.Shared;
using Xunit;

namespace ALROREN.Tests
{
    /// <summary>
    /// The client program's Web API as its Model starts it (StartWebApi: its routes on the branch port of the "c" section,
    /// here localhost:8090, through the self-host replacement), asked as the centre and the partners ask it, over
    /// the park tables on the stand-in.
    /// </summary>
    [Collection("ReportPlatform")]
    public class ClientWebApiTests
    {
        readonly SqlServerStandIn db;

        public ClientWebApiTests(ParkDbFixture fixture)
        {
            db = fixture.Db;
        }

        static JToken Post(string path, JObject body)
        {
            var model = new ALROREN.Client.UI.ViewModels.Model();
            typeof(ALROREN.Client.UI.ViewModels.Model).GetMethod("StartWebApi", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(model, null);
            var server = (System.Web.Http.SelfHost.HttpSelfHostServer)typeof(ALROREN.Client.UI.ViewModels.Model)
                .GetField("_apiService", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(model);
            try
            {
                using (var client = new WebClient { Encoding = Encoding.UTF8 })
                {
                    client.Headers[HttpRequestHeader.ContentType] = "application/json";
                    return JToken.Parse(client.UploadString("http://localhost:8090/" + path, body.ToString()));
                }
            }
            finally
            {
                server.CloseAsync().Wait();
            }
        }

        static JObject Signed(string key)
        {
            var packet = new ReqJsonPacket { From = "centre", BranchNo = "B001", Nonce = "7", Timestamp = DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss"), Data = new JObject { ["areaId"] = -1 } };
            packet.Signs(key);
            return packet.ToJObject();
        }

        [Fact]
        public void GetStates_AnswersTheParksBerthsAndFreeBerths_ToASignedRequest()
        {
            db.Scalar("DELETE FROM Park_AreaParams");
            db.Scalar("INSERT INTO Park_AreaParams (AreaID, AreaNo, Total, Available) VALUES (1, 'A', 100, 40), (2, 'B', 50, 5)");

            var res = (JObject)Post("api.aspx/getstates", Signed("branch-key"));

            Assert.True((bool)res["status"], (string)res["message"]);
            Assert.Equal(150, (int)res["data"]["total"]);
            Assert.Equal(45, (int)res["data"]["remain"]);
        }

        [Fact]
        public void GetStates_RefusesARequestSignedWithAnotherKey()
        {
            var res = (JObject)Post("api.aspx/getstates", Signed("other-key"));

            Assert.False((bool)res["status"]);
            Assert.Equal(500, (int)res["code"]);
            Assert.Equal("请求包签名错误", (string)res["message"]);
        }

        [Fact]
        public void FenvelorParkDataSync_ListsEachSiteWithItsUsedAndFreeBerths()
        {
            db.Scalar("DELETE FROM Park_AreaParams");
            db.Scalar("INSERT INTO Park_AreaParams (AreaID, AreaNo, Total, Available) VALUES (1, 'A', 200, 50)");
            db.Scalar("INSERT INTO Pub_Code (ID, Name, DBConnection, FileServerUploadPath) VALUES (3, 'North park', @p0, 'upload'), (4, 'Closed park', @p0, '')", db.ConnectionString);

            // the partner gets the data alone: the list of sites with an upload path
            var sites = (JArray)Post("fenvelor/api/park/sync", new JObject());

            var site = (JObject)Assert.Single(sites);
            Assert.Equal("North park", (string)site["name"]);
            Assert.Equal(150, (int)site["used"]);
            Assert.Equal(50, (int)site["free"]);
        }
    }
}
