using System;
using System.Collections.Generic;
using System.Linq;
using System.Net.Http;
using System.Text;
using System.Web.Http;
using System.Web.Http.SelfHost;
using Newtonsoft.Json.Linq;
using tordenia.os.Util;
using tordenia.WSConsole.Controllers;
using Tests.Shared;
using Xunit;

namespace Custom.Tests
{
    /// <summary>
    /// Posts to a console controller over HTTP through the self-host, on a route mapped as the console maps an
    /// httpServiceModel service entry (name, address, mappingController).
    /// </summary>
    internal static class ConsoleRoute
    {
        public static string Post(string mappingController, string address, string body, IDictionary<string, string> headers = null, string query = "")
        {
            typeof(BRIROTIABookingAddController).Assembly.GetTypes(); // the console's assembly, where Web API finds the controllers
            string baseAddress = "http://127.0.0.1:" + PlatformStandIn.FreePort() + "/";
            var config = new HttpSelfHostConfiguration(baseAddress);
            config.Routes.MapHttpRoute(mappingController, address, new { controller = mappingController });
            using (var server = new HttpSelfHostServer(config))
            using (var http = new HttpClient())
            {
                server.OpenAsync().Wait();
                try
                {
                    var msg = new HttpRequestMessage(HttpMethod.Post, baseAddress + address + query) { Content = new StringContent(body, Encoding.UTF8, "application/json") };
                    if (headers != null) foreach (var h in headers) msg.Headers.TryAddWithoutValidation(h.Key, h.Value);
                    return http.SendAsync(msg).Result.Content.ReadAsStringAsync().Result;
                }
                finally { server.CloseAsync().Wait(); }
            }
        }

        public static JObject PostJson(string mappingController, string address, string body, IDictionary<string, string> headers = null)
            => JObject.Parse(Post(mappingController, address, body, headers));
    }

    /// <summary>
    /// The booking controllers the console hosts: BRIROTIA's (3DES-wrapped requests into the park's booking orders)
    /// and SzZhtc's (reservations handed on to the card centre).
    /// </summary>
    public class BookingControllerTests
    {
        const string Key = "0123456789abcdefghijklmn";

        static SqlServerStandIn Database()
        {
            var db = new SqlServerStandIn("Park", "005_tordeniaosPark/db", "006_tordeniaosPub/db");
            AppSettings.Set("db.type", "1");
            AppSettings.Set("db.connection.string.sqlserver", db.ConnectionString + ";Enlist=false");
            AppSettings.Set("system.parkID", "P1");
            AppSettings.Set("BRIROTIA.key", Key);
            return db;
        }

        // the platform's body: {"data": 3DES(key, today's date as the vector) of the request}; the reply is a JSON text
        static JObject PostBrirotia(string controller, string request)
        {
            string body = "{\"data\":\"" + SecurityUtil.EncryptBy3Des(request, Key, DateTime.Now.ToString("yyyyMMdd")) + "\"}";
            return JObject.Parse(JToken.Parse(ConsoleRoute.Post(controller, "api/BRIROTIA/" + controller, body)).ToString());
        }

        // a booking for this park becomes a booking order (status 1, one entry for bookType 1); its order number comes back
        [Fact]
        public void BookingIsAddedAsAParkBookingOrder()
        {
            using (var db = Database())
            {
                var rsp = PostBrirotia("BRIROTIABookingAdd", "{\"parkCode\":\"P1\",\"plateNo\":\"A12345\",\"validFrom\":\"2026-12-20 08:00:00\",\"validTo\":\"2026-12-20 18:00:00\",\"bookType\":\"1\"}");

                Assert.Equal("0", (string)rsp["resCode"]);
                string bookId = (string)rsp["data"]["bookId"];
                Assert.Equal("A12345", db.Scalar("SELECT Credential FROM Park_BookingOrder WHERE OrderNo=@p0", bookId));
                Assert.Equal(1L, Convert.ToInt64(db.Scalar("SELECT InOutCount FROM Park_BookingOrder WHERE OrderNo=@p0", bookId)));

                // the same booking again, while the first is still booked, is refused
                Assert.Equal("预约信息已经存在", (string)PostBrirotia("BRIROTIABookingAdd", "{\"parkCode\":\"P1\",\"plateNo\":\"A12345\",\"validFrom\":\"2026-12-20 08:00:00\",\"validTo\":\"2026-12-20 18:00:00\",\"bookType\":\"1\"}")["resMsg"]);
            }
        }

        // a batch is answered per booking: one with a bad period is refused on its own, the others are stored
        [Fact]
        public void BatchIsAnsweredPerBooking()
        {
            using (var db = Database())
            {
                var rsp = PostBrirotia("BRIROTIABookingBatchAdd", "{\"batchBookData\":[" +
                    "{\"parkCode\":\"P1\",\"plateNo\":\"A11111\",\"validFrom\":\"2026-12-20 08:00:00\",\"validTo\":\"2026-12-20 18:00:00\",\"bookType\":\"2\"}," +
                    "{\"parkCode\":\"P1\",\"plateNo\":\"A22222\",\"validFrom\":\"\",\"validTo\":\"2026-12-20 18:00:00\"}]}");

                Assert.Equal("0", (string)rsp["resCode"]);
                var items = rsp["data"]["batchBookData"];
                Assert.Equal("0", (string)items[0]["resCode"]);
                Assert.Equal("保存预约信息失败,有效期错误。", (string)items[1]["resMsg"]);
                Assert.Equal(99L, Convert.ToInt64(db.Scalar("SELECT InOutCount FROM Park_BookingOrder WHERE Credential='A11111'")));
                Assert.Equal(0L, Convert.ToInt64(db.Scalar("SELECT COUNT(*) FROM Park_BookingOrder WHERE Credential='A22222'")));
            }
        }

        // an update that leaves out the end of the period keeps the stored one
        [Fact]
        public void UpdateWithoutEndKeepsTheStoredEnd()
        {
            using (var db = Database())
            {
                string bookId = (string)PostBrirotia("BRIROTIABookingAdd", "{\"parkCode\":\"P1\",\"plateNo\":\"A12345\",\"validFrom\":\"2026-12-20 08:00:00\",\"validTo\":\"2026-12-20 18:00:00\",\"bookType\":\"1\"}")["data"]["bookId"];

                var rsp = PostBrirotia("BRIROTIABookingUpdate", "{\"parkCode\":\"P1\",\"bookId\":\"" + bookId + "\",\"validFrom\":\"2026-12-20 09:00:00\"}");

                Assert.Equal("0", (string)rsp["resCode"]);
                Assert.Equal(new DateTime(2026, 12, 20, 18, 0, 0), Convert.ToDateTime(db.Scalar("SELECT EndTime FROM Park_BookingOrder WHERE OrderNo=@p0", bookId)));
                Assert.Equal(new DateTime(2026, 12, 20, 9, 0, 0), Convert.ToDateTime(db.Scalar("SELECT StartTime FROM Park_BookingOrder WHERE OrderNo=@p0", bookId)));
            }
        }

        // a booking for another park is refused before anything is stored
        [Fact]
        public void BookingForAnotherParkIsRefused()
        {
            using (var db = Database())
            {
                var rsp = PostBrirotia("BRIROTIABookingAdd", "{\"parkCode\":\"P2\",\"plateNo\":\"A12345\",\"validFrom\":\"2026-12-20 08:00:00\",\"validTo\":\"2026-12-20 18:00:00\"}");

                Assert.Equal("-1", (string)rsp["resCode"]);
                Assert.Equal("车场编号错误。", (string)rsp["resMsg"]);
                Assert.Equal(0L, Convert.ToInt64(db.Scalar("SELECT COUNT(*) FROM Park_BookingOrder")));
            }
        }

        // deleting a booking the park doesn't hold is refused
        [Fact]
        public void DeleteOfUnknownBookingIsRefused()
        {
            using (Database())
            {
                var rsp = PostBrirotia("BRIROTIABookingDelete", "{\"parkCode\":\"P1\",\"bookId\":\"B404\"}");

                Assert.Equal("-1", (string)rsp["resCode"]);
                Assert.Equal("预约信息不存在", (string)rsp["resMsg"]);
            }
        }

        // SzZhtc reservation: each reservation is handed to the card centre as a booking (park.booking.create) for its plate
        [Fact]
        public void SzzhtcReservationGoesToTheCentre()
        {
            using (var centre = new PlatformStandIn("{\"status\":true,\"code\":0,\"message\":\"ok\"}"))
            {
                AppSettings.Set("Center.serverUrl", centre.Url);
                AppSettings.Set("Center.appSecret", "S3CRET");

                var rsp = ConsoleRoute.PostJson("SzzhtcReservation", "api/szzhtc/reservation",
                    "{\"data\":\"[{\\\"plateNo\\\":\\\"A12345\\\",\\\"bookTime\\\":\\\"2026-12-20 08:00:00\\\",\\\"overTime\\\":\\\"2026-12-20 10:00:00\\\"}]\"}");

                Assert.Equal(0, (int)rsp["code"]);
                var sent = centre.Requests.First();
                Assert.Equal("/api.aspx/park.booking.create", sent.PathAndQuery);
                Assert.Contains("A12345", sent.Body);
            }
        }

        // a reservation the centre refuses is answered as failed, with the centre's reason
        [Fact]
        public void SzzhtcReservationRefusedByTheCentreFails()
        {
            using (var centre = new PlatformStandIn("{\"status\":false,\"code\":500,\"message\":\"no space\"}"))
            {
                AppSettings.Set("Center.serverUrl", centre.Url);
                AppSettings.Set("Center.appSecret", "S3CRET");

                var rsp = ConsoleRoute.PostJson("SzzhtcCancelReservation", "api/szzhtc/cancelReservation",
                    "{\"data\":\"[{\\\"bookCode\\\":\\\"B1\\\"}]\"}");

                Assert.NotEqual(0, (int)rsp["code"]);
                Assert.Equal("取消预约失败：no space", (string)rsp["message"]);
                Assert.Equal("/api.aspx/park.booking.cancel", centre.Requests.First().PathAndQuery);
            }
        }
    }
}
