/*
 * Checks how the console hosts its services. A listed WCF service shows the started status in its
 * row, answers, stops through StopService, and answers again after StartService. The park, gate
 * and acss services are found in their libraries and answer. An HTTP service is self-hosted at the
 * route shown in column 2 of its row. The whitelist download imports a zip's plates as cards; a
 * local HttpListener serves both the zip and the card centre's API.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.IO.Compression;
using System.Net;
using System.Net.Http;
using System.ServiceModel;
using System.Text;
using System.Threading;
using Newtonsoft.Json.Linq;
using tordenia.os.Util;
using tordenia.os.Util.CaCenter;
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
            // Column 1 of the service row holds the status text, compared with the configured
            // "started" label.
            Assert.Equal(Config.Get("lb.service.status.start"), console.Row(name).SubItems[1].Text);
            // A random 8-hex-digit item name keeps repeated runs from colliding with earlier rows.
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
                // After stopping, a new channel's call must fail with a CommunicationException,
                // which shows the host is really closed.
                Assert.ThrowsAny<CommunicationException>(() => factory.CreateChannel().GetItemValue("Pub", item));
                console.Consoler.StartService();
                Assert.True(console.Consoler.IsSarted);
                // The value is still there after the restart because it is stored in the database,
                // not in the host.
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
                // Unknown keys return null from each service, which shows that each one was found
                // and answers.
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
                // Column 2 of the row holds the HTTP route the service is hosted on.
                var response = http.PostAsync(console.Row(name).SubItems[2].Text, body).Result;
                Assert.Equal(HttpStatusCode.OK, response.StatusCode);
                // a request without a download address is refused before anything is fetched
                Assert.Equal(1, (int)JObject.Parse(response.Content.ReadAsStringAsync().Result)["ErrCode"]);
            }
        }

        [Fact]
        public void TheWhitelistZipIsImportedAsMonthlyCardsAtTheCentre()
        {
            // the whitelist zip (ticket.csv, UTF-16) and the card centre the console issues its plates at, on one local listener
            byte[] zip;
            // The inner usings close the entry and the archive before ToArray, so the zip's
            // central directory is written into the buffer.
            using (var ms = new MemoryStream())
            {
                using (var archive = new ZipArchive(ms, ZipArchiveMode.Create))
                using (var csv = new StreamWriter(archive.CreateEntry("ticket.csv").Open(), Encoding.Unicode))
                    csv.Write("车牌号,有效期起始时间~结束时间\r\n粤B25025,20260101000000~20261231235959\r\n");
                zip = ms.ToArray();
            }
            int port = global::Tests.Shared.SqlServerStandIn.FreePort();
            var listener = new HttpListener();
            listener.Prefixes.Add("http://127.0.0.1:" + port + "/");
            listener.Start();
            var centre = new List<string>();
            // Requests ending in .zip get the zip bytes; any other request is recorded as its path
            // and body and is answered with a success JSON.
            new Thread(() =>
            {
                try
                {
                    while (true)
                    {
                        var ctx = listener.GetContext();
                        byte[] reply = zip;
                        if (!ctx.Request.Url.AbsolutePath.EndsWith(".zip"))
                        {
                            // centre is read on the test thread, so every add is made under a
                            // lock.
                            using (var r = new StreamReader(ctx.Request.InputStream)) lock (centre) centre.Add(ctx.Request.Url.AbsolutePath + " " + r.ReadToEnd());
                            reply = Encoding.UTF8.GetBytes("{\"status\":true,\"code\":0,\"message\":\"ok\"}");
                        }
                        ctx.Response.OutputStream.Write(reply, 0, reply.Length);
                        ctx.Response.Close();
                    }
                }
                catch (HttpListenerException) { }
            }) { IsBackground = true }.Start();
            // CaCenterUtil.ServerAddress is shared static state, so it is saved here and restored
            // in the finally block.
            string address = CaCenterUtil.ServerAddress;
            CaCenterUtil.ServerAddress = "http://127.0.0.1:" + port + "/";
            try
            {
                using (var http = new HttpClient())
                {
                    // fileSize is the zip's exact length, sent as a string.
                    var body = new StringContent("{\"url\":\"http://127.0.0.1:" + port + "/w.zip\",\"fileSize\":\"" + zip.Length + "\"}", Encoding.UTF8, "application/json");
                    var response = http.PostAsync(console.Row("CaldaFenWhitelistDownLoad").SubItems[2].Text, body).Result;
                    Assert.Equal(0, (int)JObject.Parse(response.Content.ReadAsStringAsync().Result)["ErrCode"]);
                }
                // The single plate must give exactly one call to the centre: a pub.card.add
                // request carrying that plate.
                string issued = Assert.Single(centre);
                Assert.StartsWith("/api.aspx/pub.card.add ", issued);
                Assert.Contains("粤B25025", issued);
            }
            finally { CaCenterUtil.ServerAddress = address; listener.Close(); }
        }
    }
}
