/*
 * Starts MqttServerCommunicate on a free loopback port with one user name and password, then
 * connects M2Mqtt clients to it. A wrong password and a wrong user name, each differing only in
 * letter case, must be refused. The right pair must be accepted and must raise
 * ClientConnectedHandler with that client's ID. The broker is closed in the finally block so the
 * port is released even when an assertion fails.
 */
using System.Net;
using System.Net.Sockets;
using System.Threading;
using TordeNia.CardSystem.Server.Net45.Communicate.Mqtt;
using uPLibrary.Networking.M2Mqtt;
using uPLibrary.Networking.M2Mqtt.Messages;
using Xunit;

namespace CardServer.Tests
{
    public class MqttBrokerTests
    {
        private static int FreePort()
        {
            // Port 0 lets the operating system pick a free port; the listener is stopped at once
            // so the broker can bind to that port.
            var l = new TcpListener(IPAddress.Loopback, 0);
            l.Start();
            int port = ((IPEndPoint)l.LocalEndpoint).Port;
            l.Stop();
            return port;
        }

        [Fact]
        public void Broker_AcceptsOnlyTheConfiguredUserAndPassword()
        {
            int port = FreePort();
            var broker = new MqttServerCommunicate("127.0.0.1", port, "dev", "secret");
            var connected = new ManualResetEvent(false);
            string connectedId = null;
            broker.ClientConnectedHandler += (s, e) => { connectedId = e.ClientId; connected.Set(); };
            try
            {
                Assert.True(broker.Open());
                // The test waits up to 5 s for Status to become Open, because clients can only
                // connect after that.
                SpinWait.SpinUntil(() => broker.Status == TordeNia.CardSystem.Server.Communicate.CommunicatorStatus.Open, 5000);

                var wrongPassword = new MqttClient("127.0.0.1", port, false, null, null, MqttSslProtocols.None);
                // "Secret" against "secret" must be refused, so the password check is
                // case-sensitive; "Dev" at the next pair checks the user name the same way.
                Assert.NotEqual(MqttMsgConnack.CONN_ACCEPTED, wrongPassword.Connect("c1", "dev", "Secret", true, 30));
                var wrongUser = new MqttClient("127.0.0.1", port, false, null, null, MqttSslProtocols.None);
                Assert.NotEqual(MqttMsgConnack.CONN_ACCEPTED, wrongUser.Connect("c2", "Dev", "secret", true, 30));

                var client = new MqttClient("127.0.0.1", port, false, null, null, MqttSslProtocols.None);
                Assert.Equal(MqttMsgConnack.CONN_ACCEPTED, client.Connect("c3", "dev", "secret", true, 30));
                // The handler can run on another thread, so the test waits on the event before
                // reading connectedId.
                Assert.True(connected.WaitOne(5000));
                Assert.Equal("c3", connectedId);
                client.Disconnect();
            }
            finally
            {
                broker.Close();
            }
        }
    }
}
