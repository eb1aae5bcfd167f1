// Replacement for the MQTTnet 3.x broker (IMqttServer; not served for net48): a small MQTT 3.1.1 broker over TCP -
// connect validation, subscribe/unsubscribe with + and # filters, QoS 0/1/2 publish in, QoS 0 delivery out, keep-alive pings, takeover.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Threading;
using System.Threading.Tasks;
using MQTTnet.Client.Receiving;
using MQTTnet.Protocol;

namespace MQTTnet.Server
{
    public interface IMqttServer : IApplicationMessageReceiver
    {
        IMqttServerStartedHandler StartedHandler { get; set; }
        IMqttServerClientConnectedHandler ClientConnectedHandler { get; set; }
        IMqttServerClientDisconnectedHandler ClientDisconnectedHandler { get; set; }
        IMqttServerClientSubscribedTopicHandler ClientSubscribedTopicHandler { get; set; }
        Task StartAsync(IMqttServerOptions options);
        Task StopAsync();
        Task<MqttClientPublishResult> PublishAsync(MqttApplicationMessage applicationMessage);
    }

    public class MqttServer : IMqttServer
    {
        private readonly object _sync = new object();
        private readonly Dictionary<string, Session> _sessions = new Dictionary<string, Session>();
        private TcpListener _listener;
        private IMqttServerOptions _options;

        public IMqttServerStartedHandler StartedHandler { get; set; }
        public IMqttServerClientConnectedHandler ClientConnectedHandler { get; set; }
        public IMqttServerClientDisconnectedHandler ClientDisconnectedHandler { get; set; }
        public IMqttServerClientSubscribedTopicHandler ClientSubscribedTopicHandler { get; set; }
        public IMqttApplicationMessageReceivedHandler ApplicationMessageReceivedHandler { get; set; }

        public Task StartAsync(IMqttServerOptions options)
        {
            return Task.Run(() =>
            {
                if (_listener != null) throw new InvalidOperationException("The MQTT server is already started.");
                _options = options;
                _listener = new TcpListener(options.BoundIPAddress, options.Port);
                _listener.Start(options.ConnectionBacklog);
                new Thread(AcceptLoop) { IsBackground = true, Name = "MQTT server" }.Start();
                if (StartedHandler != null) StartedHandler.HandleServerStarted(EventArgs.Empty);
            });
        }

        public Task StopAsync()
        {
            return Task.Run(() =>
            {
                var l = _listener;
                _listener = null;
                if (l != null) l.Stop();
                List<Session> all;
                lock (_sync) { all = _sessions.Values.ToList(); _sessions.Clear(); }
                foreach (var s in all) s.Close();
            });
        }

        public Task<MqttClientPublishResult> PublishAsync(MqttApplicationMessage applicationMessage)
        {
            return Task.Run(() =>
            {
                // the server's own messages reach the received handler too, with no client id
                RaiseReceived(null, applicationMessage);
                return new MqttClientPublishResult { ReceiverCount = Deliver(applicationMessage) };
            });
        }

        private void AcceptLoop()
        {
            var listener = _listener;
            while (listener != null)
            {
                TcpClient client;
                try { client = listener.AcceptTcpClient(); }
                catch { break; }
                new Thread(() => Serve(client)) { IsBackground = true, Name = "MQTT session" }.Start();
            }
        }

        private void Serve(TcpClient tcp)
        {
            var session = new Session(tcp);
            var disconnectType = MqttClientDisconnectType.NotClean;
            try
            {
                int header;
                byte[] p = Session.ReadPacket(session.Stream, out header);
                if (p == null || (header >> 4) != 1) { tcp.Close(); return; }
                if (!Connect(session, p)) return;

                while (true)
                {
                    p = Session.ReadPacket(session.Stream, out header);
                    if (p == null) break;
                    int type = header >> 4;
                    if (type == 14) { disconnectType = MqttClientDisconnectType.Clean; break; }
                    Handle(session, type, header, p);
                }
            }
            catch
            {
            }
            if (session.ClientId == null) return;
            lock (_sync)
            {
                Session current;
                if (_sessions.TryGetValue(session.ClientId, out current) && current == session)
                    _sessions.Remove(session.ClientId);
                else if (session.TakenOver)
                    disconnectType = MqttClientDisconnectType.Takeover;
            }
            session.Close();
            if (ClientDisconnectedHandler != null)
                ClientDisconnectedHandler.HandleClientDisconnected(new MqttServerClientDisconnectedEventArgs(session.ClientId, disconnectType, session.Endpoint));
        }

        private bool Connect(Session session, byte[] p)
        {
            int pos = 0;
            Session.ReadString(p, ref pos); // protocol name
            pos++;                           // protocol level
            byte flags = p[pos++];
            int keepAlive = (p[pos] << 8) | p[pos + 1];
            pos += 2;
            var ctx = new MqttConnectionValidatorContext { ClientId = Session.ReadString(p, ref pos), ReasonCode = MqttConnectReasonCode.Success };
            // The will topic and will message are only read to move past them. MQTTnet publishes a
            // client's will when that client drops without DISCONNECT, but this stub never sends
            // it.
            if ((flags & 0x04) != 0)
            {
                Session.ReadString(p, ref pos); // will topic
                Session.ReadString(p, ref pos); // will message
            }
            if ((flags & 0x80) != 0) ctx.Username = Session.ReadString(p, ref pos);
            if ((flags & 0x40) != 0) ctx.Password = Session.ReadString(p, ref pos);
            if (string.IsNullOrEmpty(ctx.ClientId)) ctx.ClientId = Guid.NewGuid().ToString("N");

            if (_options.ConnectionValidator != null)
                _options.ConnectionValidator.ValidateConnection(ctx);
            if (ctx.ReasonCode != MqttConnectReasonCode.Success)
            {
                // MQTT 3.1.1 return codes: 4 bad user name or password, 5 not authorised
                byte rc = ctx.ReasonCode == MqttConnectReasonCode.BadUserNameOrPassword ? (byte)4 : (byte)5;
                session.Send(0x20, new byte[] { 0, rc });
                session.Close();
                return false;
            }
            if (keepAlive > 0) session.Tcp.ReceiveTimeout = keepAlive * 1500;

            session.ClientId = ctx.ClientId;
            Session old;
            lock (_sync)
            {
                _sessions.TryGetValue(ctx.ClientId, out old);
                // Each CONNECT gets a new Session with empty subscriptions, and the clean-session
                // bit in flags is never read. So no subscription survives a reconnect, whereas
                // MQTTnet keeps a session's subscriptions when clean session is off.
                _sessions[ctx.ClientId] = session;
            }
            if (old != null) { old.TakenOver = true; old.Close(); }
            session.Send(0x20, new byte[] { 0, 0 });
            if (ClientConnectedHandler != null)
                ClientConnectedHandler.HandleClientConnected(new MqttServerClientConnectedEventArgs(ctx.ClientId));
            return true;
        }

        private void Handle(Session session, int type, int header, byte[] p)
        {
            int pos = 0;
            switch (type)
            {
                case 3: // PUBLISH
                    var qos = (MqttQualityOfServiceLevel)((header >> 1) & 3);
                    string topic = Session.ReadString(p, ref pos);
                    if (qos != MqttQualityOfServiceLevel.AtMostOnce)
                    {
                        session.Send(qos == MqttQualityOfServiceLevel.AtLeastOnce ? (byte)0x40 : (byte)0x50, new[] { p[pos], p[pos + 1] });
                        pos += 2;
                    }
                    var msg = new MqttApplicationMessage
                    {
                        Topic = topic,
                        Payload = p.Skip(pos).ToArray(),
                        QualityOfServiceLevel = qos,
                        Retain = (header & 1) != 0
                    };
                    RaiseReceived(session.ClientId, msg);
                    Deliver(msg);
                    break;
                case 6: // PUBREL
                    session.Send(0x70, new[] { p[0], p[1] });
                    break;
                case 8: // SUBSCRIBE
                    var granted = new List<byte> { p[0], p[1] };
                    pos = 2;
                    var filters = new List<MqttTopicFilter>();
                    while (pos < p.Length)
                    {
                        var f = new MqttTopicFilter { Topic = Session.ReadString(p, ref pos), QualityOfServiceLevel = (MqttQualityOfServiceLevel)(p[pos++] & 3) };
                        lock (session.Subscriptions) session.Subscriptions.Add(f.Topic);
                        filters.Add(f);
                        // The SUBACK grants the QoS that each filter asked for, even though
                        // Deliver sends every match at QoS 0.
                        granted.Add((byte)f.QualityOfServiceLevel);
                    }
                    session.Send(0x90, granted.ToArray());
                    if (ClientSubscribedTopicHandler != null)
                        foreach (var f in filters)
                            ClientSubscribedTopicHandler.HandleClientSubscribedTopic(new MqttServerClientSubscribedTopicEventArgs(session.ClientId, f));
                    break;
                case 10: // UNSUBSCRIBE
                    pos = 2;
                    while (pos < p.Length)
                    {
                        string t = Session.ReadString(p, ref pos);
                        lock (session.Subscriptions) session.Subscriptions.Remove(t);
                    }
                    session.Send(0xB0, new[] { p[0], p[1] });
                    break;
                case 12: // PINGREQ
                    session.Send(0xD0, new byte[0]);
                    break;
            }
        }

        private void RaiseReceived(string clientId, MqttApplicationMessage msg)
        {
            var h = ApplicationMessageReceivedHandler;
            if (h != null) h.Handle(new MqttApplicationMessageReceivedEventArgs(clientId, msg));
        }

        private int Deliver(MqttApplicationMessage msg)
        {
            List<Session> targets;
            lock (_sync) targets = _sessions.Values.ToList();
            var body = new List<byte>();
            Session.WriteString(body, msg.Topic);
            body.AddRange(msg.Payload ?? new byte[0]);
            byte[] packet = body.ToArray();
            int count = 0;
            foreach (var s in targets)
            {
                bool match;
                lock (s.Subscriptions) match = s.Subscriptions.Any(f => TopicMatches(f, msg.Topic));
                if (!match) continue;
                // Every match gets a QoS 0 PUBLISH (header 0x30, no packet identifier), whatever
                // QoS the message or the subscription has. MQTTnet delivers at the lower of the
                // two.
                try { s.Send(0x30, packet); count++; } catch { }
            }
            return count;
        }

        /// <summary>MQTT filter match: + is one level, # the rest.</summary>
        internal static bool TopicMatches(string filter, string topic)
        {
            string[] f = filter.Split('/');
            string[] t = topic.Split('/');
            for (int i = 0; i < f.Length; i++)
            {
                if (f[i] == "#") return true;
                if (i >= t.Length) return false;
                if (f[i] != "+" && f[i] != t[i]) return false;
            }
            return f.Length == t.Length;
        }

        private class Session
        {
            private readonly object _writeLock = new object();

            public Session(TcpClient tcp)
            {
                Tcp = tcp;
                Stream = tcp.GetStream();
                Endpoint = tcp.Client.RemoteEndPoint == null ? null : tcp.Client.RemoteEndPoint.ToString();
            }

            public TcpClient Tcp { get; private set; }
            public Stream Stream { get; private set; }
            public string Endpoint { get; private set; }
            public string ClientId { get; set; }
            public bool TakenOver { get; set; }
            public HashSet<string> Subscriptions { get; } = new HashSet<string>();

            public void Send(byte header, byte[] body)
            {
                var packet = new List<byte>(body.Length + 5) { header };
                int len = body.Length;
                do
                {
                    byte d = (byte)(len % 128);
                    len /= 128;
                    if (len > 0) d |= 0x80;
                    packet.Add(d);
                } while (len > 0);
                packet.AddRange(body);
                lock (_writeLock) Stream.Write(packet.ToArray(), 0, packet.Count);
            }

            public void Close()
            {
                try { Tcp.Close(); } catch { }
            }

            public static byte[] ReadPacket(Stream stream, out int header)
            {
                header = stream.ReadByte();
                if (header < 0) return null;
                int length = 0, multiplier = 1, b;
                do
                {
                    b = stream.ReadByte();
                    if (b < 0) return null;
                    length += (b & 0x7F) * multiplier;
                    multiplier *= 128;
                } while ((b & 0x80) != 0);
                var data = new byte[length];
                int read = 0;
                while (read < length)
                {
                    int n = stream.Read(data, read, length - read);
                    if (n <= 0) return null;
                    read += n;
                }
                return data;
            }

            public static string ReadString(byte[] p, ref int pos)
            {
                int len = (p[pos] << 8) | p[pos + 1];
                string s = Encoding.UTF8.GetString(p, pos + 2, len);
                pos += 2 + len;
                return s;
            }

            public static void WriteString(List<byte> buf, string s)
            {
                byte[] b = Encoding.UTF8.GetBytes(s);
                buf.Add((byte)(b.Length >> 8));
                buf.Add((byte)b.Length);
                buf.AddRange(b);
            }
        }
    }
}
