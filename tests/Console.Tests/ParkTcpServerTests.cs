/*
 * Checks that a park logs in over TCP with its AppSecret. A park row is inserted,
 * CatServerCommunicator is opened on a free port, and one login request is sent over a TcpClient.
 * The reply must parse as a login response package.
 */
using System;
using System.IO;
using System.Net.Sockets;
using System.Transactions;
using tordenia.os.CATone.Server;
using tordenia.os.Communicator.Packages;
using Xunit;

namespace Console.Tests
{
    /// <summary>The park TCP server WSConsoler starts when server.tcp.enabled is set: parks log in with their AppSecret.</summary>
    [Collection("Console")]
    public class ParkTcpServerTests
    {
        readonly ConsoleFixture console;
        public ParkTcpServerTests(ConsoleFixture console) { this.console = console; }

        /// <summary>
        /// The exchange makes one write and one read of up to 1024 bytes, so the whole reply must
        /// arrive in a single read; it is then parsed from position 0.
        /// </summary>
        static Package Exchange(int port, Package request)
        {
            using (var tcp = new TcpClient("127.0.0.1", port))
            {
                // A 60 s receive timeout limits how long a missing reply can hold the test.
                tcp.ReceiveTimeout = 60000;
                var stream = tcp.GetStream();
                byte[] data = request.Pack();
                stream.Write(data, 0, data.Length);
                var buffer = new byte[1024];
                int read = stream.Read(buffer, 0, buffer.Length);
                var received = new byte[read];
                Array.Copy(buffer, received, read);
                int pos = 0;
                return new CatPackageParser().GetPackage(received, ref pos);
            }
        }

        [Fact]
        public void AParkLogsInWithItsAppSecret()
        {
            // committed at once, outside the ambient transaction Mono can leave on the test thread
            using (new TransactionScope(TransactionScopeOption.Suppress))
                console.Db.Scalar("INSERT INTO Cat_AreaParams (AreaId, AreaName, AppKey, AppSecret, IsBack) VALUES (@p0, @p1, @p2, @p3, 0)", 7071, "TcpPark", "tcpkey", "tcpsecret");
            int port = global::Tests.Shared.SqlServerStandIn.FreePort();
            var server = new CatServerCommunicator(port);
            Assert.True(server.Open());
            try
            {
                // Only the type of the reply is checked: a login response, not some other package.
                Assert.IsType<CatLoginResPackage>(Exchange(port, CatLoginReqPackage.Create(7071, "tcpsecret")));
            }
            finally { server.Close(); }
        }
    }
}
