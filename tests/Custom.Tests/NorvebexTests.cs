using System;
using System.Collections.Generic;
using System.Net;
using System.Net.Sockets;
using System.Reflection;
using System.Runtime.Remoting.Messaging;
using System.Runtime.Remoting.Proxies;
using Newtonsoft.Json.Linq;
using tordenia.os.Communicator.Communicate;
using tordenia.os.Util;
using tordenia.os.Pub.Sync.HstParkEnter;
using tordenia.WSConsole;
using Tests.Shared;
using Xunit;
using CommunicatorUtil = tordenia.WSConsole.CommunicatorUtil;

namespace Custom.Tests
{
    /// <summary>
    /// The console's Norvebex communicator (config.server.flag Norvebex): the Dortavia centre upload, record by record,
    /// confirmed records moved to history, records the centre does not confirm marked failed for its retry thread.
    /// </summary>
    public class NorvebexTests
    {
        // an entry-record service that records the calls made to it and answers each with 1
        sealed class RecordingService<T> : RealProxy
        {
            public readonly List<string> Calls = new List<string>();
            public RecordingService() : base(typeof(T)) { }
            public T Service => (T)GetTransparentProxy();

            public override IMessage Invoke(IMessage msg)
            {
                var call = (IMethodCallMessage)msg;
                Calls.Add(call.MethodName + "(" + string.Join(",", call.InArgs) + ")");
                object ret = ((MethodInfo)call.MethodBase).ReturnType == typeof(int) ? (object)1 : null;
                return new ReturnMessage(ret, null, 0, call.LogicalCallContext, call);
            }
        }

        static ClientCommunicator Create()
        {
            AppSettings.Set("config.server.flag", "Norvebex");
            try { return CommunicatorUtil.CreateCommunicator("127.0.0.1", PlatformStandIn.FreePort(), ConsoleJoinTests.HeadlessLog()); }
            finally { AppSettings.Set("config.server.flag", ""); }
        }

        [Fact]
        public void FlagPicksTheNorvebexCommunicator()
        {
            Assert.IsType<ClientCommunicatorNorvebex>(Create());
        }

        // an entry the centre does not confirm (here: no connection to it) is marked failed, state 2, which the
        // retry thread's failed list reads; it is not counted as sent
        [Fact]
        public void UnconfirmedEntryIsMarkedFailed()
        {
            var c = Create();
            var records = new RecordingService<HstParkEnterService>();
            var upload = typeof(ClientCommunicatorNorvebex).GetMethod("UploadParkingEnter", BindingFlags.NonPublic | BindingFlags.Instance,
                null, new[] { typeof(HstParkEnterService), typeof(HstParkEnterModel) }, null);

            int sent = (int)upload.Invoke(c, new object[] { records.Service, new HstParkEnterModel { AutoId = 7, Uid = "U7", CarNumber = "A12345" } });

            Assert.Equal(0, sent);
            Assert.Equal(new[] { "UpdateUploadStatus(7,2)" }, records.Calls.ToArray());
        }
            // an entry the centre confirms (result 1 for its seqno) goes up as package 131 with the record in businessLogList,
        // and is marked sent: moved from HST_ParkEnter to HST_ParkEnterHistory
        [Fact]
        public void ConfirmedEntryIsMovedToHistory()
        {
            AppSettings.Set("db.type", "1");
            using (var db = new SqlServerStandIn("Park", "006_tordeniaosPub/db"))
            using (var centre = new Centre())
            {
                AppSettings.Set("db.connection.string.sqlserver", db.ConnectionString + ";Enlist=false");
                db.Scalar("INSERT INTO HST_ParkEnter(uid, carNumber, actTime, parkingSpotId) VALUES('U9', 'A12345', '2024-01-02 08:30:00', 'S1')");
                AppSettings.Set("config.server.flag", "Norvebex");
                try
                {
                    var c = CommunicatorUtil.CreateCommunicator("127.0.0.1", centre.Port, ConsoleJoinTests.HeadlessLog());
                    c.Timeout = 1000;
                    // the connection alone: the communicator's own handler (which would start all its worker threads once
                    // connected) is left off, so only the entry upload below talks to the centre
                    var conn = typeof(ClientCommunicator).GetField("_clientConnection", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(c);
                    conn.GetType().GetField("Received", BindingFlags.NonPublic | BindingFlags.Instance).SetValue(conn, null);
                    conn.GetType().GetMethod("Open").Invoke(conn, null);
                    for (int i = 0; i < 50 && conn.GetType().GetProperty("Status").GetValue(conn).ToString() != "Connected"; i++) System.Threading.Thread.Sleep(100);
                    var upload = typeof(ClientCommunicatorNorvebex).GetMethod("UploadParkingEnter", BindingFlags.NonPublic | BindingFlags.Instance,
                        null, new[] { typeof(HstParkEnterService), typeof(bool) }, null);

                    upload.Invoke(c, new object[] { ObjectFactory.GetService<HstParkEnterService>(), false });
                    c.Close();
                }
                finally { AppSettings.Set("config.server.flag", ""); }

                var sent = JObject.Parse(centre.Received[0]);
                Assert.Equal("131", (string)sent["code"]);
                Assert.Equal("U9", (string)sent["uid"]);
                Assert.Equal("A12345", (string)sent["businessLogList"][0]["carNumber"]);
                Assert.Equal(0L, Convert.ToInt64(db.Scalar("SELECT COUNT(*) FROM HST_ParkEnter")));
                Assert.Equal("U9", db.Scalar("SELECT uid FROM HST_ParkEnterHistory WHERE carNumber = 'A12345'"));
            }
        }

        /// <summary>
        /// The centre on 127.0.0.1 (a free port): takes each package (4-byte body length, 1-byte flag, JSON body) and
        /// answers it with a confirmation of its seqno and code, result 1.
        /// </summary>
        sealed class Centre : IDisposable
        {
            readonly TcpListener listener = new TcpListener(IPAddress.Loopback, 0);
            public readonly List<string> Received = new List<string>();
            public int Port => ((IPEndPoint)listener.LocalEndpoint).Port;

            public Centre()
            {
                listener.Start();
                new System.Threading.Thread(Serve) { IsBackground = true }.Start();
            }

            void Serve()
            {
                try
                {
                    using (var client = listener.AcceptTcpClient())
                    using (var stream = client.GetStream())
                        while (true)
                        {
                            byte[] head = Read(stream, 5);
                            string json = System.Text.Encoding.UTF8.GetString(Read(stream, ExternalBitConverter.ToInt32(head, 0)));
                            lock (Received) Received.Add(json);
                            var req = JObject.Parse(json);
                            var reply = new JObject { ["seqno"] = req["seqno"], ["code"] = req["code"], ["commResponse"] = new JObject { ["result"] = "1", ["msg"] = "ok" } };
                            byte[] body = System.Text.Encoding.UTF8.GetBytes(reply.ToString(Newtonsoft.Json.Formatting.None));
                            // answered a moment later, as over a network: 082's connection takes a request as waiting only after
                            // it has written it, and on a busy one-core run an answer sent at once came before that and was dropped
                            System.Threading.Thread.Sleep(200);
                            // one write for the whole package: the console's parser takes a package from one read
                            byte[] package = new byte[5 + body.Length];
                            ExternalBitConverter.GetBytes(body.Length, 4).CopyTo(package, 0);
                            body.CopyTo(package, 5);
                            stream.Write(package, 0, package.Length);
                        }
                }
                catch (Exception) { }
            }

            static byte[] Read(NetworkStream stream, int n)
            {
                var buf = new byte[n];
                for (int got = 0, r; got < n; got += r)
                    if ((r = stream.Read(buf, got, n - got)) == 0) throw new System.IO.EndOfStreamException();
                return buf;
            }

            public void Dispose() => listener.Stop();
        }
    }
}
