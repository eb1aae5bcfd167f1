using System.Collections.Generic;
using System.Net.Http;
using Newtonsoft.Json.Linq;
using tordenia.Util;
using tordenia.WSConsole.Controllers;
using Tests.Shared;
using Xunit;

namespace Custom.Tests
{
    /// <summary>
    /// The Bravebex park queries the console's Web API answers (BravebexParkController on its signed-query base), called as the self-host calls it.
    /// </summary>
    public class BravebexTests
    {
        const string Secret = "S3CRET";

        static JObject Get(IDictionary<string, string> query, string sign)
        {
            AppSettings.Set("system.appSecret", Secret);
            var url = "http://127.0.0.1/httpservices/park/bravebex/get.aspx?";
            foreach (var kv in query) url += kv.Key + "=" + kv.Value + "&";
            var controller = new BravebexParkController { Request = new HttpRequestMessage(HttpMethod.Get, url + "sign=" + sign) };
            return (JObject)controller.Get(null);
        }

        static Dictionary<string, string> Query(string method) =>
            new Dictionary<string, string> { { "app_key", "K1" }, { "method", method }, { "parkId", "1" }, { "timestamp", "20260101120000" } };

        // a signed query is handed to the Do_ action its method names, and its answer comes back with code 0
        [Fact]
        public void SignedQueryRunsItsMethod()
        {
            var query = Query("getMemberShipInfo");

            var res = Get(query, TopUtil.CreateSign(query, string.Empty, Secret));

            Assert.Equal("0", (string)res["code"]);
            Assert.True((bool)res["success"]);
        }

        // a query whose sign doesn't match the app secret is refused (code 100) before any action runs
        [Fact]
        public void BadSignIsRefused()
        {
            var res = Get(Query("getMemberShipInfo"), "BAD");

            Assert.Equal("100", (string)res["code"]);
            Assert.Equal("请求包签名错误", (string)res["message"]);
        }

        // a signed query naming no Do_ action is refused (code 100)
        [Fact]
        public void UnknownMethodIsRefused()
        {
            var query = Query("noSuchMethod");

            var res = Get(query, TopUtil.CreateSign(query, string.Empty, Secret));

            Assert.Equal("100", (string)res["code"]);
            Assert.Equal("method is null", (string)res["message"]);
        }
    }
}
