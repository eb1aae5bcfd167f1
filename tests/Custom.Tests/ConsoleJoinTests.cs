using System;
using System.Collections.Generic;
using System.Linq;
using System.Net.Http;
using System.Reflection;
using System.Runtime.Serialization;
using System.Text;
using System.Threading;
using Newtonsoft.Json.Linq;
using tordenia.os.Communicator.Communicate;
using tordenia.os.Util;
using CommunicatorUtil = tordenia.WSConsole.CommunicatorUtil;
using tordenia.WSConsole.Controllers;
using Tests.Shared;
using Xunit;

namespace Custom.Tests
{
    /// <summary>
    /// The communicators and controllers of the console joined in this session, reached as the console reaches them:
    /// the communicator through CommunicatorUtil by config.server.flag, the controller with a request as the self-host gives it.
    /// </summary>
    public class ConsoleJoinTests
    {
        // a log view that takes the entries without a window (WinForms can't open one here); its AddLog drops what it can't show
        internal static LogListView HeadlessLog() => (LogListView)FormatterServices.GetUninitializedObject(typeof(LogListView));

        // config.server.flag names the class CommunicatorUtil creates for the console
        [Theory]
        [InlineData("Velleren")]
        [InlineData("Prilafen")]
        [InlineData("CALTAVIO")]
        [InlineData("DorvaVan")]
        [InlineData("CalreRio")]
        [InlineData("Teltara")]
        [InlineData("Talrato")]
        [InlineData("Lorrador")]
        [InlineData("ZenvoVan")]
        [InlineData("Syvonex")]
        [InlineData("BRADERA")]
        [InlineData("Jgs")]
        [InlineData("Lormetec")]
        [InlineData("Hst")]
        [InlineData("ZenvoVan2")]
        [InlineData("VELRELIO")]
        [InlineData("PYun")]
        [InlineData("Pelsarex")]
        [InlineData("Eltelix")]
        [InlineData("DORTATIA")]
        public void FlagPicksItsCommunicator(string flag)
        {
            AppSettings.Set("config.server.flag", flag);
            try
            {
                ClientCommunicator c = CommunicatorUtil.CreateCommunicator("127.0.0.1", PlatformStandIn.FreePort(), HeadlessLog());
                Assert.Equal("tordenia.WSConsole.ClientCommunicator" + flag, c.GetType().FullName);
            }
            finally
            {
                AppSettings.Set("config.server.flag", "");
            }
        }

        // creates the flag's communicator as the console does and runs one of its upload loops (as its StartProcess does,
        // with the communicator open) until the platform has had a request
        internal static void RunLoopOnce(string flag, string loopName, PlatformStandIn platform)
        {
            AppSettings.Set("config.server.flag", flag);
            ClientCommunicator c;
            try { c = CommunicatorUtil.CreateCommunicator("127.0.0.1", PlatformStandIn.FreePort(), HeadlessLog()); }
            finally { AppSettings.Set("config.server.flag", ""); }

            var status = typeof(ClientCommunicator).GetProperty("Status");
            status.SetValue(c, CommunicatorStatus.Open);
            var loop = new Thread(() => c.GetType().GetMethod(loopName, BindingFlags.NonPublic | BindingFlags.Instance).Invoke(c, null)) { IsBackground = true };
            loop.Start();
            for (int i = 0; i < 100 && platform.Requests.Count == 0; i++) Thread.Sleep(100);
            status.SetValue(c, CommunicatorStatus.Close);
            Assert.True(loop.Join(5000));
        }

        // Syvonex heartbeat: the communicator's heartbeat loop posts to the platform's /uploadHeartbeat at once, then waits its interval
        [Fact]
        public void SyvonexHeartbeatIsPosted()
        {
            var gen = java.security.KeyPairGenerator.getInstance("RSA");
            gen.initialize(1024);
            var pair = gen.generateKeyPair();
            using (var platform = new PlatformStandIn("{\"resultCode\":\"200\",\"msg\":\"ok\"}"))
            {
                AppSettings.Set("Syvonex.Server.Url", platform.Url + "qd");
                AppSettings.Set("Syvonex.AccessId", "A1");
                AppSettings.Set("Syvonex.ServerPublicKey", Convert.ToBase64String(pair.getPublic().getEncoded()));
                AppSettings.Set("Syvonex.PrivateKey", Convert.ToBase64String(pair.getPrivate().getEncoded()));

                RunLoopOnce("Syvonex", "UploadHeartbeat", platform);

                var sent = platform.Requests.First();
                Assert.Equal("/qd/uploadHeartbeat", sent.PathAndQuery);
                Assert.Contains("accessID=A1", sent.Body);
            }
        }

        // Teltara heartbeat: the communicator's loop sends the device list 3DES-encrypted with the upload key, signed, to the platform
        [Fact]
        public void TeltaraHeartbeatGoesEncryptedToThePlatform()
        {
            const string key = "0123456789abcdefghijklmn";
            using (var platform = new PlatformStandIn("{\"version\":\"V1.0\",\"messageType\":\"1000\",\"data\":\"\"}"))
            {
                AppSettings.Set("teltara.upload.server", platform.Url + "receive");
                AppSettings.Set("teltara.upload.key", key);
                RunLoopOnce("Teltara", "UploadHeartBeat", platform);

                var sent = JObject.Parse(platform.Requests.First().Body);
                Assert.Equal("1000", (string)sent["messageType"]);
                var devices = JObject.Parse(tordenia.os.Util.SecurityUtil.Decode3Des((string)sent["data"], key));
                Assert.Equal("摄像头", (string)devices["deviceStatusList"][0]["deviceName"]);
            }
        }

        // ZenvoVan2 sends its uploads through ZenvoVanBusiness, which speaks through ClientCommunicator.Instance: the flag sets it
        [Fact]
        public void ZenvoVan2FlagMakesItTheInstanceTheServiceSpeaksThrough()
        {
            AppSettings.Set("config.server.flag", "ZenvoVan2");
            try
            {
                ClientCommunicator c = CommunicatorUtil.CreateCommunicator("127.0.0.1", PlatformStandIn.FreePort(), HeadlessLog());
                Assert.Same(c, ClientCommunicator.Instance);
            }
            finally
            {
                AppSettings.Set("config.server.flag", "");
            }
        }

        static T WithRequest<T>(T controller, string url, string body) where T : System.Web.Http.ApiController
        {
            controller.Request = new HttpRequestMessage(HttpMethod.Post, url) { Content = new StringContent(body, Encoding.UTF8, "application/json") };
            return controller;
        }

        // CMPark temporary-car bill notice: one without the platform serial is refused before any area is looked up
        [Fact]
        public void CaldafenBillNoticeWithoutSerialIsRefused()
        {
            string body = "{\"billNo\":\"B1\"}";
            var rsp = WithRequest(new CaldafenCatTemporaryPayController(), "http://127.0.0.1/api/cat/caldafen/temporaryPay", body).Post(JObject.Parse(body));
            Assert.Equal("CODE_FAILURE", rsp.resultCode);
        }

        // CMPark exit-plate query: likewise refused without the serial
        [Fact]
        public void CaldafenExitPlateQueryWithoutSerialIsRefused()
        {
            string body = "{}";
            var rsp = WithRequest(new CaldafenCatQueryExitPlateController(), "http://127.0.0.1/api/cat/caldafen/queryExitPlate", body).Post(JObject.Parse(body));
            Assert.Equal("CODE_FAILURE", rsp.resultCode);
        }

        // Zallelin contract-change notice: one without parkId is answered with code 0 and the reason
        [Fact]
        public void ZallelinNoticeWithoutParkIsRefused()
        {
            string body = "{\"plate\":\"A12345\"}";
            var rsp = WithRequest(new tordenia.WSConsole.Controllers.Zallelin.ZallelinCatNotificationRegistrationController(), "http://127.0.0.1/api/cat/zallelin/notification", body).Post(JObject.Parse(body));
            Assert.Equal(0, rsp.Code);
            Assert.Contains("参数缺失", rsp.Message);
        }

        // LorvoVia fee query: a request without the plate is answered 900400 without asking the fee service
        [Fact]
        public void LorvoViaFeeQueryWithoutPlateIsRefused()
        {
            string body = "{\"parklotCode\":\"300039\"}";
            var rsp = WithRequest(new LorvoViaChargeFeeController(), "http://127.0.0.1/api/lorvovia/chargeFee", body).Post(JObject.Parse(body));
            Assert.Equal(900400, rsp.Code);
        }

        // Belleno device configuration: a query naming no device is answered (code 0) without reaching a device
        [Fact]
        public void BellenoDeviceConfigWithoutDeviceIsAnswered()
        {
            string body = "{\"currentTime\":\"\"}";
            var rsp = (tordenia.os.Custom.Belleno.BellenoDeviceQueryResponse)WithRequest(new BellenoClientDeviceConfigController(), "http://127.0.0.1/api/client/belleno/device/config", body).Post(JObject.Parse(body), "P1");
            Assert.Equal(0, rsp.ErrCode);
            Assert.Null(rsp.Data.DeviceVersion);
        }

        // SHHQV2 paid notice: a notice for another car park is refused before any order is touched
        [Fact]
        public void Shhqv2PaidNoticeForAnotherParkIsRefused()
        {
            AppSettings.Set("system.parkID", "P1");
            string body = "{\"parkingId\":\"P2\",\"orderId\":\"O1\",\"plateId\":\"A12345\",\"payMoney\":\"100\",\"payStatus\":\"1\",\"payType\":\"1\",\"payTime\":\"1700000000000\"}";
            var rsp = (JObject)WithRequest(new SHHQV2ChargePayController(), "http://127.0.0.1/api/custom/shhqv2/charge/pay", body).Post(JObject.Parse(body));
            Assert.Equal(500, (int)rsp["ErrCode"]);
            Assert.Equal("场库编号错误", (string)rsp["ErrMsg"]);
        }

        static JObject PostSyncPayment(string sign, string body)
        {
            var controller = new SyncPaymenResultController();
            controller.Request = new HttpRequestMessage(HttpMethod.Post,
                "http://127.0.0.1/api/SyncPaymenResult?app_key=K1&method=pay.sync&timestamp=20260101&sign=" + sign)
            {
                Content = new StringContent(body, Encoding.UTF8, "application/json")
            };
            return (JObject)controller.Post(JObject.Parse(body));
        }

        // payment result sync: a request signed with the app secret over its URL parameters and body is taken (code 0)
        [Fact]
        public void SignedPaymentResultIsTaken()
        {
            AppSettings.Set("system.appSecret", "S3CRET");
            string body = "{\"orderNo\":\"O1\",\"status\":1}";
            var parameters = new Dictionary<string, string> { { "app_key", "K1" }, { "method", "pay.sync" }, { "timestamp", "20260101" } };
            string sign = tordenia.Util.TopUtil.CreateSign(parameters, body, "S3CRET");

            JObject rsp = PostSyncPayment(sign, body);

            Assert.Equal("0", (string)rsp["code"]);
            Assert.True((bool)rsp["success"]);
        }

        // a wrong sign is refused with code 100 and the reason
        [Fact]
        public void WrongSignPaymentResultIsRefused()
        {
            AppSettings.Set("system.appSecret", "S3CRET");
            JObject rsp = PostSyncPayment("00000000000000000000000000000000", "{\"orderNo\":\"O1\"}");

            Assert.Equal("100", (string)rsp["code"]);
            Assert.Equal("请求包签名错误", (string)rsp["message"]);
        }
    }
}
