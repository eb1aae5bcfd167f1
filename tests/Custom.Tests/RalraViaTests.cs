using System;
using System.Linq;
using System.Reflection;
using System.Threading;
using System.Runtime.Serialization;
using System.Text;
using tordenia.os.Acss.Card;
using tordenia.os.Communicator.Communicate;
using tordenia.os.Custom.RalraVia;
using tordenia.os.Custom.RalraVia.Alarm;
using tordenia.os.Custom.RalraVia.Entrance;
using tordenia.os.Custom.RalraVia.Person;
using tordenia.os.Util;
using CommunicatorUtil = tordenia.WSConsole.CommunicatorUtil;
using Tests.Shared;
using Xunit;

namespace Custom.Tests
{
    /// <summary>
    /// RalraVia: its communicator picked by config.server.flag, and the security-platform upload it runs through the
    /// service ObjectFactory finds for RalraViaService (a JSON-RPC call posted as multipart key/json fields).
    /// </summary>
    public class RalraViaTests
    {
        const string Key = "K-RALRAVIA";

        // config.server.flag names the class CommunicatorUtil creates for the console (BELMEVO's too)
        [Theory]
        [InlineData("RalraVia")]
        [InlineData("BELMEVO")]
        public void FlagPicksItsCommunicator(string flag)
        {
            AppSettings.Set("config.server.flag", flag);
            try
            {
                var log = (LogListView)FormatterServices.GetUninitializedObject(typeof(LogListView));
                ClientCommunicator c = CommunicatorUtil.CreateCommunicator("127.0.0.1", PlatformStandIn.FreePort(), log);
                Assert.Equal("tordenia.WSConsole.ClientCommunicator" + flag, c.GetType().FullName);
            }
            finally
            {
                AppSettings.Set("config.server.flag", "");
            }
        }

        // the console's snap-device loop (started with the communicator when snaps are synced) asks the platform for the
        // device list once its interval has passed
        [Fact]
        public void CommunicatorAsksForTheSnapDevices()
        {
            using (var platform = new PlatformStandIn("{\"jsonrpc\":\"2.0\",\"id\":\"1\",\"result\":{}}"))
            {
                AppSettings.Set("RalraVia.aip.address", platform.Url);
                AppSettings.Set("RALRAVIA.aip.key", Key);
                AppSettings.Set("RALRAVIA.heartbeat.interval", "0");
                AppSettings.Set("config.server.flag", "RalraVia");
                ClientCommunicator c;
                try
                {
                    c = CommunicatorUtil.CreateCommunicator("127.0.0.1", PlatformStandIn.FreePort(), (LogListView)FormatterServices.GetUninitializedObject(typeof(LogListView)));
                }
                finally
                {
                    AppSettings.Set("config.server.flag", "");
                }

                var status = typeof(ClientCommunicator).GetProperty("Status");
                status.SetValue(c, CommunicatorStatus.Open);
                var loop = new Thread(() => c.GetType().GetMethod("SnapGetDeviceListProc", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(c, null)) { IsBackground = true };
                loop.Start();
                for (int i = 0; i < 100 && platform.Requests.Count == 0; i++) Thread.Sleep(100);
                status.SetValue(c, CommunicatorStatus.Stop);
                Assert.True(loop.Join(5000));

                var sent = platform.Requests.First();
                Assert.Equal("/device/snap/", sent.PathAndQuery);
                Assert.Contains("\"method\":\"getDeviceList\"", sent.Body);
            }
        }

        // the dictionary sync (credential types): each platform code is kept in Sys_TypeList by name as OtherItemID, a name
        // already there gets the platform's code, a new one is added with the next ItemID of its type
        [Fact]
        public void CredentialTypesAreSyncedIntoTheTypeList()
        {
            AppSettings.Set("db.type", "1");
            using (var db = new SqlServerStandIn("Park", "020_NORLALIXDAL/db"))
            using (var platform = new PlatformStandIn("{\"jsonrpc\":\"2.0\",\"id\":\"1\",\"result\":{\"credentialType\":[{\"code\":111,\"name\":\"居民身份证\"},{\"code\":414,\"name\":\"护照\"}]}}"))
            {
                AppSettings.Set("db.connection.string.sqlserver", db.ConnectionString + ";Enlist=false");
                AppSettings.Set("RalraVia.aip.address", platform.Url);
                AppSettings.Set("RALRAVIA.aip.key", Key);
                db.Scalar("INSERT INTO Sys_TypeList(LangID, SysType, ItemID, ItemName, ItemValue, OtherItemID) VALUES(1, 'ralravia_CredentialType', 1, '护照', '护照', '999')");
                var c = DorvirelCommunicatorTests.Create("RalraVia");

                c.GetType().GetMethod("PersonGetCredentialTypeCodeProc", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(c, null);

                Assert.Contains("\"method\":\"getCredentialTypeCode\"", platform.Requests.Single().Body);
                Assert.Equal("414", db.Scalar("SELECT OtherItemID FROM Sys_TypeList WHERE SysType = 'ralravia_CredentialType' AND ItemName = '护照'"));
                Assert.Equal("111", db.Scalar("SELECT OtherItemID FROM Sys_TypeList WHERE SysType = 'ralravia_CredentialType' AND ItemName = '居民身份证'"));
                Assert.Equal("2", Convert.ToString(db.Scalar("SELECT ItemID FROM Sys_TypeList WHERE SysType = 'ralravia_CredentialType' AND ItemName = '居民身份证'")));
            }
        }

        // a door passage goes to /device/entrance/ as addEvent, with the key, the request and its picture as a file part
        [Fact]
        public void EntranceEventIsPostedWithItsPicture()
        {
            using (var platform = new PlatformStandIn("{\"jsonrpc\":\"2.0\",\"id\":\"1\",\"result\":{\"eventId\":\"E1\"}}"))
            {
                AppSettings.Set("RalraVia.aip.address", platform.Url);
                AppSettings.Set("RALRAVIA.aip.key", Key);
                var data = new EntranceAddEventData { deviceId = "D1", triggerTime = "2024-01-02 03:04:05", eventCode = 1, eventPic = "face01.jpg" };

                var res = ObjectFactory.GetService<RalraViaService>().AddEvent_Entrance(data, Convert.ToBase64String(Encoding.ASCII.GetBytes("PICTUREBYTES")));

                Assert.Null(res.Error);
                Assert.Equal("E1", res.Result.EventId);
                var sent = platform.Requests.Single();
                Assert.Equal("/device/entrance/", sent.PathAndQuery);
                Assert.Contains("name=\"key\"\r\n\r\n" + Key + "\r\n", sent.Body);
                Assert.Contains("\"method\":\"addEvent\"", sent.Body);
                Assert.Contains("\"eventPic\":\"entranceEvent_face01.png\"", sent.Body);
                Assert.Contains("filename=\"entranceEvent_face01.png\"", sent.Body);
                Assert.Contains("PICTUREBYTES", sent.Body);
            }
        }

        // a person lookup with no range (the default shape) is posted as getInfo and its person read back
        [Fact]
        public void PersonLookupWithoutRangeAsksThePlatform()
        {
            using (var platform = new PlatformStandIn("{\"jsonrpc\":\"2.0\",\"id\":\"1\",\"result\":{\"personInfo\":{\"personCode\":\"P1\",\"personName\":\"Ann\"}}}"))
            {
                AppSettings.Set("RalraVia.aip.address", platform.Url);
                AppSettings.Set("RALRAVIA.aip.key", Key);

                var res = ObjectFactory.GetService<RalraViaService>().PersonGetInfo(new PersonGetInfoParam { CredentialNo = "330100199001010011" });

                Assert.Null(res.Error);
                Assert.Equal("P1", ((PersonGetInfoDefualt)res.Result.personInfo).personCode);
                var sent = platform.Requests.Single();
                Assert.Equal("/person/", sent.PathAndQuery);
                Assert.Contains("\"method\":\"getInfo\"", sent.Body);
            }
        }

        // heartbeat and upload intervals left out of the settings take their defaults (5000 and 2000 ms), not 0
        [Fact]
        public void MissingIntervalsTakeTheirDefaults()
        {
            AppSettings.Set("RALRAVIA.heartbeat.interval", null);
            AppSettings.Set("RalraVia.upload.interval", null);

            Assert.Equal(5000, RalraViaConfig.HeartbeatInterval);
            Assert.Equal(2000, RalraViaConfig.UploadInterval);
        }

        // a platform that answers nothing: the reply carries error 1 (no answer)
        [Fact]
        public void EmptyReplyIsErrorOne()
        {
            using (var platform = new PlatformStandIn(""))
            {
                AppSettings.Set("RalraVia.aip.address", platform.Url);
                AppSettings.Set("RALRAVIA.aip.key", Key);

                var res = ObjectFactory.GetService<RalraViaService>().AddEvent_Entrance(new EntranceAddEventData { deviceId = "D1", triggerTime = "2024-01-02 03:04:05" }, null);

                Assert.Null(res.Result);
                Assert.Equal(1, res.Error.code);
                Assert.DoesNotContain("filename=", platform.Requests.Single().Body);
            }
        }

        // a door event is sent as an alarm (invalid card: 12) and, when the door comes back to normal, as the normal state (4);
        // an unchanged state sends nothing
        [Fact]
        public void DoorAlarmAndItsRecovery()
        {
            int invalidCard = (int)TAcssIOOpenTypeEnum.AcssIOOpenType_InvalidCard, normal = (int)TAcssIOOpenTypeEnum.AcssIOOpenType_Normal;
            var alarm = AlarmAddEventData.From(new IORecordModel { OpenMode = "无效卡", OpenModeID = invalidCard, OldOpenMode = "正常", OldOpenModeID = normal });
            var recovery = AlarmAddEventData.From(new IORecordModel { OpenMode = "正常", OpenModeID = normal, OldOpenMode = "无效卡", OldOpenModeID = invalidCard });

            Assert.Equal(12, alarm.EventCode);
            Assert.Equal(3, alarm.EventSystem);
            Assert.Equal(4, recovery.EventCode);
            Assert.Null(AlarmAddEventData.From(new IORecordModel { OpenMode = "正常", OpenModeID = normal, OldOpenMode = "正常", OldOpenModeID = normal }));
        }
    }
}
