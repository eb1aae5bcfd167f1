using System.Collections.Concurrent;
using Newtonsoft.Json.Linq;
using tordenia.os.Communicator.Communicate;
using tordenia.os.Util.ONSMQ;
using CommunicatorUtil = tordenia.WSConsole.CommunicatorUtil;
using Tests.Shared;
using Xunit;

namespace Custom.Tests
{
    /// <summary>
    /// ClientCommunicatorMQPELRIRIO, the PELRIRIO platform's MQ communicator (config.server.flag PELRIRIO, created by
    /// CommunicatorUtil.CreateCommunicatorONSMQ), answering the platform's fee queries over the MQ (the ONS stand-in's
    /// in-process broker).
    /// </summary>
    public class MqsmjtCommunicatorTests
    {
        sealed class Collector : MessageListener
        {
            public readonly BlockingCollection<Message> Got = new BlockingCollection<Message>();
            public override Action consume(Message message, ConsumeContext context) { Got.Add(message); return Action.CommitMessage; }
        }

        static string FeeQuery(string park) => "{\"request_id\":\"R1\",\"car_park_id\":\"" + park + "\",\"parking_type\":0,\"license_plate_number\":\"A99999\",\"channel_id\":\"\"}";

        // opens the communicator as the console would, sends one message on a platform topic and collects the answer topic
        static void Query(string topic, string tag, string json, string answerTopic, out Message answer, int waitMs, string answerTags = "*")
        {
            AppSettings.Set("db.type", "1");
            AppSettings.Set("system.parkID", "7");
            AppSettings.Set("config.server.TopicFeeQuery", "fee_query");
            AppSettings.Set("config.server.TopicFeeData", "fee_data");
            AppSettings.Set("config.server.TopicPaidNotify", "paid_notify");
            AppSettings.Set("config.server.TopicPaidResult", "paid_result");
            AppSettings.Set("config.server.flag", "PELRIRIO");
            ClientCommunicatorMQ c;
            try { c = CommunicatorUtil.CreateCommunicatorONSMQ(ConsoleJoinTests.HeadlessLog()); }
            finally { AppSettings.Set("config.server.flag", ""); }
            // the platform's MQ takes no login package (config.server.needLogin false): a connection counts as logged in
            c.NeedLogin = false;

            var platformSide = ONSFactory.getInstance().createPushConsumer(new ONSFactoryProperty());
            var collector = new Collector();
            platformSide.subscribe(answerTopic, answerTags, collector);
            platformSide.start();
            var producer = ONSFactory.getInstance().createProducer(new ONSFactoryProperty());
            producer.start();
            try
            {
                c.Open();
                var msg = new Message();
                msg.setTopic(topic);
                msg.setTag(tag);
                byte[] body = System.Text.Encoding.UTF8.GetBytes(json);
                msg.setBody(body, body.Length);
                producer.send(msg);
                collector.Got.TryTake(out answer, waitMs);
            }
            finally
            {
                c.Close();
                producer.shutdown();
                platformSide.shutdown();
            }
        }

        static SqlServerStandIn Database()
        {
            var db = new SqlServerStandIn("Park", "005_tordeniaosPark/db", "006_tordeniaosPub/db", "015_MELTERIADAL/db", "079_TordeNiaCardSystemRoleDAL/db", "050_PELVOTODAL/db", "046_tordeniaosGate/db");
            AppSettings.Set("db.connection.string.sqlserver", db.ConnectionString + ";Enlist=false");
            return db;
        }

        // fee query for a car with no entry: answered on the fee-data topic (tag = the request id) with code 1
        [Fact]
        public void FeeQueryForCarNotInParkIsAnswered()
        {
            using (Database())
            {
                Query("fee_query", "fee_7", FeeQuery("7"), "fee_data", out Message answer, 10000);

                Assert.NotNull(answer);
                Assert.Equal("R1", answer.getTag());
                var rsp = JObject.Parse(answer.getBody());
                Assert.Equal("R1", (string)rsp["request_id"]);
                Assert.Equal("1", (string)rsp["response_code"]);
                Assert.Equal("无入场信息", (string)rsp["response_msg"]);
            }
        }

        // a fee query for another car park is not this park's to answer: nothing goes back
        [Fact]
        public void FeeQueryForAnotherParkIsNotAnswered()
        {
            Query("fee_query", "fee_7", FeeQuery("8"), "fee_data", out Message answer, 2000);

            Assert.Null(answer);
        }

        // paid notice for a car not in the park: answered on the paid-result topic with code 1, no order is touched
        [Fact]
        public void PaidNoticeForCarNotInParkIsAnswered()
        {
            using (var db = Database())
            {
                Query("paid_notify", "pass_7", "{\"request_id\":\"R2\",\"car_park_id\":\"7\",\"channel_id\":\"\",\"license_plate_number\":\"A99999\",\"toll_cost\":500,\"pay_time\":\"2026-01-20 10:00:00\",\"sign\":\"\",\"billId\":\"B1\"}", "paid_result", out Message answer, 10000);

                Assert.NotNull(answer);
                Assert.Equal("R2", answer.getTag());
                var rsp = JObject.Parse(answer.getBody());
                Assert.Equal("1", (string)rsp["response_code"]);
                Assert.Equal("场内没有对应的车辆信息", (string)rsp["response_msg"]);
            }
        }

        // a central payment in the park with a discount (10.00 receivable, 8.00 paid) is uploaded with the 2.00 taken off,
        // and the payment is then marked uploaded
        [Fact]
        public void CentralPaymentIsUploadedWithItsDiscountAndMarked()
        {
            using (var db = Database())
            {
                AppSettings.Set("config.server.UpTopic", "park_up");
                AppSettings.Set("pelririo.rc4Key", "k1");
                db.Scalar("INSERT INTO Park_InChargeCenter(CardInID, CardNo, PayType, Charger, ChargeDateTime, ChargeInDateTime, ChargeOutDateTime, ChargeTime, Charge, Aeceivable, Amount, IsFree) VALUES(61, 'T-1', 1, 1, '2026-01-20 11:00', '2026-01-20 10:00', '2026-01-20 11:00', 60, 10, 10, 8, 0)");

                Query("fee_query", "fee_7", FeeQuery("8"), "park_up", out Message upload, 15000, "offline_cost_upload");

                Assert.NotNull(upload);
                // the packet's head, then the record list enciphered as hex
                string hex = System.Text.RegularExpressions.Regex.Match(upload.getBody(), "(?:[0-9A-F]{2})+$").Value;
                var data = JObject.Parse(tordenia.os.Custom.PELRIRIO.BJNetComm.decString(hex)).SelectToken("$..data[0]");
                Assert.Equal(800, (int)data["paidAmount"]);
                Assert.Equal(1000, (int)data["receivablAmount"]);
                Assert.Equal(200, (int)data["reductionAmount"]);
                for (int i = 0; i < 50 && db.Scalar("SELECT UpLoaded FROM Park_InChargeCenter") is System.DBNull; i++) System.Threading.Thread.Sleep(100);
                Assert.Equal("1", db.Scalar("SELECT UpLoaded FROM Park_InChargeCenter").ToString());
            }
        }

        // a white-list command of two plates, the first already listed, the second new: the new one is added, and the
        // answer reports the first one's failure rather than the last one's success
        [Fact]
        public void WhiteListCommandAnswersAnEarlierItemsFailure()
        {
            using (var db = Database())
            {
                AppSettings.Set("config.server.UpTopic", "park_up");
                AppSettings.Set("config.server.DownTopic", "park_down");
                AppSettings.Set("config.server.Tag", "wl_7");
                AppSettings.Set("pelririo.rc4Key", "k1");
                db.Scalar("INSERT INTO Park_WhiteList(CarNo) VALUES('A11111')");

                Query("park_down", "wl_7", "{\"biz_type\":\"white_list_saas\",\"request_time\":\"2026-01-20 10:00:00\",\"request_key\":\"K1\",\"request_data\":{\"data\":["
                    + "{\"plate_no\":\"A11111\",\"type\":\"0\",\"action\":\"1\",\"source_id\":\"S1\"},{\"plate_no\":\"A22222\",\"type\":\"0\",\"action\":\"1\",\"source_id\":\"S2\"}]}}",
                    "park_up", out Message answer, 10000, "white_list_saas");

                Assert.NotNull(answer);
                string hex = System.Text.RegularExpressions.Regex.Match(answer.getBody(), "(?:[0-9A-F]{2})+$").Value;
                var rsp = JObject.Parse(tordenia.os.Custom.PELRIRIO.BJNetComm.decString(hex));
                Assert.Equal("1", (string)rsp["response_code"]);
                Assert.Equal("S1", (string)rsp["response_data"]["recordId"]);
                Assert.Equal(1L, System.Convert.ToInt64(db.Scalar("SELECT COUNT(*) FROM Park_WhiteList WHERE CarNo='A22222'")));
            }
        }
    }
}
