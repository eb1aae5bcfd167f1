using System.Net;
using System.Net.Sockets;
using System.Threading;
using tordenia.os.Communicator;
using tordenia.os.Communicator.Communicate;
using tordenia.os.Communicator.HealthCheck;
using tordenia.os.Communicator.Packages;
using Xunit;

namespace Util.Tests
{
    // The package types both ends of this loopback speak: login and heartbeat.
    internal class LoopbackParser : PackageParser
    {
        protected override Package GetPackageInstance(int commandID)
        {
            switch (commandID)
            {
                case LoginReqPackage.PACKAGE_TYPE: return new LoginReqPackage();
                case LoginResPackage.PACKAGE_TYPE: return new LoginResPackage();
                case HealthCheckReqPackage.PACKAGE_TYPE: return new HealthCheckReqPackage();
                case HealthCheckResPackage.PACKAGE_TYPE: return new HealthCheckResPackage();
                default: return null;
            }
        }
    }

    internal class LoopbackServer : ServerCommunicator
    {
        public string LoggedInClient;
        public readonly ManualResetEventSlim LoginSeen = new ManualResetEventSlim();

        public LoopbackServer(int port) : base(port) { NeedHealthCheck = false; }

        protected override bool ValidateClient(ClientConnection client, Package reqPackage, ref string clientId)
        {
            clientId = ((LoginReqPackage)reqPackage).ParkStationNo;
            LoggedInClient = clientId;
            LoginSeen.Set();
            return true;
        }

        protected override void SaveClientHealthCheckRequest(ClientConnection client, Package reqPackage) { }

        protected override void StartProcess() { }

        public override PackageParser GetPackageParser() { return new LoopbackParser(); }
    }

    internal class LoopbackClient : ClientCommunicator
    {
        public LoopbackClient(int port) : base("127.0.0.1", port) { NeedHealthCheck = false; }

        protected override void StartProcess() { }

        public override PackageParser GetPackageParser() { return new LoopbackParser(); }
    }

    public class CommunicatorTests
    {
        private static int FreePort()
        {
            TcpListener listener = new TcpListener(IPAddress.Loopback, 0);
            listener.Start();
            int port = ((IPEndPoint)listener.LocalEndpoint).Port;
            listener.Stop();
            return port;
        }

        [Fact]
        public void A_client_logs_in_to_the_server_over_loopback()
        {
            // the park's station number, which the console sets at start from system.parkID
            tordenia.os.Util.Config.ParkID = "P000001";
            int port = FreePort();
            LoopbackServer server = new LoopbackServer(port);
            LoopbackClient client = new LoopbackClient(port);
            // as the console's CommunicatorUtil sets a client up
            client.HasPackage = ServerConfig.HasPackage;
            client.NeedLogin = ServerConfig.NeedLogin;
            // as WSConsoler sets the server's: requests wait this long for their responses
            client.Timeout = ServerConfig.PackageConfig.PackageTimeout * 1000;
            server.Timeout = ServerConfig.PackageConfig.PackageTimeout * 1000;
            ManualResetEventSlim loggedIn = new ManualResetEventSlim();
            client.Connecting += (s, e) => { if (e.Type == CommunicatorConnectingType.LoginSuccess) loggedIn.Set(); };
            try
            {
                Assert.True(server.Open());
                client.Open();

                Assert.True(server.LoginSeen.Wait(10000), "the server saw no login request");
                Assert.True(loggedIn.Wait(10000), "the client got no login response");
                Assert.Equal("P000001", server.LoggedInClient);
            }
            finally
            {
                client.Close();
                server.Close();
            }
        }
    }
}
