using System;
using System.Linq;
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
            return Post(path, body.ToString(), "application/json");
        }

        static JToken Post(string path, string body, string contentType)
        {
            var model = new ALROREN.Client.UI.ViewModels.Model();
            typeof(ALROREN.Client.UI.ViewModels.Model).GetMethod("StartWebApi", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(model, null);
            var server = (System.Web.Http.SelfHost.HttpSelfHostServer)typeof(ALROREN.Client.UI.ViewModels.Model)
                .GetField("_apiService", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(model);
            try
            {
                using (var client = new WebClient { Encoding = Encoding.UTF8 })
                {
                    client.Headers[HttpRequestHeader.ContentType] = contentType;
                    return JToken.Parse(client.UploadString("http://localhost:8090/" + path, body));
                }
            }
            finally
            {
                server.CloseAsync().Wait();
            }
        }

        static JObject Signed(string key, JObject data = null)
        {
            var packet = new ReqJsonPacket { From = "centre", BranchNo = "B001", Nonce = "7", Timestamp = DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss"), Data = data ?? new JObject { ["areaId"] = -1 } };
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

        [Fact]
        public void FenvelorParkBookingAdd_PostsTheBookingToTheSitesDataCentre_SignedWithItsKey()
        {
            db.Scalar("INSERT INTO Pub_Code (ID, Name, DataCenterServiceAddress, DataCenterServiceKey) VALUES (5, 'Station park', 'http://127.0.0.1:18645', 'site-key')");
            var centre = new HttpListener();
            centre.Prefixes.Add("http://127.0.0.1:18645/");
            centre.Start();
            try
            {
                var asked = centre.GetContextAsync().ContinueWith(t =>
                {
                    string body;
                    using (var r = new System.IO.StreamReader(t.Result.Request.InputStream)) body = r.ReadToEnd();
                    byte[] reply = Encoding.UTF8.GetBytes(new JObject { ["status"] = true, ["code"] = 0, ["message"] = "ok", ["data"] = new JObject() }.ToString());
                    t.Result.Response.ContentType = "application/json";
                    t.Result.Response.OutputStream.Write(reply, 0, reply.Length);
                    t.Result.Response.Close();
                    return Tuple.Create(t.Result.Request.Url.AbsolutePath, JObject.Parse(body));
                });

                var res = (JObject)Post("fenvelor/api/park/rules/new", new JObject { ["parkId"] = 5, ["vehicleNumber"] = "J50505", ["startTime"] = "2026-12-14 08:00:00" });

                Assert.Equal("true", (string)res["success"]);
                Assert.Equal("/api.aspx/park.booking.create", asked.Result.Item1);
                var packet = ReqJsonPacket.Create(asked.Result.Item2);
                Assert.Equal("5", packet.BranchNo);
                Assert.True(packet.Verify("site-key"));
                Assert.Equal("J50505", (string)packet.Data["licensePlate"]);
                Assert.Equal("2026-12-14 08:00:00", (string)packet.Data["startTime"]);
            }
            finally { centre.Stop(); }
        }

        [Fact]
        public void FenvelorInOutData_ListsEachSitesEntriesAndExitsWithTheirPictures_AndWhetherTheCarIsLongStay()
        {
            // the site keeps its own database: cards of the access schema, the park's records and the type list
            using (var site = new SqlServerStandIn("Site", "004_ALRORENAMDAL/db/ALROREN_AM.sql", "005_tordeniaosPark/db/Park.sql", "045_PELVOTOWebUI/db/WebUI.sql"))
            {
                DateTime inAt = new DateTime(2030, 1, 1, 8, 0, 0), outAt = new DateTime(2030, 1, 1, 9, 30, 0);
                site.Scalar(@"INSERT INTO Park_InDataDetail (CardInID, InDateTime, InLicensePlate, Photo_In) VALUES (901, @p0, 'K90101', 'D:\up\in\901.jpg')", inAt);
                site.Scalar(@"INSERT INTO Park_InOutDataDetail2 (AutoID, CardInOutID, InDateTime, OutDateTime, OutLicensePlate, Photo_Out) VALUES (902, 92, @p0, @p1, 'K90202', 'D:\up\out\902.jpg'), (903, 93, @p0, @p1, 'K90303', NULL)", inAt.AddYears(-1), outAt);
                site.Scalar("INSERT INTO Pub_CardInfo (CardNo, CardID, CardMaterial, CardStatus) VALUES ('M902', 'M902', 1, 3)");
                site.Scalar("INSERT INTO Park_CardInfo (CardNo, ParkCardTypeID) VALUES ('M902', 26)");
                site.Scalar("INSERT INTO Park_CarInfo (CardNo, LicensePlateNo) VALUES ('M902', 'K90202')");
                db.Scalar(@"INSERT INTO Pub_Code (ID, Name, DBConnection, FileServerUploadPath, FileServerIISAddress) VALUES (9, 'Airport park', @p0, 'D:\up', 'http://files.local')", site.ConnectionString);

                var records = ((JArray)Post("fenvelor/api/park/vehicle", new JObject { ["lastUpdateTime"] = "2029-12-31 00:00:00" }))
                    .Where(t => (int)t["parkId"] == 9).ToArray();

                // the exit without a picture is left out
                Assert.Equal(2, records.Length);
                Assert.Equal("K90101", (string)records[0]["vehicleNumber"]);
                Assert.Equal(0, (int)records[0]["type"]);
                Assert.Equal("2030-01-01 08:00:00", (string)records[0]["time"]);
                Assert.Equal("http://files.local/in/901.jpg", (string)records[0]["picture"]);
                Assert.Equal("临时停放", (string)records[0]["parkingType"]);
                Assert.Equal("K90202", (string)records[1]["vehicleNumber"]);
                Assert.Equal(1, (int)records[1]["type"]);
                Assert.Equal("2030-01-01 09:30:00", (string)records[1]["time"]);
                Assert.Equal("长期停放", (string)records[1]["parkingType"]);
            }
        }

        [Fact]
        public void Service_HandsTheSignedRequestToTheHandlerOfItsUrl_WithTheUrlsDefaultParameters()
        {
            var res = (JObject)Post("api.aspx/test.echo", Signed("branch-key", new JObject { ["carNo"] = "E10101" }));

            Assert.True((bool)res["status"], (string)res["message"]);
            Assert.Equal("E10101", (string)res["data"]["carNo"]);
            Assert.Equal("20", (string)res["data"]["pageSize"]);
        }

        [Fact]
        public void NorretecService_AnswersAUrlNoHandlerIsConfiguredFor_InItsOwnErrorFields()
        {
            var packet = new NorretecReqJsonPacket { Data = new JObject { ["plateNo"] = "N20202" } };
            packet.Signs("branch-key");
            ((JObject)packet.Data)["signature"] = packet.signature;

            var res = (JObject)Post("Norretec/park.query", (JObject)packet.Data);

            Assert.Equal("500", (string)res["errorCode"]);
            Assert.Equal("config中找不到对应的资源:park.query", (string)res["errorMsg"]);
        }

        [Fact]
        public void ZaltavoService_ReadsTheJsonThePartnerPostsAsAFormKey_AndAnswersWithItsHandlersReply()
        {
            var res = (JObject)Post("logan/park.status", "{\"plateNo\":\"Z30303\"}", "application/x-www-form-urlencoded");

            Assert.Equal(1, (int)res["status"]);
            Assert.Equal("Z30303", (string)res["data"]["plateNo"]);
        }

        [Theory]
        [InlineData("jalvora/pr/park.in", "jalvora/pr/park.in", "code", 0, "message")]
        [InlineData("yg/api/parkin", "yg/api/parkin", "code", 1, "message")]
        [InlineData("api/park.berth", "park.berth", "code", 1, "message")]
        [InlineData("hanwang/vehicle", "vehicle", "result", -1, "message")]
        public void PartnerGateways_AnswerAUrlNoHandlerIsConfiguredFor_InTheirOwnErrorFields(string path, string url, string codeField, int code, string messageField)
        {
            var res = (JObject)Post(path, new JObject { ["plateNo"] = "P40404" });

            Assert.Equal(code, (int)res[codeField]);
            Assert.Equal("config中找不到对应的资源:" + url, (string)res[messageField]);
        }
    }

    /// <summary>A handler of the "service" section of this assembly's config: replies with the data it was handed.</summary>
    public class EchoHandler : ALROREN.Service.Handlers.IHandler
    {
        public JsonPacket Handle(JsonPacket packet)
        {
            return new ResJsonPacket { Code = 200, Status = true, Data = packet.Data };
        }
    }

    public class ZaltavoEchoHandler : ALROREN.Service.Handlers.IHandler
    {
        public JsonPacket Handle(JsonPacket packet)
        {
            return new ZaltavoResBaseJsonPacket { Status = 1, Msg = "ok", Data = packet.Data };
        }
    }
}
