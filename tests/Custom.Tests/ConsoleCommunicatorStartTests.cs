using System;
using System.Collections.Concurrent;
using System.Linq;
using System.Reflection;
using System.Runtime.Serialization;
using Newtonsoft.Json.Linq;
using tordenia.os.Communicator;
using tordenia.os.Communicator.Communicate;
using tordenia.os.Util;
using tordenia.os.Util.CaCenter;
using tordenia.os.Util.ONSMQ;
using tordenia.WSConsole;
using Tests.Shared;
using Xunit;

namespace Custom.Tests
{
    /// <summary>
    /// The console's own start of its communicator (Main.StartCommunicator, run on a form that is never shown):
    /// config.server.protocol picks the socket, WebSocket or MQ communicator, config.server.flag its class; and the
    /// CATone server the console tells CaCenterUtil at its start (WSConsoler) is the one the communicators reach.
    /// </summary>
    public class ConsoleCommunicatorStartTests
    {
        sealed class Collector : MessageListener
        {
            public readonly BlockingCollection<Message> Got = new BlockingCollection<Message>();
            public override tordenia.os.Util.ONSMQ.Action consume(Message message, ConsumeContext context) { Got.Add(message); return tordenia.os.Util.ONSMQ.Action.CommitMessage; }
        }

        // sets one of the settings ServerConfig read at its first use; gives back the value it held
        static object SetServerConfig(string name, object value)
        {
            var p = typeof(ServerConfig).GetProperty(name);
            object held = p.GetValue(null);
            p.SetValue(null, value);
            return held;
        }

        // the console's form without its window: the log list is a headless one
        static Main HeadlessMain()
        {
            var main = (Main)FormatterServices.GetUninitializedObject(typeof(Main));
            GC.SuppressFinalize(main);
            typeof(Main).GetField("lvLogInfo", BindingFlags.NonPublic | BindingFlags.Instance).SetValue(main, ConsoleJoinTests.HeadlessLog());
            return main;
        }

        static void Run(Main main, string step) => typeof(Main).GetMethod(step, BindingFlags.NonPublic | BindingFlags.Instance).Invoke(main, null);

        static T Field<T>(Main main, string name) => (T)typeof(Main).GetField(name, BindingFlags.NonPublic | BindingFlags.Instance).GetValue(main);

        // protocol 3 with flag PELRIRIO: the console starts the PELRIRIO platform's MQ communicator, which answers a fee
        // query for a car in the park with the fee the CATone server (CaCenterUtil, told by WSConsoler) calculates
        [Fact]
        public void MqProtocolStartsTheFlagsCommunicatorWhichAnswersTheFeeFromCATone()
        {
            using (var catone = new PlatformStandIn("{\"status\":true,\"message\":\"\",\"code\":0,\"data\":{\"amount\":\"12.5\",\"orderNo\":\"O77\"}}"))
            using (var db = new SqlServerStandIn("Park", "005_tordeniaosPark/db", "006_tordeniaosPub/db", "015_MELTERIADAL/db", "079_TordeNiaCardSystemRoleDAL/db", "050_PELVOTODAL/db", "046_tordeniaosGate/db"))
            {
                AppSettings.Set("db.type", "1");
                AppSettings.Set("db.connection.string.sqlserver", db.ConnectionString + ";Enlist=false");
                db.Scalar("INSERT INTO Park_InData (AutoID, CardInID, CardNo, LicensePlate, InDateTime) VALUES (1, 11, 'C11', 'A77777', @p0)", DateTime.Now.AddHours(-2));
                AppSettings.Set("system.parkID", "7");
                AppSettings.Set("config.server.TopicFeeQuery", "fee_query");
                AppSettings.Set("config.server.TopicFeeData", "fee_data");
                AppSettings.Set("garrelix.CATone.Address", catone.Url);
                AppSettings.Set("center.pk", "PK1");
                typeof(WSConsoler).GetMethod("RegisterServerCommunicatorProxy", BindingFlags.NonPublic | BindingFlags.Static).Invoke(null, null);

                var platformSide = ONSFactory.getInstance().createPushConsumer(new ONSFactoryProperty());
                var collector = new Collector();
                platformSide.subscribe("fee_data", "*", collector);
                platformSide.start();
                var producer = ONSFactory.getInstance().createProducer(new ONSFactoryProperty());
                producer.start();
                var main = HeadlessMain();
                AppSettings.Set("config.server.flag", "PELRIRIO");
                // config.server.protocol 3; the platform's MQ takes no login package and no heartbeat
                object protocol = SetServerConfig("Protocol", 3), needLogin = SetServerConfig("NeedLogin", false), needHealthCheck = SetServerConfig("NeedHealthCheck", false);
                try
                {
                    Run(main, "StartCommunicator");
                    Assert.Equal("tordenia.WSConsole.ClientCommunicatorMQPELRIRIO", Field<ClientCommunicatorMQ>(main, "_communicatorMQ").GetType().FullName);

                    var msg = new Message();
                    msg.setTopic("fee_query");
                    msg.setTag("fee_7");
                    byte[] body = System.Text.Encoding.UTF8.GetBytes("{\"request_id\":\"R7\",\"car_park_id\":\"7\",\"parking_type\":0,\"license_plate_number\":\"A77777\",\"channel_id\":\"\"}");
                    msg.setBody(body, body.Length);
                    producer.send(msg);
                    Assert.True(collector.Got.TryTake(out Message answer, 10000));

                    var rsp = JObject.Parse(answer.getBody());
                    Assert.Equal("0", (string)rsp["response_code"]);
                    Assert.Equal(1250, (int)rsp["amount_total"]);
                    Assert.Equal("O77", (string)rsp["billId"]);
                    var sent = catone.Requests.Single();
                    Assert.Equal("/api.aspx/calc", sent.PathAndQuery);
                    Assert.Equal("A77777", (string)JObject.Parse(sent.Body)["data"]["credential"]);
                }
                finally
                {
                    Run(main, "StopCommunicator");
                    SetServerConfig("Protocol", protocol);
                    SetServerConfig("NeedLogin", needLogin);
                    SetServerConfig("NeedHealthCheck", needHealthCheck);
                    AppSettings.Set("config.server.flag", "");
                    CaCenterUtil.ServerAddress = null;
                    CaCenterUtil.PrivateKey = null;
                    producer.shutdown();
                    platformSide.shutdown();
                }
            }
        }

        // protocol 2 with flag SYVENEX: the console starts SYVENEX's websocket communicator at the platform address
        // with the park and its login in it
        [Fact]
        public void WebSocketProtocolStartsSyvenexAtItsAddress()
        {
            var main = HeadlessMain();
            AppSettings.Set("config.server.flag", "SYVENEX");
            AppSettings.Set("config.server.address", "ws://127.0.0.1:" + PlatformStandIn.FreePort() + "/Integration/parking/");
            AppSettings.Set("system.parkID", "P9");
            AppSettings.Set("config.XATFserver.UserName", "u1");
            AppSettings.Set("config.XATFserver.PassWord", "pw");
            AppSettings.Set("config.SYVENEX.LocalAdress", "127.0.0.1");
            object protocol = SetServerConfig("Protocol", 2);
            try
            {
                Run(main, "StartCommunicator");
                var c = Field<ClientCommunicatorWebSocket>(main, "_communicatorWebSocket");
                Assert.Equal("tordenia.WSConsole.ClientCommunicatorWebSocketSYVENEX", c.GetType().FullName);
                Assert.EndsWith("/Integration/parking/P9/u1/pw/127.0.0.1", c.ServerUri);
                Assert.Null(Field<ClientCommunicator>(main, "_communicator"));
            }
            finally
            {
                Run(main, "StopCommunicator");
                SetServerConfig("Protocol", protocol);
                AppSettings.Set("config.server.flag", "");
                AppSettings.Set("config.server.address", null);
            }
        }
    }
}
