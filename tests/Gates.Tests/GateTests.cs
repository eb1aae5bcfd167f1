/*
 * Drives the gate-controller code of NORLALIX on the shared SQL Server fixture. MonitorServer is
 * fed two hex-encoded frames over a TCP link and must store an IO record and an event record and
 * acknowledge both. Package tests round-trip frames through BytePack. The upgrade services run
 * against a GateController whose Answer function scripts each reply and whose Sent list records
 * the commands in order. A center JSON reply and a DAL row with a large AutoID are also checked.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Threading;
using NORLALIX.Business;
using NORLALIX.Business.Monitor;
using NORLALIX.DeviceDeploy.Models;
using NORLALIX.Packages;
using TordeNia.CardSystem.Function;
using Xunit;

namespace Gates.Tests
{
    [Collection("SqlServer")]
    public class GateTests
    {
        readonly SqlServerFixture db;
        public GateTests(SqlServerFixture db) { this.db = db; }

        /// <summary>
        /// GetSingle gives the first column of the first row, converted here to int.
        /// </summary>
        static int Count(string sql)
        {
            return Convert.ToInt32(DbHelperMSSQL.GetSingle(sql));
        }

        [Fact]
        public void MonitorServer_StoresTheIoAndEventRecordsAGateUploadsOverTheLink_AndAcknowledgesThem()
        {
            // Address 5 is the gate the frames below come from, so the stored records carry
            // ControllerNo G05.
            db.Exec("insert into Gat2_Controller(ControllerNo, Address, FullName) values ('G05', 5, 'gate 5')");
            // the card-system communication server of App.config (ServerIP:ServerPort), which the ATLComLib link connects to
            var server = new TcpListener(IPAddress.Loopback, int.Parse(System.Configuration.ConfigurationManager.AppSettings["ServerPort"]));
            // The listener starts before MonitorServer so that the link's connection attempt finds
            // it.
            server.Start();
            MonitorServer.Instance().Start();
            try
            {
                // The link is accepted asynchronously so the wait can be capped at 10 seconds.
                var accept = server.AcceptTcpClientAsync();
                Assert.True(accept.Wait(10000), "the monitor server's link did not connect");
                using (var link = accept.Result)
                {
                    // Without this timeout, the ReadLine in the ack loop would block forever if
                    // the acks never came.
                    link.ReceiveTimeout = 5000;
                    var reader = new StreamReader(link.GetStream());
                    var writer = new StreamWriter(link.GetStream()) { AutoFlush = true, NewLine = "\n" };
                    // IO record (byte 0 not 0x80): reader 2, card material 1, card 12345678, 2026-01-02 03:04:05
                    var data = new byte[15];
                    // 0x21 is area 1 with reader 2 in bits 4-6, which matches the reader mapping
                    // checked in the next test.
                    data[0] = 0x21;
                    data[2] = 0x01;
                    // Bytes 3 to 10 hold the card, and the stored CardID is these 8 bytes as 16
                    // hex digits.
                    new byte[] { 0, 0, 0, 0, 0x12, 0x34, 0x56, 0x78 }.CopyTo(data, 3);
                    // The time is sent as seconds since 1970, and the stored IODateTime is
                    // expected to equal the same local time.
                    int seconds = (int)(new DateTime(2026, 1, 2, 3, 4, 5) - new DateTime(1970, 1, 1)).TotalSeconds;
                    // The seconds go into bytes 11 to 14, most significant byte first.
                    data[11] = (byte)(seconds >> 24); data[12] = (byte)(seconds >> 16); data[13] = (byte)(seconds >> 8); data[14] = (byte)seconds;
                    // event record (byte 0 is 0x80): fire signal set
                    var status = (byte[])data.Clone();
                    // A copy of the IO data with byte 0 changed to 0x80, marking it an event; byte
                    // 1 set to 1 is the fire signal.
                    status[0] = 0x80;
                    status[1] = 0x01;
                    // one message a line, the packed frame in hex, as the gate controllers' packets come over the link
                    writer.WriteLine(string.Concat(GateController.Frame(0x3282, 2, 0, 5, 0, data).Select(b => b.ToString("x2"))));
                    writer.WriteLine(string.Concat(GateController.Frame(0x3282, 2, 0, 5, 0, status).Select(b => b.ToString("x2"))));

                    var acks = 0;
                    // Lines that are not such acks are skipped; if two acks do not arrive,
                    // ReadLine times out and the test fails.
                    while (acks < 2)
                    {
                        var p = new TordeNia.CardSystem.Server.Packages.ParkStringPack().UnPack(reader.ReadLine());
                        if (p.Command == 0x3282 && p.DestAddr == 5) acks++;
                    }
                    // Waits up to 50 times 100 ms for the event row, since acks can arrive before
                    // the rows are saved.
                    for (int i = 0; i < 50 && Count("select count(1) from Gat2_EventRecord where ControllerNo='G05'") == 0; i++)
                        Thread.Sleep(100);

                    var row = DbHelperMSSQL.Query("select * from Gat2_IORecord where ControllerNo='G05'").Tables[0].Rows[0];
                    Assert.Equal("0000000012345678", row["CardID"].ToString());
                    Assert.Equal(2, Convert.ToInt32(row["InOutFlag"]));
                    Assert.Equal(new DateTime(2026, 1, 2, 3, 4, 5), Convert.ToDateTime(row["IODateTime"]));
                    Assert.Equal(1, Count("select count(1) from Gat2_IORecord where ControllerNo='G05'"));
                    Assert.True(Convert.ToBoolean(DbHelperMSSQL.GetSingle("select FireSignal from Gat2_EventRecord where ControllerNo='G05'")));
                }
            }
            finally
            {
                // Closing the server, the communication layer and the listener releases the
                // configured port for later runs.
                MonitorServer.Instance().Close();
                TordeNia.CardSystem.Server.Communicate.CommunicateFactory.CloseCommunicate();
                server.Stop();
            }
        }

        [Fact]
        public void IoRecord_ReaderNumber_TellsTheReadersOfTheTwoBoardsApart()
        {
            // Packs a two-byte data frame and unpacks it through BytePack as an X3282ReqPackage to
            // read its ReaderNo.
            Func<byte, int> readerNo = b => new TordeNia.CardSystem.Server.Packages.BytePack()
                .UnPack(GateController.Frame(0x3282, 2, 0, 5, 0, new byte[] { b, 0 })).Create<X3282ReqPackage>().ReaderNo;
            // byte 0: area (board) in bits 0-3, reader in bits 4-6; readers are numbered 1-8 as in Gat2_Reader
            Assert.Equal(2, readerNo(0x21));
            // 0x12 is area 2, reader 1. Area 1's readers come first, so area 2's reader 1 is 4 + 1
            // = 5, and 0x21 gives 0 + 2 = 2.
            Assert.Equal(5, readerNo(0x12));
        }

        [Fact]
        public void CardParameterPackage_SendsTheUserNameInItsTenByteField_SpacePadded()
        {
            // the name is the frame's last 10 bytes
            Func<X320DReqPackage, string> sent = p =>
            {
                // The package is packed with BytePack so the name can be read back from the raw
                // bytes.
                byte[] frame = new TordeNia.CardSystem.Server.Packages.BytePack().Pack(p);
                return System.Text.Encoding.ASCII.GetString(frame, frame.Length - 10, 10);
            };
            var req = new X320DReqPackage { UserName = "ABCDEFGHIJKL" };
            // A 12-character name is cut to its first 10 characters.
            Assert.Equal("ABCDEFGHIJ", sent(req));
            req.UserName = "Li";
            // "Li" is padded with 8 spaces to fill the 10 bytes.
            Assert.Equal("Li        ", sent(req));
        }

        [Fact]
        public void MainBoardUpgrade_SwitchesToUpgradeMode_SendsTheSectorsAndEnds()
        {
            string file = Path.GetTempFileName();
            // A 130-byte program file.
            File.WriteAllBytes(file, Enumerable.Range(0, 130).Select(i => (byte)(i % 0x70)).ToArray());
            using (var gate = new GateController())
            {
                int sectorQueries = 0;
                // The first 0x1343 status query answers NORMAL_RUN and every later one answers
                // UPGRADING; every other command gets an empty reply with status 0.
                gate.Answer = p => p.Command == 0x1343
                    ? GateController.Reply(p, 0, new[] { (byte)(sectorQueries++ == 0 ? SectorProgStatus.NORMAL_RUN : SectorProgStatus.UPGRADING) })
                    : GateController.Reply(p, 0, new byte[0]);
                var progress = new List<ControllerDownloadProgressEventArgs>();
                var service = new MainControllerUpgradeService(new List<ControllerDevice> { new ControllerDevice { Address = 7 } }, file, null);
                service.ProgressChanged += (s, e) => progress.Add(e);

                service.Download();

                // Query, switch with 0x1003, query again, three 0x1333 data sends for the 130
                // bytes, then 0x1003 to end.
                Assert.Equal(new ushort[] { 0x1343, 0x1003, 0x1343, 0x1333, 0x1333, 0x1333, 0x1003 }, gate.Sent.Select(p => p.Command).ToArray());
                Assert.True(progress.Last().Success);
            }
            File.Delete(file);
        }

        [Fact]
        public void MainBoardUpgrade_StopsWhenTheBoardHasNoProgram()
        {
            string file = Path.GetTempFileName();
            File.WriteAllBytes(file, new byte[10]);
            using (var gate = new GateController())
            {
                // Every reply reports no program.
                gate.Answer = p => GateController.Reply(p, 0, new[] { (byte)SectorProgStatus.NONE });
                var progress = new List<ControllerDownloadProgressEventArgs>();
                var service = new MainControllerUpgradeService(new List<ControllerDevice> { new ControllerDevice { Address = 7 } }, file, null);
                service.ProgressChanged += (s, e) => progress.Add(e);

                service.Download();

                // After NONE the service sends nothing more to the board.
                Assert.Equal(new ushort[] { 0x1343 }, gate.Sent.Select(p => p.Command).ToArray());
                Assert.False(progress.Single().Success);
            }
            File.Delete(file);
        }

        [Fact]
        public void Upgrade_AFirstDeviceThatCannotStart_DoesNotStopTheNextDevice()
        {
            string file = Path.GetTempFileName();
            File.WriteAllBytes(file, new byte[10]);
            using (var gate = new GateController())
            {
                // driver board: the first device refuses the start request, the second takes start, prepare, the data and the end
                int starts = 0;
                // Only the first 0x32B0 gets reply status 1. The && short-circuits, so starts
                // counts only 0x32B0 commands.
                gate.Answer = p => GateController.Reply(p, (byte)(p.Command == 0x32B0 && starts++ == 0 ? 1 : 0), new byte[0]);
                var progress = new List<ControllerDownloadProgressEventArgs>();
                var driver = new DriverBoardUpgradeService(new List<ControllerDevice> { new ControllerDevice { Address = 7 }, new ControllerDevice { Address = 8 } }, 1, file, null);
                driver.ProgressChanged += (s, e) => progress.Add(e);

                driver.Download();

                // Device 7 gets a single refused 0x32B0. Device 8 gets 0x32B0, 0x32B1, 0x32B2 and
                // a closing 0x32B0.
                Assert.Equal(new ushort[] { 0x32B0, 0x32B0, 0x32B1, 0x32B2, 0x32B0 }, gate.Sent.Select(p => p.Command).ToArray());
                Assert.False(progress.First().Success);
                Assert.True(progress.Last().Success);

                // main board: the first device has no program, the second is already in upgrade mode
                gate.Sent.Clear();
                // Counts the 0x1343 queries across both devices, so only device 7's query answers
                // NONE.
                int queries = 0;
                gate.Answer = p => p.Command == 0x1343
                    ? GateController.Reply(p, 0, new[] { (byte)(queries++ == 0 ? SectorProgStatus.NONE : SectorProgStatus.UPGRADING) })
                    : GateController.Reply(p, 0, new byte[0]);
                progress.Clear();
                var main = new MainControllerUpgradeService(new List<ControllerDevice> { new ControllerDevice { Address = 7 }, new ControllerDevice { Address = 8 } }, file, null);
                main.ProgressChanged += (s, e) => progress.Add(e);

                main.Download();

                // Device 7 stops after its query. Device 8 is already UPGRADING, so there is no
                // 0x1003 switch before its single 0x1333 for the 10-byte file, followed by 0x1003
                // to end.
                Assert.Equal(new ushort[] { 0x1343, 0x1343, 0x1333, 0x1003 }, gate.Sent.Select(p => p.Command).ToArray());
                Assert.False(progress.First().Success);
                Assert.True(progress.Last().Success);
            }
            File.Delete(file);
        }

        [Fact]
        public void CenterReply_WithoutData_OrWithAPlainValueAsData_IsRead()
        {
            var bare = NORLALIX.Business.SDK.CaCenter.ResJsonPacket.Create(Newtonsoft.Json.Linq.JObject.Parse("{\"status\":true,\"message\":\"\",\"code\":0}"));
            Assert.True(bare.Status);
            // A reply with no data key leaves Data null.
            Assert.Null(bare.Data);

            var plain = NORLALIX.Business.SDK.CaCenter.ResJsonPacket.Create(Newtonsoft.Json.Linq.JObject.Parse("{\"status\":true,\"message\":\"\",\"code\":0,\"data\":\"ok\"}"));
            // A plain string as data is kept and reads back as "ok".
            Assert.Equal("ok", plain.Data.ToString());
        }

        [Fact]
        public void MainController_WithAutoIdAbove255_IsLoadedAndDeleted()
        {
            // AutoID 300 does not fit in one byte.
            db.Exec("insert into Gat2_MainCtrl(AutoID, MainCtrlNo, Address) values (300, 'M300', 3)");
            var dal = new NORLALIX.DAL.Gat2_MainCtrl();

            Assert.Equal("M300", dal.GetModel(300).MainCtrlNo);
            Assert.True(dal.Delete(300));
            Assert.Equal(0, Count("select count(1) from Gat2_MainCtrl where AutoID = 300"));
        }
    }
}
