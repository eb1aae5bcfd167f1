/*
 * Runs the Velleren communicator's upload loop against a database holding one recent entry, then
 * checks the XML file the loop writes to the configured folder. The settings are written before
 * the communicator is created. Its status is opened by reflection, and the private loop runs on a
 * background thread. The test polls for a file, then closes the status so that the loop ends and
 * the thread can be joined.
 */
using System;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Threading;
using tordenia.os.Communicator.Communicate;
using Tests.Shared;
using Xunit;

namespace Custom.Tests
{
    /// <summary>
    /// ClientCommunicatorVelleren (config.server.flag Velleren): the gate records it writes as XML files to its upload folder
    /// (Velleren.zldz.url) for the FTP server.
    /// </summary>
    public class VellerenTests
    {
        // an entry not yet uploaded is written as a gate record whose behaviour (XW) is "in"
        [Fact]
        public void EntryIsWrittenAsComingIn()
        {
            AppSettings.Set("db.type", "1");
            // A new folder name for each run, so a file left behind by an earlier run cannot
            // satisfy the poll below.
            string dir = Path.Combine(Path.GetTempPath(), "velleren-" + Guid.NewGuid().ToString("N"));
            using (var db = new SqlServerStandIn("Park", "006_tordeniaosPub/db"))
            {
                // Enlist=false keeps SqlClient connections out of any ambient transaction.
                AppSettings.Set("db.connection.string.sqlserver", db.ConnectionString + ";Enlist=false");
                AppSettings.Set("Velleren.zldz.url", dir);
                db.Scalar("INSERT INTO HST_ParkEnter(uid, HZuId, carNumber, actTime, ControllerNo) VALUES('U1', 'H1', 'A12345', @p0, 'C1')", DateTime.Now.AddMinutes(-5));
                var c = DorvirelCommunicatorTests.Create("Velleren");
                var status = typeof(ClientCommunicator).GetProperty("Status");
                // The Join below only returns if the loop ends once this status is set back to
                // Closed.
                status.SetValue(c, CommunicatorStatus.Open);
                var loop = new Thread(() => c.GetType().GetMethod("UploadCarInAndOut", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(c, null)) { IsBackground = true };
                loop.Start();
                // Polls at most 100 times at 100 ms each, about 10 seconds, and stops as soon as
                // the folder exists and holds any file.
                for (int i = 0; i < 100 && !(Directory.Exists(dir) && Directory.GetFiles(dir).Any()); i++) Thread.Sleep(100);
                status.SetValue(c, CommunicatorStatus.Closed);
                // Join returns false if the loop has not ended within 15 seconds of the close.
                Assert.True(loop.Join(15000));

                string xml = File.ReadAllText(Directory.GetFiles(dir).First());
                Assert.Contains("<Cph>A12345</Cph>", xml);
                Assert.Contains("<Xw>in</Xw>", xml);
                Directory.Delete(dir, true);
            }
        }
    }
}
