// Replacement for M2Mqtt's uPLibrary.Networking.M2Mqtt.MqttClient (library not served; MQTTnet 5.x has no net48 build): the members the code calls, as a small MQTT 3.1.1 client over TCP (QoS 0/1/2 receive, keep-alive pings).
using System;
using System.Collections.Generic;
using System.IO;
using System.Net.Security;
using System.Net.Sockets;
using System.Security.Cryptography.X509Certificates;
using System.Text;
using System.Threading;
using uPLibrary.Networking.M2Mqtt.Messages;

namespace uPLibrary.Networking.M2Mqtt
{
    public enum MqttSslProtocols
    {
        None,
        SSLv3,
        TLSv1_0,
        TLSv1_1,
        TLSv1_2
    }

    public class MqttClient
    {
        public delegate void MqttMsgPublishEventHandler(object sender, MqttMsgPublishEventArgs e);
        public delegate void ConnectionClosedEventHandler(object sender, EventArgs e);
        public delegate void MqttMsgSubscribedEventHandler(object sender, MqttMsgSubscribedEventArgs e);
        public delegate void MqttMsgUnsubscribedEventHandler(object sender, MqttMsgUnsubscribedEventArgs e);

        public event MqttMsgPublishEventHandler MqttMsgPublishReceived;
        public event ConnectionClosedEventHandler ConnectionClosed;
        public event MqttMsgSubscribedEventHandler MqttMsgSubscribed;
        public event MqttMsgUnsubscribedEventHandler MqttMsgUnsubscribed;

        private readonly string _host;
        private readonly int _port;
        private readonly bool _secure;
        private readonly X509Certificate _clientCert;
        private readonly MqttSslProtocols _sslProtocol;
        private readonly object _writeLock = new object();
        private TcpClient _tcp;
        private Stream _stream;
        private Timer _pingTimer;
        private int _messageId;
        private volatile bool _closing;

        public MqttClient(string brokerHostName)
            : this(brokerHostName, 1883, false, null, null, MqttSslProtocols.None)
        {
        }

        /// <summary>
        /// caCert is ignored. SslStream gets no validation callback, so the broker's certificate is
        /// checked only against the system's trusted roots.
        /// </summary>
        public MqttClient(string brokerHostName, int brokerPort, bool secure, X509Certificate caCert, X509Certificate clientCert, MqttSslProtocols sslProtocol)
        {
            _host = brokerHostName;
            _port = brokerPort;
            _secure = secure;
            _clientCert = clientCert;
            _sslProtocol = sslProtocol;
        }

        public string ClientId { get; private set; }

        public bool IsConnected { get; private set; }

        public byte Connect(string clientId)
        {
            return Connect(clientId, null, null, true, 60);
        }

        /// <summary>Sends CONNECT and returns the CONNACK return code (0 = accepted).</summary>
        public byte Connect(string clientId, string username, string password, bool cleanSession, ushort keepAlivePeriod)
        {
            ClientId = clientId;
            try
            {
                _tcp = new TcpClient();
                _tcp.Connect(_host, _port);
                _stream = _tcp.GetStream();
                if (_secure)
                {
                    var ssl = new SslStream(_stream, false);
                    var certs = _clientCert == null ? null : new X509CertificateCollection(new[] { _clientCert });
                    ssl.AuthenticateAsClient(_host, certs, ToSslProtocols(_sslProtocol), false);
                    _stream = ssl;
                }
            }
            catch (Exception ex)
            {
                throw new Exceptions.MqttConnectionException("Exception connecting to the broker", ex);
            }

            var body = new List<byte>();
            WriteString(body, "MQTT");
            body.Add(4); // protocol level 3.1.1
            byte flags = 0;
            if (cleanSession) flags |= 0x02;
            if (username != null) flags |= 0x80;
            if (password != null) flags |= 0x40;
            body.Add(flags);
            body.Add((byte)(keepAlivePeriod >> 8));
            body.Add((byte)keepAlivePeriod);
            WriteString(body, clientId ?? "");
            if (username != null) WriteString(body, username);
            if (password != null) WriteString(body, password);
            Send(0x10, body);

            int type;
            byte[] connack = ReadPacket(out type);
            if (connack == null || (type >> 4) != 2 || connack.Length < 2)
                throw new Exceptions.MqttConnectionException("No CONNACK from the broker", null);
            byte code = connack[1];
            if (code == MqttMsgConnack.CONN_ACCEPTED)
            {
                IsConnected = true;
                _closing = false;
                var reader = new Thread(ReadLoop) { IsBackground = true, Name = "M2Mqtt reader" };
                reader.Start();
                if (keepAlivePeriod > 0)
                {
                    int period = keepAlivePeriod * 1000 / 2;
                    _pingTimer = new Timer(_ => { try { Send(0xC0, new List<byte>()); } catch { } }, null, period, period);
                }
            }
            else
            {
                _tcp.Close();
            }
            return code;
        }

        public void Disconnect()
        {
            _closing = true;
            try { Send(0xE0, new List<byte>()); } catch { }
            Shutdown();
        }

        public ushort Subscribe(string[] topics, byte[] qosLevels)
        {
            ushort id = NextMessageId();
            var body = new List<byte> { (byte)(id >> 8), (byte)id };
            for (int i = 0; i < topics.Length; i++)
            {
                WriteString(body, topics[i]);
                body.Add(qosLevels[i]);
            }
            Send(0x82, body);
            return id;
        }

        public ushort Unsubscribe(string[] topics)
        {
            ushort id = NextMessageId();
            var body = new List<byte> { (byte)(id >> 8), (byte)id };
            foreach (var t in topics)
                WriteString(body, t);
            Send(0xA2, body);
            return id;
        }

        public ushort Publish(string topic, byte[] message)
        {
            return Publish(topic, message, MqttMsgBase.QOS_LEVEL_AT_MOST_ONCE, false);
        }

        public ushort Publish(string topic, byte[] message, byte qosLevel, bool retain)
        {
            ushort id = 0;
            var body = new List<byte>();
            WriteString(body, topic);
            if (qosLevel > 0)
            {
                id = NextMessageId();
                body.Add((byte)(id >> 8));
                body.Add((byte)id);
            }
            body.AddRange(message);
            // A QoS 1 or 2 publish is written once, and nothing waits for its PUBACK or PUBCOMP.
            // Unlike M2Mqtt, it is never resent, and no published event is raised.
            Send((byte)(0x30 | (qosLevel << 1) | (retain ? 1 : 0)), body);
            return id;
        }

        private void ReadLoop()
        {
            try
            {
                while (true)
                {
                    int header;
                    byte[] p = ReadPacket(out header);
                    if (p == null) break;
                    switch (header >> 4)
                    {
                        case 3: // PUBLISH
                            int qos = (header >> 1) & 3;
                            int tlen = (p[0] << 8) | p[1];
                            string topic = Encoding.UTF8.GetString(p, 2, tlen);
                            int pos = 2 + tlen;
                            if (qos > 0)
                            {
                                var ack = new List<byte> { p[pos], p[pos + 1] };
                                pos += 2;
                                Send(qos == 1 ? (byte)0x40 : (byte)0x50, ack); // PUBACK / PUBREC
                            }
                            byte[] payload = new byte[p.Length - pos];
                            Array.Copy(p, pos, payload, 0, payload.Length);
                            if (MqttMsgPublishReceived != null)
                                MqttMsgPublishReceived(this, new MqttMsgPublishEventArgs(topic, payload, (header & 0x08) != 0, (byte)qos, (header & 1) != 0));
                            break;
                        case 6: // PUBREL -> PUBCOMP
                            Send(0x70, new List<byte> { p[0], p[1] });
                            break;
                        case 5: // PUBREC (our QoS 2 publish) -> PUBREL
                            Send(0x62, new List<byte> { p[0], p[1] });
                            break;
                        case 9: // SUBACK
                            byte[] granted = new byte[p.Length - 2];
                            Array.Copy(p, 2, granted, 0, granted.Length);
                            if (MqttMsgSubscribed != null)
                                MqttMsgSubscribed(this, new MqttMsgSubscribedEventArgs((ushort)((p[0] << 8) | p[1]), granted));
                            break;
                        case 11: // UNSUBACK
                            if (MqttMsgUnsubscribed != null)
                                MqttMsgUnsubscribed(this, new MqttMsgUnsubscribedEventArgs((ushort)((p[0] << 8) | p[1])));
                            break;
                    }
                }
            }
            catch
            {
            }
            bool wasOpen = IsConnected;
            Shutdown();
            if (wasOpen && !_closing && ConnectionClosed != null)
                ConnectionClosed(this, EventArgs.Empty);
        }

        private void Shutdown()
        {
            IsConnected = false;
            if (_pingTimer != null) { _pingTimer.Dispose(); _pingTimer = null; }
            try { if (_tcp != null) _tcp.Close(); } catch { }
        }

        /// <summary>Reads one control packet; returns its variable header and payload, or null at end of stream.</summary>
        private byte[] ReadPacket(out int header)
        {
            header = _stream.ReadByte();
            if (header < 0) return null;
            int length = 0, multiplier = 1, b;
            do
            {
                b = _stream.ReadByte();
                if (b < 0) return null;
                length += (b & 0x7F) * multiplier;
                multiplier *= 128;
            } while ((b & 0x80) != 0);
            byte[] data = new byte[length];
            int read = 0;
            while (read < length)
            {
                int n = _stream.Read(data, read, length - read);
                if (n <= 0) return null;
                read += n;
            }
            return data;
        }

        private void Send(byte header, List<byte> body)
        {
            var packet = new List<byte>(body.Count + 5) { header };
            int len = body.Count;
            do
            {
                byte d = (byte)(len % 128);
                len /= 128;
                if (len > 0) d |= 0x80;
                packet.Add(d);
            } while (len > 0);
            packet.AddRange(body);
            lock (_writeLock)
            {
                _stream.Write(packet.ToArray(), 0, packet.Count);
                _stream.Flush();
            }
        }

        private static void WriteString(List<byte> buf, string s)
        {
            byte[] b = Encoding.UTF8.GetBytes(s);
            buf.Add((byte)(b.Length >> 8));
            buf.Add((byte)b.Length);
            buf.AddRange(b);
        }

        private ushort NextMessageId()
        {
            // MQTT packet ids run 1..65535
            return (ushort)(Interlocked.Increment(ref _messageId) % 65535 + 1);
        }

        private static System.Security.Authentication.SslProtocols ToSslProtocols(MqttSslProtocols p)
        {
            switch (p)
            {
                case MqttSslProtocols.TLSv1_0: return System.Security.Authentication.SslProtocols.Tls;
                case MqttSslProtocols.TLSv1_1: return System.Security.Authentication.SslProtocols.Tls11;
                case MqttSslProtocols.TLSv1_2: return System.Security.Authentication.SslProtocols.Tls12;
                // SSLv3 and None both become SslProtocols.None, which leaves the choice to the
                // operating system; M2Mqtt asks for SSL 3.0 when given SSLv3.
                default: return System.Security.Authentication.SslProtocols.None;
            }
        }
    }
}

namespace uPLibrary.Networking.M2Mqtt.Exceptions
{
    public class MqttConnectionException : Exception
    {
        public MqttConnectionException(string message, Exception innerException) : base(message, innerException) { }
    }
}
