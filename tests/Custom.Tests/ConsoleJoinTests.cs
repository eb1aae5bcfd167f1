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
        static LogListView HeadlessLog() => (LogListView)FormatterServices.GetUninitializedObject(typeof(LogListView));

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

        // Teltara heartbeat: the communicator's loop sends the device list 3DES-encrypted with the upload key, signed, to the platform
        [Fact]
        public void TeltaraHeartbeatGoesEncryptedToThePlatform()
        {
            const string key = "0123456789abcdefghijklmn";
            using (var platform = new PlatformStandIn("{\"version\":\"V1.0\",\"messageType\":\"1000\",\"data\":\"\"}"))
            {
                AppSettings.Set("teltara.upload.server", platform.Url + "receive");
                AppSettings.Set("teltara.upload.key", key);
                AppSettings.Set("config.server.flag", "Teltara");
                ClientCommunicator c;
                try { c = CommunicatorUtil.CreateCommunicator("127.0.0.1", PlatformStandIn.FreePort(), HeadlessLog()); }
                finally { AppSettings.Set("config.server.flag", ""); }

                // the loop runs while the communicator is open (Open sets the state once connected)
                var status = typeof(ClientCommunicator).GetProperty("Status");
                status.SetValue(c, CommunicatorStatus.Open);
                var loop = new Thread(() => c.GetType().GetMethod("UploadHeartBeat", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(c, null)) { IsBackground = true };
                loop.Start();
                for (int i = 0; i < 100 && platform.Requests.Count == 0; i++) Thread.Sleep(100);
                status.SetValue(c, CommunicatorStatus.Close);

                var sent = JObject.Parse(platform.Requests.First().Body);
                Assert.Equal("1000", (string)sent["messageType"]);
                var devices = JObject.Parse(tordenia.os.Util.SecurityUtil.Decode3Des((string)sent["data"], key));
                Assert.Equal("摄像头", (string)devices["deviceStatusList"][0]["deviceName"]);
            }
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
