using System;
using System.Net.Http;
using System.Text;
using Newtonsoft.Json.Linq;
using tordenia.WSConsole.Controllers;
using Xunit;

namespace Custom.Tests
{
    /// <summary>
    /// The RFID card read the console's Web API answers (ReadRfidCardController), called as the self-host calls it.
    /// </summary>
    public class ReadRfidCardTests
    {
        static string Post(string json)
        {
            var controller = new ReadRfidCardController
            {
                Request = new HttpRequestMessage(HttpMethod.Post, "http://127.0.0.1/api/ReadRfidCard")
                {
                    Content = new StringContent(json, Encoding.UTF8, "application/json")
                }
            };
            return controller.Post(JObject.Parse(json));
        }

        // read: with no reader of that vid/pid attached, no TID is read and the answer is empty
        [Fact]
        public void NoMatchingReaderAnswersEmpty()
        {
            Assert.Equal("", Post("{\"vid\":\"0483\",\"pid\":\"5750\"}"));
        }

        // a request without the reader's vid is refused before any reader is looked for
        [Fact]
        public void RequestWithoutVidIsRefused()
        {
            Assert.Throws<NullReferenceException>(() => Post("{\"pid\":\"5750\"}"));
        }
    }
}
