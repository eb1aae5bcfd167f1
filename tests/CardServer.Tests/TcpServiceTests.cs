/*
 * TcpService.Start blocks in its accept loop, so it runs on a background thread. The test waits
 * until the port is listening, calls Stop, and expects Start to return within 5 s.
 */
using System.Linq;
using System.Net;
using System.Net.NetworkInformation;
using System.Net.Sockets;
using System.Threading;
using TordeNia.CardSystem.Server.Network;
using Xunit;

namespace CardServer.Tests
{
    public class TcpServiceTests
    {
        [Fact]
        public void Start_ReturnsOnceTheServiceIsStopped()
        {
            var probe = new TcpListener(IPAddress.Loopback, 0);
            probe.Start();
            int port = ((IPEndPoint)probe.LocalEndpoint).Port;
            probe.Stop();

            var service = new TcpService();
            var accepting = new Thread(() => service.Start(port)) { IsBackground = true };
            accepting.Start();
            // Polls the active TCP listeners up to 100 times at 50 ms, about 5 s, until the
            // service is bound, so that Stop does not run before Start.
            for (int i = 0; i < 100 && !IPGlobalProperties.GetIPGlobalProperties().GetActiveTcpListeners().Any(ep => ep.Port == port); i++)
                Thread.Sleep(50);

            service.Stop();

            Assert.True(accepting.Join(5000), "the accept loop still runs after Stop");
        }
    }
}
