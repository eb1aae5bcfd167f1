/*
 * Checks the Altevik uploads against a PlatformStandIn that records requests and returns fixed
 * JSON. Settings writes the IDs, request key and endpoint URLs into AppSettings. The heartbeat and
 * parking-lot tests set config.server.flag to Altevik only around CreateCommunicator and call its
 * private methods by reflection. The car entry tests go through AltevikService from ObjectFactory.
 * Each signature is the MD5 of the fields as key=value pairs sorted by name and joined with &,
 * with &requestKey= added last.
 */
using System;
using System.Linq;
using System.Reflection;
using System.Runtime.Serialization;
using System.Threading;
using Newtonsoft.Json.Linq;
using tordenia.os.Communicator.Communicate;
using tordenia.os.Custom.Altevik;
using tordenia.os.Pub.Sync.HstParkEnter;
using tordenia.os.Util;
using CommunicatorUtil = tordenia.WSConsole.CommunicatorUtil;
using Tests.Shared;
using Xunit;

namespace Custom.Tests
{
    /// <summary>
    /// The Altevik uploads: the heartbeat loop of the communicator config.server.flag picks, and the car entry through
    /// the service ObjectFactory finds; every request signed MD5 over its sorted fields and the request key.
    /// </summary>
    public class AltevikTests
    {
        static void Settings(PlatformStandIn platform)
        {
            AppSettings.Set("altevik.parking.comid", "C1");
            AppSettings.Set("altevik.parking.appid", "A1");
            AppSettings.Set("altevik.parking.requestkey", "K1");
            AppSettings.Set("altevik.parking.sectionid", "S1");
            AppSettings.Set("altevik.parking.intervalcount", "60");
            AppSettings.Set("altevik.parking.heart", platform.Url + "heart");
            AppSettings.Set("altevik.carinout.info", platform.Url + "carinout");
        }

        // heartbeat: the communicator's loop posts the car park's beat at once, signed over appId, comId and updateTime
        [Fact]
        public void HeartbeatIsSignedAndPosted()
        {
            using (var platform = new PlatformStandIn("{\"state\":1,\"message\":\"ok\"}"))
            {
                Settings(platform);
                AppSettings.Set("config.server.flag", "Altevik");
                ClientCommunicator c;
                // GetUninitializedObject creates the LogListView without running its constructor.
                // The flag is cleared in finally so later communicators are not built as Altevik
                // ones.
                try { c = CommunicatorUtil.CreateCommunicator("127.0.0.1", PlatformStandIn.FreePort(), (LogListView)FormatterServices.GetUninitializedObject(typeof(LogListView))); }
                finally { AppSettings.Set("config.server.flag", ""); }

                // Status is set to Open by reflection so the heartbeat loop runs; setting it to
                // Disposed later ends the loop, so Join can return.
                var status = typeof(ClientCommunicator).GetProperty("Status");
                status.SetValue(c, CommunicatorStatus.Open);
                var loop = new Thread(() => c.GetType().GetMethod("UploadParkingHeart", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(c, null)) { IsBackground = true };
                loop.Start();
                // The test waits up to 10 s (100 × 100 ms) for the first beat.
                for (int i = 0; i < 100 && platform.Requests.Count == 0; i++) Thread.Sleep(100);
                status.SetValue(c, CommunicatorStatus.Disposed);
                Assert.True(loop.Join(5000));

                var sent = platform.Requests.First();
                Assert.Equal("/heart", sent.PathAndQuery);
                var beat = JObject.Parse(sent.Body);
                Assert.Equal("C1", (string)beat["comId"]);
                // updateTime is read back from the body because it is the time of sending, and the
                // expected hash is then rebuilt with fields in the order appId, comId, updateTime.
                Assert.Equal(AltevikHelper.GetMd5Hash("appId=A1&comId=C1&updateTime=" + (long)beat["updateTime"] + "&requestKey=K1"), (string)beat["sign"]);
            }
        }

        // free spaces: the car park's counts (HST_ParkingSpotSync) go to the platform with the park, signed
        [Fact]
        public void FreeSpacesAreUploaded()
        {
            using (var db = new SqlServerStandIn("Park", "006_tordeniaosPub/db/HstParkingSpotSync.sql"))
            using (var platform = new PlatformStandIn("{\"state\":1,\"message\":\"ok\"}"))
            {
                // db.type 1 selects SQL Server; Enlist=false keeps the connection out of any
                // ambient transaction.
                AppSettings.Set("db.type", "1");
                AppSettings.Set("db.connection.string.sqlserver", db.ConnectionString + ";Enlist=false");
                // The row's 200 total and 35 remaining spaces are the numbers the upload must
                // carry.
                db.Scalar("INSERT INTO HST_ParkingSpotSync (parkingSpotId, totBerthNum, totRemainNum) VALUES ('P1', 200, 35)");
                Settings(platform);
                AppSettings.Set("altevik.parking.lot", platform.Url + "lot");
                AppSettings.Set("config.server.flag", "Altevik");
                ClientCommunicator c;
                try { c = CommunicatorUtil.CreateCommunicator("127.0.0.1", PlatformStandIn.FreePort(), (LogListView)FormatterServices.GetUninitializedObject(typeof(LogListView))); }
                finally { AppSettings.Set("config.server.flag", ""); }

                // The upload is called once on the test thread, so the request is recorded before
                // the assertions run.
                c.GetType().GetMethod("UploadParkingLot", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(c, null);

                var sent = platform.Requests.Single();
                Assert.Equal("/lot", sent.PathAndQuery);
                var lot = JObject.Parse(sent.Body);
                Assert.Equal("C1", (string)lot["comId"]);
                Assert.Equal(200, (int)lot["totBerthNum"]);
                Assert.Equal(35, (int)lot["totRemainNum"]);
                // totBerthNum and totRemainNum sort after comId, so they follow it in the signed
                // string.
                Assert.Equal(AltevikHelper.GetMd5Hash("appId=A1&comId=C1&totBerthNum=200&totRemainNum=35&requestKey=K1"), (string)lot["sign"]);
            }
        }

        // car entry: the lane, pass type 1 and the plate go to the platform; state 1 is success
        [Fact]
        public void CarEntryIsUploaded()
        {
            using (var platform = new PlatformStandIn("{\"state\":1,\"message\":\"ok\"}"))
            {
                Settings(platform);
                var info = new CarInOutInfo();
                // entryId joins comId C1 and ControllerNo 101 into "C1101"; an entry gives pass
                // type 1.
                info.From(new HstParkEnterModel { CarNumber = "A12345", ControllerNo = "101", CarType = "1", PlateColor = "蓝", ActTime = "20260102030405", UpdateTime = new DateTime(2026, 1, 2, 3, 4, 6) });

                AltevikResult res = ObjectFactory.GetService<AltevikService>().UploadCarInOutInfo(info);

                Assert.Equal(1, res.state);
                var sent = JObject.Parse(platform.Requests.Single().Body);
                Assert.Equal("C1101", (string)sent["entryId"]);
                Assert.Equal(1, (int)sent["passType"]);
                Assert.Equal("A12345", (string)sent["plateNumber"]);
                // A hex MD5 is always 32 characters; the value itself depends on the time fields.
                Assert.Equal(32, ((string)sent["sign"]).Length);
            }
        }

        // a refused upload comes back with the platform's state and message
        [Fact]
        public void RefusedEntryKeepsPlatformState()
        {
            // The platform answers with state -1 and a message, and the result must pass both
            // through unchanged.
            using (var platform = new PlatformStandIn("{\"state\":-1,\"message\":\"bad sign\"}"))
            {
                Settings(platform);
                var info = new CarInOutInfo();
                info.From(new HstParkEnterModel { CarNumber = "A12345", ControllerNo = "101", CarType = "1", ActTime = "20260102030405" });

                AltevikResult res = ObjectFactory.GetService<AltevikService>().UploadCarInOutInfo(info);

                Assert.Equal(-1, res.state);
                Assert.Equal("bad sign", res.message);
            }
        }
    }
}
