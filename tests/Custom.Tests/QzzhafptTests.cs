/*
 * Drives the Qzzhafpt communicator's private sync handlers against a PlatformStandIn and checks
 * the code each handler puts in its response. Run sets the global settings the handlers read,
 * builds the communicator through the config.server.flag switch, and then resets the flag. It then
 * invokes one handler by reflection, as an event would, and returns e.Response. Lane gives a
 * complete entrance controller that each test changes as it needs.
 */
using System;
using System.Linq;
using System.Reflection;
using System.Runtime.Serialization;
using tordenia.os.Communicator.Communicate;
using tordenia.os.Park.Controller;
using tordenia.os.Pub.Sync.HstParkEnter;
using tordenia.os.Util;
using CommunicatorUtil = tordenia.WSConsole.CommunicatorUtil;
using Tests.Shared;
using Xunit;

namespace Custom.Tests
{
    /// <summary>
    /// The Qzzhafpt uploads, through the communicator config.server.flag picks (its sync handlers) and the service it asks ObjectFactory for.
    /// </summary>
    public class QzzhafptTests
    {
        static ClientSyncCommunicatorResponse Run(string handler, object request, PlatformStandIn platform)
        {
            // These settings are process-wide, so each call to Run sets them again rather than
            // relying on a previous test.
            AppSettings.Set("config.server.address", platform.Url);
            AppSettings.Set("system.appKey", "APP1");
            AppSettings.Set("system.appSecret", "SEC1");
            AppSettings.Set("Qzzhafpt.AddrCode", "350500");
            Config.ParkID = "P1";
            AppSettings.Set("config.server.flag", "Qzzhafpt");
            ClientCommunicator c;
            try
            {
                // GetUninitializedObject creates the log view without running its constructor, so
                // no form is built.
                var log = (LogListView)FormatterServices.GetUninitializedObject(typeof(LogListView));
                c = CommunicatorUtil.CreateCommunicator("127.0.0.1", PlatformStandIn.FreePort(), log);
            }
            finally { AppSettings.Set("config.server.flag", ""); }
            Assert.Equal("tordenia.WSConsole.ClientCommunicatorQzzhafpt", c.GetType().FullName);

            var e = new ClientSyncCommunicatorEventArgs((ClientSyncCommunicatorRequest)request);
            // The handler is looked up by its event-handler signature (object,
            // ClientSyncCommunicatorEventArgs) and gets the communicator as sender. It reports its
            // result only by setting e.Response.
            c.GetType().GetMethod(handler, BindingFlags.NonPublic | BindingFlags.Instance, null, new[] { typeof(object), typeof(ClientSyncCommunicatorEventArgs) }, null).Invoke(c, new object[] { c, e });
            return e.Response;
        }

        /// <summary>
        /// InOutFlag 1 is expected to come out as direction=2, and ControllerNo 101 with ParkID P1
        /// is expected to come out as videoId P1-101.
        /// </summary>
        static ControllerModel Lane() => new ControllerModel
        {
            FullName = "In1", ControllerNo = "101", InOutFlag = 1, CtrlRoadName = "Road 1", InstallAddress = "350500001",
            CreateDate = new DateTime(2026, 1, 2, 3, 4, 5)
        };

        // entrance camera: posted to /sender/addCarDevice with its fields in the query (the body empty), the id from park and lane
        [Fact]
        public void LaneIsAddedAsCarDevice()
        {
            using (var platform = new PlatformStandIn("{\"ErrCode\":0,\"ErrMsg\":\"ok\"}"))
            {
                var res = Run("UploadParkControllerInfo", Lane(), platform);

                Assert.Equal(200, res.Code);
                var sent = platform.Requests.Single();
                Assert.Equal("POST", sent.Method);
                Assert.StartsWith("/sender/addCarDevice?", sent.PathAndQuery);
                // Only the text after the first '?' is searched, so the path itself cannot satisfy
                // the Contains checks.
                string query = sent.PathAndQuery.Substring(sent.PathAndQuery.IndexOf('?') + 1);
                Assert.Contains("videoId=P1-101", query);
                Assert.Contains("direction=2", query);
                Assert.Equal("", sent.Body);
            }
        }

        // a device the platform already holds (2002) is a skip (300), another code is handed on with its message
        [Fact]
        public void KnownDeviceIsSkippedAndOtherErrorsHandedOn()
        {
            using (var platform = new PlatformStandIn("{\"ErrCode\":2002,\"ErrMsg\":\"exists\"}"))
            {
                Assert.Equal(300, Run("UploadParkControllerInfo", Lane(), platform).Code);
                platform.Reply = "{\"ErrCode\":4001,\"ErrMsg\":\"bad sign\"}";
                var res = Run("UploadParkControllerInfo", Lane(), platform);
                Assert.Equal(4001, res.Code);
                Assert.Equal("bad sign", res.Msg);
            }
        }

        // a lane without road name, and an entry without photo, never reach the platform
        [Fact]
        public void IncompleteLaneAndEntryWithoutPhotoAreNotSent()
        {
            using (var platform = new PlatformStandIn("{\"ErrCode\":0}"))
            {
                var lane = Lane();
                lane.CtrlRoadName = "";
                // A blank road name returns 500 before any post, and an entry with no photo
                // returns 300. The Empty check on Requests proves that neither call was sent.
                Assert.Equal(500, Run("UploadParkControllerInfo", lane, platform).Code);
                Assert.Equal(300, Run("UploadParkIn", new HstParkEnterModel { CarNumber = "A12345" }, platform).Code);
                Assert.Empty(platform.Requests);
            }
        }

        // a reply that is not the platform's JSON is a failure (code 1)
        [Fact]
        public void BrokenReplyIsAFailure()
        {
            using (var platform = new PlatformStandIn("not json"))
            {
                // Text that does not parse as JSON still yields a response, with code 1, rather
                // than an exception.
                Assert.Equal(1, Run("UploadParkControllerInfo", Lane(), platform).Code);
            }
        }
    }
}
