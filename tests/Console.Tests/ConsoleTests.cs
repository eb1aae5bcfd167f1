using System;
using System.Net;
using System.Net.Http;
using System.ServiceModel;
using System.Text;
using Newtonsoft.Json.Linq;
using tordenia.os.Util;
using Xunit;

namespace Console.Tests
{
    /// <summary>The console's start: the services of its App.config hosted from the service libraries beside it.</summary>
    [Collection("Console")]
    public class ConsoleTests
    {
        readonly ConsoleFixture console;
        public ConsoleTests(ConsoleFixture console) { this.console = console; }

        [Fact]
        public void ListedServicesStartAnswerOverLoopbackAndStop()
        {
            const string name = "tordenia.os.Pub.SysInfoSet.SysInfoSetBusiness";
            Assert.Equal(Config.Get("lb.service.status.start"), console.Row(name).SubItems[1].Text);
            string item = "Console" + Guid.NewGuid().ToString("N").Substring(0, 8);
            var factory = console.Client<tordenia.os.Pub.SysInfoSet.SysInfoSetService>(name);
            try
            {
                var settings = factory.CreateChannel();
                Assert.Equal(1, settings.InsertItemValue("Pub", item, "a"));
                Assert.Equal("a", settings.GetItemValue("Pub", item));

                // stop (the console's stop button and window close), then start again (its start button)
                console.Consoler.StopService();
                Assert.False(console.Consoler.IsSarted);
                Assert.Equal(Config.Get("lb.service.status.stop"), console.Row(name).SubItems[1].Text);
                Assert.ThrowsAny<CommunicationException>(() => factory.CreateChannel().GetItemValue("Pub", item));
                console.Consoler.StartService();
                Assert.True(console.Consoler.IsSarted);
                Assert.Equal("a", factory.CreateChannel().GetItemValue("Pub", item));
            }
            finally { factory.Abort(); }
        }

        [Fact]
        public void ParkGateAndAcssServicesAreFoundInTheirLibrariesAndAnswer()
        {
            var park = console.Client<tordenia.os.Park.Operator.OperatorService>("tordenia.os.Park.Operator.OperatorBusiness");
            var gate = console.Client<tordenia.os.Gate.Card.CardService>("tordenia.os.Gate.Card.CardBusiness");
            var acss = console.Client<tordenia.os.Acss.Door.DoorService>("tordenia.os.Acss.Door.DoorBusiness");
            try
            {
                Assert.Null(park.CreateChannel().GetLastSignInByOperNo("NoSuchOperator"));
                Assert.Null(gate.CreateChannel().GetCard("NoSuchCard"));
                Assert.Null(acss.CreateChannel().GetDoorSet("NoSuchController", 1));
            }
            finally { park.Abort(); gate.Abort(); acss.Abort(); }
        }

        [Fact]
        public void HttpServicesOfTheConfigAreSelfHostedOnTheirRoutes()
        {
            const string name = "CaldaFenWhitelistDownLoad";
            Assert.Equal(Config.Get("lb.service.status.start"), console.Row(name).SubItems[1].Text);
            using (var http = new HttpClient())
            {
                var body = new StringContent("{\"url\":\"\",\"fileSize\":\"\"}", Encoding.UTF8, "application/json");
                var response = http.PostAsync(console.Row(name).SubItems[2].Text, body).Result;
                Assert.Equal(HttpStatusCode.OK, response.StatusCode);
                // a request without a download address is refused before anything is fetched
                Assert.Equal(1, (int)JObject.Parse(response.Content.ReadAsStringAsync().Result)["ErrCode"]);
            }
        }
    }
}
