using System;
using System.Linq;
using System.Net;
using System.Reflection;
using System.Text;
using System.Threading.Tasks;
using ALROREN.Center.Comm.Packets;
using Newtonsoft.Json.Linq;
using Xunit;

namespace ALROREN.Tests
{
    /// <summary>
    /// The notices the device servers post to the client program's api.aspx gateway under their Sys_InfoSet BaseServerIpPort
    /// (112's door notices and card swipes, 063's lane notices, 053's berth status), signed with its branch key as they sign
    /// them, with the cloud park service (127.0.0.1:18644) played by ParkReportJobTests.AnswerCloud.
    /// </summary>
    [Collection("ReportPlatform")]
    public class ClientCatNoticeTests
    {
        /// <summary>
        /// The fixture is not kept; taking it only places the class in the ReportPlatform
        /// collection and its shared park database.
        /// </summary>
        public ClientCatNoticeTests(ParkDbFixture fixture) { }

        /// <summary>Posts the notice as the callers' CaCenterUtil does (From "UT", signed) to the gateway as the Model starts it; answers the reply.</summary>
        static JObject Notice(string url, JObject data)
        {
            // The timestamp is the current local time. Signs runs after every field is set, with
            // the same "branch-key" the gateway verifies against; a packet signed with another key
            // is refused with code 500.
            var packet = new ReqJsonPacket { From = "UT", BranchNo = "7", Nonce = "5", Timestamp = DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss"), Data = data };
            packet.Signs("branch-key");
            var model = new ALROREN.Client.UI.ViewModels.Model();
            // StartWebApi is private, so it is invoked by reflection. The running server is read
            // from the private _apiService field so the finally block can close it; left open, it
            // would keep port 8090 and the next notice could not start its own gateway.
            typeof(ALROREN.Client.UI.ViewModels.Model).GetMethod("StartWebApi", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(model, null);
            var server = (System.Web.Http.SelfHost.HttpSelfHostServer)typeof(ALROREN.Client.UI.ViewModels.Model)
                .GetField("_apiService", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(model);
            try
            {
                using (var client = new WebClient { Encoding = Encoding.UTF8 })
                {
                    client.Headers[HttpRequestHeader.ContentType] = "application/json";
                    // WebClient throws on an HTTP error status, so the gateway's refusals asserted
                    // below arrive as JSON bodies with status false and a code, not as HTTP
                    // errors.
                    return JObject.Parse(client.UploadString("http://localhost:8090/api.aspx/" + url, packet.ToJObject().ToString()));
                }
            }
            finally { server.CloseAsync().Wait(); }
        }

        /// <summary>
        /// cloudSide runs on a pool thread with the listener already started. asked.Result then
        /// waits for it, so the gateway's reply and the cloud's view of the call are both in hand
        /// before the listener is stopped in the finally block.
        /// </summary>
        static T AgainstCloud<T>(Func<HttpListener, T> cloudSide, Func<JObject> notice, out JObject reply)
        {
            var cloud = new HttpListener();
            cloud.Prefixes.Add("http://127.0.0.1:18644/");
            cloud.Start();
            try
            {
                var asked = Task.Run(() => cloudSide(cloud));
                reply = notice();
                return asked.Result;
            }
            finally { cloud.Stop(); }
        }

        /// <summary>
        /// Takes the first element anywhere below the call whose local name matches. Namespaces are
        /// ignored but case is not, so "CardInId" and "cardInId" are different arguments.
        /// </summary>
        static string Arg(System.Xml.Linq.XElement call, string name) => call.Descendants().First(e => e.Name.LocalName == name).Value;

        [Fact]
        public void CatUploadInAndOutData_HandTheSwipesToTheCloud_AndAnswerWhatItSays()
        {
            // 112's AcssDataService: a swipe in at the east door
            JObject res;
            // An entry swipe is forwarded as the cloud operation UploadInData4; AnswerCloud
            // answers it with code 0, which the gateway turns into status true.
            var call = AgainstCloud(c => ParkReportJobTests.AnswerCloud(c, "UploadInData4", 0, ""), () => Notice("cat.upload.indata", new JObject
            {
                ["cardInId"] = 301, ["cardNo"] = "A301", ["inDate"] = new DateTime(2030, 1, 2, 8, 0, 0), ["sourceType"] = 1,
                ["username"] = "Li", ["mobile"] = "13800000301", ["gatename"] = "East door", ["areaId"] = 7,
            }), out res);
            Assert.True((bool)res["status"], (string)res["message"]);
            // The forwarded call opens with area, card-in id and card number, in that order. The
            // DateTime from the JSON goes out in ISO form without an offset: 08:00 on 2 January
            // 2030 becomes "2030-01-02T08:00:00".
            Assert.Equal(new[] { "7", "301", "A301" }, call.Elements().Take(3).Select(e => e.Value).ToArray());
            Assert.Equal("2030-01-02T08:00:00", Arg(call, "inDate"));
            Assert.Equal("East door", Arg(call, "gatename"));

            // its way out, which the cloud refuses: the caller reads the cloud's code and message
            call = AgainstCloud(c => ParkReportJobTests.AnswerCloud(c, "UploadOutData2", 1, "出场信息为空"), () => Notice("cat.upload.outdata", new JObject
            {
                ["cardInId"] = 301, ["cardNo"] = "A301", ["outDate"] = new DateTime(2030, 1, 2, 18, 0, 0), ["sourceType"] = 1, ["username"] = "Li", ["areaId"] = 7,
            }), out res);
            // The cloud's refusal, code 1 with its message, comes back unchanged as status false
            // with the same code and message.
            Assert.False((bool)res["status"]);
            Assert.Equal(1, (int)res["code"]);
            Assert.Equal("出场信息为空", (string)res["message"]);
            // The exit call names its arguments in Pascal case (CardInId, OutDate), unlike the
            // entry call's camel case, and Arg matches them exactly.
            Assert.Equal("301", Arg(call, "CardInId"));
            Assert.Equal("2030-01-02T18:00:00", Arg(call, "OutDate"));
        }

        [Fact]
        public void CatUploadParkLotStatus_AnOccupiedBerthIsTheCarsPlace_AFreedOneItsLeaving()
        {
            // 053's CaCenterUtil.UploadParkLotStatus: a car on B-12, then the berth free again
            JObject res;
            // Berth status "1" is forwarded as UploadInParkLocation; the cloud's code 0 is taken
            // as success whatever its message.
            var call = AgainstCloud(c => ParkReportJobTests.AnswerCloud(c, "UploadInParkLocation", 0, "ok"), () => Notice("cat.upload.parklotstatus", new JObject
            {
                ["from"] = "sensor", ["parkLotNo"] = "B-12", ["parkLotName"] = "B区12号", ["status"] = "1", ["licensePlate"] = "L12120",
                ["imgUrl"] = null, ["updateDate"] = "2030-01-02 08:05:00.250",
            }), out res);
            Assert.True((bool)res["status"], (string)res["message"]);
            // The notice carries no area, yet the call opens with "7". Plate, berth number and
            // berth name follow, then the update time, whose milliseconds "250" go out as ".25"
            // because trailing zeros are dropped.
            Assert.Equal(new[] { "7", "L12120", "B-12", "B区12号", "2030-01-02T08:05:00.25" }, call.Elements().Select(e => e.Value).ToArray());

            // Status "0" turns the same notice into UploadOutParkLocation. A null berth name is
            // accepted, and the call still carries the plate.
            call = AgainstCloud(c => ParkReportJobTests.AnswerCloud(c, "UploadOutParkLocation", 0, "ok"), () => Notice("cat.upload.parklotstatus", new JObject
            {
                ["from"] = "sensor", ["parkLotNo"] = "B-12", ["parkLotName"] = null, ["status"] = "0", ["licensePlate"] = "L12120",
                ["imgUrl"] = null, ["updateDate"] = "2030-01-02 09:00:00.000",
            }), out res);
            Assert.True((bool)res["status"], (string)res["message"]);
            Assert.Equal("L12120", Arg(call, "licensePlate"));
        }

        [Fact]
        public void DoorAndLaneNotices_WhichNoCloudOperationTakes_AreAnsweredAsAnyUrlWithoutAHandler()
        {
            // 112's DoorUnitNotifyWork and 063's GateNotifyWork
            var door = Notice("cat.acss.doorStatus", new JObject { ["deviceID"] = "3", ["controllerNo"] = "C1", ["fullName"] = "East door", ["time"] = "2030-01-02 08:00:00.000", ["doorno"] = 1, ["doorStatus"] = 1001 });
            // Neither notice is forwarded, so no cloud listener is opened. With no handler
            // configured for its url, each gets status false and "config中找不到对应的资源:" followed by
            // that url.
            var lane = Notice("cat.gate.gateFault", new JObject { ["controllerNo"] = "G1", ["gateFault"] = 11 });

            Assert.False((bool)door["status"]);
            Assert.Equal("config中找不到对应的资源:cat.acss.doorStatus", (string)door["message"]);
            Assert.Equal("config中找不到对应的资源:cat.gate.gateFault", (string)lane["message"]);
        }
    }
}
