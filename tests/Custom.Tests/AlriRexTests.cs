/*
 * Checks two AlriRex sync paths against a local HTTP platform that answers every request with a
 * fixed JSON body and records what it receives. The first test calls ParkCars on the service
 * ObjectFactory returns and checks the path, body fields and sign. The second seeds a lane in a
 * database, opens a communicator by reflection, runs its non-public StartProcess and polls until
 * the lane is marked uploaded. Both tests write the alrirex settings through AppSettings before
 * the service or communicator is used.
 */
using System;
using System.Linq;
using System.Reflection;
using System.Security.Cryptography;
using System.Text;
using System.Threading;
using Newtonsoft.Json.Linq;
using tordenia.os.Communicator.Communicate;
using tordenia.os.Custom.AlriRex;
using tordenia.os.Util;
using Tests.Shared;
using Xunit;

namespace Custom.Tests
{
    /// <summary>
    /// The AlriRex entry/exit sync ClientCommunicatorAlriRex makes, through the service ObjectFactory finds for the contract.
    /// </summary>
    public class AlriRexTests
    {
        // car entry/exit: the record goes to syn/parkCars signed with the MD5 of the sign URL and key, and the platform's code comes back
        [Fact]
        public void ParkCarIsSyncedSigned()
        {
            using (var platform = new PlatformStandIn("{\"code\":0,\"msg\":\"ok\"}"))
            {
                AppSettings.Set("alrirex.url", platform.Url.TrimEnd('/'));
                AppSettings.Set("alrirex.signUrl", "/syn");
                AppSettings.Set("alrirex.key", "K1");
                AppSettings.Set("alrirex.areaCode", "AC");

                AlriRexResponse res = ObjectFactory.GetService<AlriRexService>().ParkCars(new ParkCarsRequest { CarNo = "A12345", Type = "1" });

                Assert.Equal(0, res.Code);
                // Single also fails the test if the call sent no request or more than one.
                var sent = platform.Requests.Single();
                Assert.Equal("/syn/parkCars", sent.PathAndQuery);
                var body = JObject.Parse(sent.Body);
                Assert.Equal("A12345", (string)body["carNo"]);
                Assert.Equal("AC", (string)body["areaCode"]);
                // The expected sign is the lowercase, dash-free MD5 hex of the method, the sign
                // URL, fixed paging fields and the key, so changing any of the alrirex settings
                // above changes it.
                using (var md5 = MD5.Create())
                    Assert.Equal(BitConverter.ToString(md5.ComputeHash(Encoding.UTF8.GetBytes("POST&/syn&page=1&page_size=100&K1"))).Replace("-", "").ToLower(), (string)body["sign"]);
            }
        }

        // the communicator's start (StartProcess) runs each sync: a lane not yet uploaded goes to syn/parkDevices and is
        // then marked uploaded
        [Fact]
        public void StartUploadsALaneNotYetUploaded()
        {
            using (var platform = new PlatformStandIn("{\"code\":0,\"msg\":\"ok\"}"))
            using (var db = new SqlServerStandIn("Park", "--schemas-under \"" + SqlServerStandIn.Root + "\""))
            {
                AppSettings.Set("db.type", "1");
                AppSettings.Set("db.connection.string.sqlserver", db.ConnectionString + ";Enlist=false");
                AppSettings.Set("alrirex.url", platform.Url.TrimEnd('/'));
                AppSettings.Set("alrirex.signUrl", "/syn");
                AppSettings.Set("alrirex.key", "K1");
                AppSettings.Set("alrirex.areaCode", "AC");
                // Device 61 and controller C61 start without UploadStatus 1, so the controller
                // counts as a lane not yet uploaded.
                db.Scalar("INSERT INTO Pub_DeviceInfo (DeviceID, DeviceName, DeviceTypeID, Status) VALUES (61, 'Lane in', 2, 1)");
                db.Scalar("INSERT INTO Park_Controller (ControllerNo, DeviceID, FullName) VALUES ('C61', 61, 'North entry')");
                var c = DorvirelCommunicatorTests.Create("AlriRex");
                var status = typeof(ClientCommunicator).GetProperty("Status");
                // Status is set through reflection rather than by opening the communicator, and
                // the finally block sets it back to Close even when an assertion fails.
                status.SetValue(c, CommunicatorStatus.Open);
                try
                {
                    // StartProcess returns before the upload is done, so the loop polls up to 100
                    // times at 100 ms each (about 10 s) until some controller has UploadStatus 1.
                    c.GetType().GetMethod("StartProcess", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(c, null);
                    for (int i = 0; i < 100 && Convert.ToInt32(db.Scalar("SELECT count(1) FROM Park_Controller WHERE UploadStatus = 1")) == 0; i++) Thread.Sleep(100);

                    PlatformStandIn.Request sent;
                    // Requests is locked because the sync's own thread may still be adding to it,
                    // and FirstOrDefault is used because other syncs can post to other paths.
                    lock (platform.Requests) sent = platform.Requests.FirstOrDefault(r => r.PathAndQuery == "/syn/parkDevices");
                    Assert.NotNull(sent);
                    Assert.Equal("C61", (string)JObject.Parse(sent.Body)["deviceId"]);
                    Assert.Equal(1, Convert.ToInt32(db.Scalar("SELECT count(1) FROM Park_Controller WHERE ControllerNo = 'C61' AND UploadStatus = 1")));
                }
                finally
                {
                    status.SetValue(c, CommunicatorStatus.Close);
                }
            }
        }
    }
}
