/*
 * Drives ClientCommunicatorLandedor through reflection in two ways. Upload loops run against a
 * local HTTP endpoint until the communicator's Status is FlaggedShutdown, with
 * DorvirelCommunicatorTests supplying Create and RunLoop. Message files are fed straight to the
 * private static OnCreated handler. Upload tests seed park tables in a database built from the
 * listed scripts, point an address setting at the endpoint, and then check the JSON body and query
 * string received. Message tests DES-encrypt JSON under FileKey, which is also set as
 * vake.File.sKey, and check which card call reaches the CATone address.
 */
using System;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Security.Cryptography;
using System.Text;
using System.Threading;
using Newtonsoft.Json.Linq;
using tordenia.os.Communicator.Communicate;
using tordenia.os.Custom.Landedor;
using Tests.Shared;
using Xunit;

namespace Custom.Tests
{
    /// <summary>
    /// ClientCommunicatorLandedor (config.server.flag Landedor): its free-space upload to the Landedor platform, and the
    /// platform's message files (DES-encrypted JSON dropped in FileDirectory) it turns into card calls on the CATone server.
    /// </summary>
    public class LandedorCommunicatorTests
    {
        /// <summary>
        /// FileKey is used both by Encrypt and as the vake.File.sKey setting, so the handler
        /// decrypts with the same key the test encrypts with; DES takes an 8-byte key.
        /// </summary>
        const string FileKey = "k3y8byte";

        // free-space count: total and free spaces go to the platform, signed with the MD5 of the base64 body and the key
        [Fact]
        public void FreeSpaceCountIsUploaded()
        {
            // db.type is set before the database and communicator are created, so data access goes
            // to SQL Server.
            AppSettings.Set("db.type", "1");
            using (var db = new SqlServerStandIn("Park", "005_tordeniaosPark/db", "006_tordeniaosPub/db", "015_MELTERIADAL/db", "079_TordeNiaCardSystemRoleDAL/db", "050_PELVOTODAL/db"))
            using (var platform = new PlatformStandIn("{\"status\":0,\"msg\":\"ok\"}"))
            {
                AppSettings.Set("db.connection.string.sqlserver", db.ConnectionString + ";Enlist=false");
                // The address ends in "?sign" and the signature value is appended to it, giving
                // the /surplus?sign=<md5> path asserted below.
                AppSettings.Set("landedor.upload.UploadRealtimeSurplusCar.address", platform.Url + "surplus?sign");
                // Worked case: 200 spaces with no reserve and the one car in Park_InData give
                // overSpace 199 = 200 − 1.
                db.Scalar("INSERT INTO Park_AreaParams(AreaID, AreaNo, Total, Reserve) VALUES(1, 'A', 200, 0)");
                db.Scalar("INSERT INTO Park_InData(AutoID, CardInID, CardNo, LicensePlate, InDateTime) VALUES(1, 1, 'T-1', 'A12345', '2026-01-20 10:00')");

                DorvirelCommunicatorTests.RunLoop(DorvirelCommunicatorTests.Create("Landedor"), "UploadRealtimeSurplusCar", platform, CommunicatorStatus.FlaggedShutdown);

                var sent = platform.Requests.First();
                var body = JObject.Parse(sent.Body);
                Assert.Equal(200, (int)body["total"]);
                Assert.Equal(199, (int)body["overSpace"]);
                var encrypt = new LandedorEncrypt();
                // The expected signature is recomputed from sent.Body, hashing the base64 of the
                // exact body plus ",key=" and LandedorConfig.key, so it does not depend on JSON
                // field order.
                Assert.Equal("/surplus?sign=" + encrypt.charToMD5(encrypt.charToBase64(sent.Body) + ",key=" + LandedorConfig.key), sent.PathAndQuery);
            }
        }

        // abnormal gate opening: while the platform refuses it (status 1) the upload is retried, but only until shutdown is
        // flagged, which then ends the thread
        [Fact]
        public void RefusedAbnormalOpeningIsRetriedOnlyUntilShutdown()
        {
            AppSettings.Set("db.type", "1");
            using (var db = new SqlServerStandIn("Park", "005_tordeniaosPark/db", "006_tordeniaosPub/db", "046_tordeniaosGate/db"))
            using (var platform = new PlatformStandIn("{\"status\":1,\"msg\":\"busy\"}"))
            {
                AppSettings.Set("db.connection.string.sqlserver", db.ConnectionString + ";Enlist=false");
                AppSettings.Set("landedor.upload.UploadAnomalySwitchingOff.address", platform.Url + "abnormal?sign");
                // The abnormal record is tied to its type name through AbnormalType 5 and to the
                // controller through ControlAddr 3, and its time is the current time.
                db.Scalar("INSERT INTO Sys_TypeList(LangID, SysType, ItemID, ItemName) VALUES(1, 'AbnormalType', 5, '手工开闸')");
                db.Scalar("INSERT INTO Park_Controller(ControllerNo, DeviceID, Address) VALUES('C1', '1', 3)");
                db.Scalar("INSERT INTO Park_AbnormalData(WorkStationNo, ControlAddr, OccurDateTime, AbnormalType, Remark) VALUES('1', 3, @p0, 5, '出口')", DateTime.Now);
                var c = DorvirelCommunicatorTests.Create("Landedor");
                // Status is set to Open through reflection before the loop starts. The loop keeps
                // retrying while the endpoint answers status 1, so it runs on its own thread.
                var status = typeof(ClientCommunicator).GetProperty("Status");
                status.SetValue(c, CommunicatorStatus.Open);
                var loop = new Thread(() => c.GetType().GetMethod("UploadAnomalySwitchingOff", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(c, null)) { IsBackground = true };
                loop.Start();
                // Waits up to 100 × 100 ms for a second request, which shows the refused upload
                // was retried.
                for (int i = 0; i < 100 && platform.Requests.Count < 2; i++) Thread.Sleep(100);
                Assert.True(platform.Requests.Count >= 2);
                status.SetValue(c, CommunicatorStatus.FlaggedShutdown);

                // Join returning within 20 seconds shows the loop ends once Status is
                // FlaggedShutdown; IsBackground stops a stuck loop from keeping the test process
                // alive.
                Assert.True(loop.Join(20000));
            }
        }

        /// <summary>
        /// Encrypts with DES in ECB mode and PKCS7 padding and returns the result as base64, the
        /// form written into message files; ECB ignores the IV that is set.
        /// </summary>
        static string Encrypt(string text)
        {
            using (var des = new DESCryptoServiceProvider { Key = Encoding.UTF8.GetBytes(FileKey), IV = Encoding.UTF8.GetBytes(FileKey), Mode = CipherMode.ECB, Padding = PaddingMode.PKCS7 })
            {
                byte[] plain = Encoding.UTF8.GetBytes(text);
                return Convert.ToBase64String(des.CreateEncryptor().TransformFinalBlock(plain, 0, plain.Length));
            }
        }

        // hands a message file to the communicator's watcher handler, as the FileSystemWatcher does when the file appears
        static void DropMessage(string name, string content, PlatformStandIn platform)
        {
            AppSettings.Set("db.type", "1");
            // A fresh temporary directory per call, with a bak subfolder used as
            // FileDirectoryBackup, keeps one test's files and backups away from another's.
            string dir = Path.Combine(Path.GetTempPath(), "landedor-" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(dir);
            Directory.CreateDirectory(Path.Combine(dir, "bak"));
            AppSettings.Set("FileDirectoryBackup", Path.Combine(dir, "bak") + Path.DirectorySeparatorChar);
            AppSettings.Set("vake.File.sKey", FileKey);
            AppSettings.Set("garrelix.CATone.Address", platform.Url);
            AppSettings.Set("center.pk", "PK1");
            string path = Path.Combine(dir, name);
            File.WriteAllText(path, content);
            // OnCreated takes a sender and FileSystemEventArgs. Passing a null sender and a
            // Created event for the file just written matches a watcher call, and Invoke runs the
            // handler on the test thread before the asserts.
            typeof(tordenia.WSConsole.ClientCommunicatorLandedor).GetMethod("OnCreated", BindingFlags.NonPublic | BindingFlags.Static)
                .Invoke(null, new object[] { null, new FileSystemEventArgs(WatcherChangeTypes.Created, dir, name) });
        }

        // month card added (message 5_, type 0): the card is issued on the CATone server as a monthly card (26) with its validity
        [Fact]
        public void MonthCardMessageIssuesTheCard()
        {
            using (var platform = new PlatformStandIn("{\"Status\":true,\"Message\":\"\"}"))
            {
                // Start and end are milliseconds from the Unix epoch taken in local time, so they
                // map back to local midnight, matching the 00:00:00 StartDate and ExpiryDate
                // asserted.
                long start = (long)(new DateTime(2026, 1, 1) - TimeZone.CurrentTimeZone.ToLocalTime(new DateTime(1970, 1, 1))).TotalMilliseconds;
                long end = (long)(new DateTime(2026, 2, 1) - TimeZone.CurrentTimeZone.ToLocalTime(new DateTime(1970, 1, 1))).TotalMilliseconds;
                DropMessage("5_month.json", Encrypt("{\"monthList\":[{\"type\":0,\"carNo\":\"A12345\",\"startTime\":" + start + ",\"endTime\":" + end + "}]}"), platform);

                var sent = platform.Requests.Single();
                Assert.Equal("/api.aspx/pub.card.add", sent.PathAndQuery);
                var data = JObject.Parse(sent.Body)["data"];
                Assert.Equal("A12345", (string)data["NumNo"]);
                Assert.Equal("26", (string)data["FuncType"]);
                Assert.Equal("2026-01-01 00:00:00", (string)data["Park"]["StartDate"]);
                Assert.Equal("2026-02-01 00:00:00", (string)data["Park"]["ExpiryDate"]);
            }
        }

        // a message file that does not decrypt with the file key is dropped: nothing reaches the CATone server
        [Fact]
        public void UndecryptableMessageIsDropped()
        {
            using (var platform = new PlatformStandIn("{\"Status\":true}"))
            {
                // Valid base64 that is not DES ciphertext, under a 5_ name like a real month
                // message, so decryption is the only thing that differs from the month-card case.
                DropMessage("5_bad.json", Convert.ToBase64String(Encoding.UTF8.GetBytes("not des at all!!")), platform);

                Assert.Empty(platform.Requests);
            }
        }

        // car entry: an entry of the last day not yet sent goes to the platform as an entry record (type 0); once taken
        // it is marked sent (SendFlag 1)
        [Fact]
        public void CarEntryIsUploadedAndMarkedSent()
        {
            AppSettings.Set("db.type", "1");
            using (var db = new SqlServerStandIn("Park", "005_tordeniaosPark/db", "006_tordeniaosPub/db", "015_MELTERIADAL/db", "079_TordeNiaCardSystemRoleDAL/db", "050_PELVOTODAL/db", "046_tordeniaosGate/db"))
            using (var platform = new PlatformStandIn("{\"status\":0,\"msg\":\"ok\"}"))
            {
                AppSettings.Set("db.connection.string.sqlserver", db.ConnectionString + ";Enlist=false");
                AppSettings.Set("landedor.upload.UploadCarInOrOut.address", platform.Url + "inout?sign");
                // InDateTime five minutes back keeps the entry within the last day, and CardInID
                // 61 is the key used below to read SendFlag.
                db.Scalar("INSERT INTO Park_InData(AutoID, CardInID, CardNo, LicensePlate, InDateTime) VALUES(1, 61, 'T-1', 'A12345', @p0)", DateTime.Now.AddMinutes(-5));

                DorvirelCommunicatorTests.RunLoop(DorvirelCommunicatorTests.Create("Landedor"), "UploadCarInOrOut", platform, CommunicatorStatus.FlaggedShutdown);

                var body = JObject.Parse(platform.Requests.First().Body);
                Assert.Equal("0", (string)body["type"]);
                Assert.Equal("A12345", (string)body["list"][0]["carNo"]);
                Assert.Equal(0, (int)body["list"][0]["recordType"]);
                Assert.Equal("1", Convert.ToString(db.Scalar("SELECT SendFlag FROM Park_InData WHERE CardInID = 61")));
            }
        }
    }
}
