using System;
using tordenia.os.CATone.Sms;
using tordenia.os.Util;
using Tests.Shared;
using Xunit;

namespace CATone.Tests
{
    [Collection("catone")]
    public class SmsTests
    {
        readonly CatoneFixture db;
        readonly RecordingGateway gateway = new RecordingGateway();

        public SmsTests(CatoneFixture db)
        {
            this.db = db;
            AppSettings.Set("sms.template.UserRegister", "您的验证码是{0}");
            SmsManager.GetSmsManager().SmsSender = gateway;
            SmsManager.GetSmsManager().Start();
        }

        // the test's SMS gateway: keeps what the platform hands it
        class RecordingGateway : SmsSender
        {
            public string Mobile, Text;
            public int Count;
            public override ResResult Send(string mobiles, string smsText)
            {
                Mobile = mobiles; Text = smsText; Count++;
                return new ResResult(0, string.Empty);
            }
        }

        // job: messages - an app user asks for a register code: SmsBusiness records the send per IP and hands the code to the gateway
        [Fact]
        public void AuthCodeIsObservedAndSentAndValidates()
        {
            SmsService sms = ObjectFactory.GetService<SmsService>();
            var request = new SmsObserveModel { IPAddress = "10.8.0.1", SessionID = "S-1", Mobile = "13900000001", SmsType = (int)SmsType.UserRegister };

            ResResult result = sms.SendSms(1, request, "A区");

            Assert.Equal(0, result.ErrCode);
            Assert.Equal("13900000001", gateway.Mobile);
            Assert.Equal(1, Convert.ToInt32(db.Scalar("SELECT COUNT(1) FROM Cat_SmsObserveHistory WHERE Mobile='13900000001'")));
            Assert.Equal(1, Convert.ToInt32(db.Scalar("SELECT CurrSmsCount FROM Cat_SmsObserveTotal WHERE IPAddress='10.8.0.1'")));
            string code = gateway.Text.Substring(gateway.Text.Length - 6);
            Assert.Equal(0, SmsManager.GetSmsManager().ValidateAuthNo("13900000001", code).ErrCode);
        }

        // the rule the send rests on: a second request for the same phone within the minimum interval is refused and nothing is sent
        [Fact]
        public void SecondRequestWithinIntervalIsRefused()
        {
            SmsService sms = ObjectFactory.GetService<SmsService>();
            Assert.Equal(0, sms.SendSms(1, new SmsObserveModel { IPAddress = "10.8.0.2", SessionID = "S-2", Mobile = "13900000002", SmsType = (int)SmsType.UserRegister }, "A区").ErrCode);
            int sent = gateway.Count;

            ResResult again = sms.SendSms(1, new SmsObserveModel { IPAddress = "10.8.0.3", SessionID = "S-3", Mobile = "13900000002", SmsType = (int)SmsType.UserRegister }, "A区");

            Assert.NotEqual(0, again.ErrCode);
            Assert.Equal("系统繁忙，请稍后再操作", again.ErrMsg);
            Assert.Equal(sent, gateway.Count);
        }
    }
}
