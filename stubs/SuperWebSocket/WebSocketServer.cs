// Replacement for SuperWebSocket's WebSocketServer and WebSocketSession (library not served): an RFC 6455
// text-message server on the framework's TcpListener, SslStream and SHA-1.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Security;
using System.Net.Sockets;
using System.Security.Cryptography;
using System.Security.Cryptography.X509Certificates;
using System.Text;
using System.Threading;
using SuperSocket.SocketBase;
using SuperSocket.SocketBase.Config;
using SuperSocket.SocketEngine;

namespace SuperWebSocket
{
    public delegate void SessionHandler<TSession>(TSession session);

    public delegate void SessionHandler<TSession, TParam>(TSession session, TParam value);

    public class ListenerInfo
    {
        public IPEndPoint EndPoint { get; internal set; }
    }

    public class WebSocketServer
    {
        private readonly Dictionary<string, WebSocketSession> _sessions = new Dictionary<string, WebSocketSession>();
        private ServerConfig _config;
        private X509Certificate2 _certificate;
        private TcpListener _listener;
        private Thread _acceptThread;

        public event SessionHandler<WebSocketSession> NewSessionConnected;
        public event SessionHandler<WebSocketSession, string> NewMessageReceived;
        public event SessionHandler<WebSocketSession, CloseReason> SessionClosed;

        public ListenerInfo[] Listeners { get; private set; }

        /// <summary>
        /// rootConfig and socketServerFactory are ignored in this stub, and Setup only loads the
        /// certificate and resolves the endpoint; SuperWebSocket builds its socket server from
        /// them.
        /// </summary>
        public bool Setup(RootConfig rootConfig, ServerConfig config, SocketServerFactory socketServerFactory)
        {
            _config = config;
            try
            {
                if (config.Certificate != null && !string.IsNullOrEmpty(config.Certificate.FilePath))
                {
                    _certificate = new X509Certificate2(config.Certificate.FilePath, config.Certificate.Password);
                }
                IPAddress ip = string.IsNullOrEmpty(config.Ip) || config.Ip == "Any" ? IPAddress.Any : IPAddress.Parse(config.Ip);
                Listeners = new[] { new ListenerInfo { EndPoint = new IPEndPoint(ip, config.Port) } };
                return true;
            }
            catch (Exception)
            {
                return false;
            }
        }

        /// <summary>
        /// Mode, buffer sizes, keep-alive settings, SyncSend and ClearIdleSession are never applied
        /// here, so idle sessions stay open and UDP is not served, unlike SuperSocket, which
        /// applies these settings.
        /// </summary>
        public bool Start()
        {
            if (Listeners == null) return false;
            try
            {
                _listener = new TcpListener(Listeners[0].EndPoint);
                _listener.Start(_config.ListenBacklog > 0 ? _config.ListenBacklog : 100);
                Listeners[0].EndPoint = (IPEndPoint)_listener.LocalEndpoint;
            }
            catch (SocketException)
            {
                return false;
            }
            _acceptThread = new Thread(AcceptLoop) { IsBackground = true, Name = "WebSocketServer " + _config.Name };
            _acceptThread.Start();
            return true;
        }

        public void Stop()
        {
            TcpListener listener = _listener;
            _listener = null;
            if (listener != null) listener.Stop();
            foreach (WebSocketSession session in GetAllSessions())
            {
                session.Close(CloseReason.ServerShutdown);
            }
        }

        public IEnumerable<WebSocketSession> GetAllSessions()
        {
            lock (_sessions) return _sessions.Values.ToList();
        }

        public IEnumerable<WebSocketSession> GetSessions(Func<WebSocketSession, bool> critera)
        {
            return GetAllSessions().Where(critera);
        }

        private void AcceptLoop()
        {
            while (_listener != null)
            {
                TcpClient client;
                try
                {
                    client = _listener.AcceptTcpClient();
                }
                catch (Exception)
                {
                    return;
                }
                if (_config.MaxConnectionNumber > 0 && GetAllSessions().Count() >= _config.MaxConnectionNumber)
                {
                    client.Close();
                    continue;
                }
                new Thread(() => Serve(client)) { IsBackground = true }.Start();
            }
        }

        private void Serve(TcpClient client)
        {
            WebSocketSession session = null;
            CloseReason reason = CloseReason.ClientClosing;
            try
            {
                Stream stream = client.GetStream();
                // TLS turns on whenever a certificate file was loaded and Security is never read,
                // whereas SuperSocket chooses the TLS protocol from Security.
                if (_certificate != null)
                {
                    SslStream ssl = new SslStream(stream, false);
                    ssl.AuthenticateAsServer(_certificate);
                    stream = ssl;
                }
                session = Handshake(client, stream);
                if (session == null) return;
                lock (_sessions) _sessions[session.SessionID] = session;
                if (NewSessionConnected != null) NewSessionConnected(session);

                string text;
                while ((text = session.ReadMessage()) != null)
                {
                    if (NewMessageReceived != null) NewMessageReceived(session, text);
                }
                if (session.CloseReason.HasValue) reason = session.CloseReason.Value;
            }
            catch (Exception)
            {
                reason = session != null && session.CloseReason.HasValue ? session.CloseReason.Value : CloseReason.SocketError;
            }
            finally
            {
                client.Close();
                if (session != null)
                {
                    session.Connected = false;
                    lock (_sessions) _sessions.Remove(session.SessionID);
                    if (SessionClosed != null) SessionClosed(session, reason);
                }
            }
        }

        private static WebSocketSession Handshake(TcpClient client, Stream stream)
        {
            // The request head ends with an empty line.
            StringBuilder head = new StringBuilder();
            while (!head.ToString().EndsWith("\r\n\r\n"))
            {
                int b = stream.ReadByte();
                if (b < 0) return null;
                head.Append((char)b);
                if (head.Length > 16384) return null;
            }
            string[] lines = head.ToString().Split(new[] { "\r\n" }, StringSplitOptions.RemoveEmptyEntries);
            string[] requestLine = lines[0].Split(' ');
            Dictionary<string, string> headers = new Dictionary<string, string>(StringComparer.OrdinalIgnoreCase);
            foreach (string line in lines.Skip(1))
            {
                int colon = line.IndexOf(':');
                if (colon > 0) headers[line.Substring(0, colon).Trim()] = line.Substring(colon + 1).Trim();
            }
            string key;
            // Any request carrying a Sec-WebSocket-Key is accepted; Sec-WebSocket-Version and
            // Upgrade are not checked and no subprotocol is negotiated, whereas SuperWebSocket
            // picks its protocol handler from Sec-WebSocket-Version.
            if (requestLine.Length < 2 || !headers.TryGetValue("Sec-WebSocket-Key", out key))
            {
                byte[] bad = Encoding.ASCII.GetBytes("HTTP/1.1 400 Bad Request\r\nConnection: close\r\n\r\n");
                stream.Write(bad, 0, bad.Length);
                return null;
            }
            string accept;
            using (SHA1 sha1 = SHA1.Create())
            {
                accept = Convert.ToBase64String(sha1.ComputeHash(Encoding.ASCII.GetBytes(key + "258EAFA5-E914-47DA-95CA-C5AB0DC85B11")));
            }
            byte[] response = Encoding.ASCII.GetBytes("HTTP/1.1 101 Switching Protocols\r\nUpgrade: websocket\r\nConnection: Upgrade\r\nSec-WebSocket-Accept: " + accept + "\r\n\r\n");
            stream.Write(response, 0, response.Length);

            string host;
            headers.TryGetValue("Host", out host);
            return new WebSocketSession(stream, Guid.NewGuid().ToString(), requestLine[1], host, (IPEndPoint)client.Client.RemoteEndPoint);
        }
    }

    public class WebSocketSession
    {
        private readonly Stream _stream;
        private readonly object _sendLock = new object();

        internal WebSocketSession(Stream stream, string sessionId, string path, string host, IPEndPoint remoteEndPoint)
        {
            _stream = stream;
            SessionID = sessionId;
            Path = path;
            Host = host;
            RemoteEndPoint = remoteEndPoint;
            Connected = true;
        }

        public string SessionID { get; private set; }
        public string Path { get; private set; }
        public string Host { get; private set; }
        public IPEndPoint RemoteEndPoint { get; private set; }
        public bool Connected { get; internal set; }
        internal CloseReason? CloseReason { get; private set; }

        public void Send(string message)
        {
            SendFrame(0x1, Encoding.UTF8.GetBytes(message));
        }

        public void Close()
        {
            Close(SuperSocket.SocketBase.CloseReason.ServerClosing);
        }

        internal void Close(CloseReason reason)
        {
            if (!Connected) return;
            CloseReason = reason;
            try
            {
                SendFrame(0x8, new byte[0]);
            }
            catch (Exception)
            {
            }
            Connected = false;
            _stream.Close();
        }

        private void SendFrame(int opcode, byte[] payload)
        {
            using (MemoryStream frame = new MemoryStream())
            {
                frame.WriteByte((byte)(0x80 | opcode));
                if (payload.Length < 126)
                {
                    frame.WriteByte((byte)payload.Length);
                }
                else if (payload.Length <= ushort.MaxValue)
                {
                    frame.WriteByte(126);
                    frame.WriteByte((byte)(payload.Length >> 8));
                    frame.WriteByte((byte)payload.Length);
                }
                else
                {
                    frame.WriteByte(127);
                    for (int i = 7; i >= 0; i--) frame.WriteByte((byte)((long)payload.Length >> (8 * i)));
                }
                frame.Write(payload, 0, payload.Length);
                lock (_sendLock)
                {
                    _stream.Write(frame.GetBuffer(), 0, (int)frame.Length);
                    _stream.Flush();
                }
            }
        }

        /// <summary>Next text message, or null once the client closes the connection.</summary>
        internal string ReadMessage()
        {
            MemoryStream message = new MemoryStream();
            while (true)
            {
                byte[] head = ReadExactly(2);
                if (head == null) return null;
                bool fin = (head[0] & 0x80) != 0;
                int opcode = head[0] & 0x0F;
                long length = head[1] & 0x7F;
                if (length == 126)
                {
                    byte[] ext = ReadExactly(2);
                    if (ext == null) return null;
                    length = (ext[0] << 8) | ext[1];
                }
                else if (length == 127)
                {
                    byte[] ext = ReadExactly(8);
                    if (ext == null) return null;
                    length = 0;
                    for (int i = 0; i < 8; i++) length = (length << 8) | ext[i];
                }
                byte[] mask = (head[1] & 0x80) != 0 ? ReadExactly(4) : null;
                byte[] payload = ReadExactly((int)length);
                if (payload == null) return null;
                if (mask != null)
                {
                    for (int i = 0; i < payload.Length; i++) payload[i] ^= mask[i % 4];
                }

                if (opcode == 0x8)
                {
                    Close(SuperSocket.SocketBase.CloseReason.ClientClosing);
                    return null;
                }
                if (opcode == 0x9)
                {
                    SendFrame(0xA, payload);
                    continue;
                }
                if (opcode == 0xA) continue;

                // Binary and continuation frames are decoded as UTF-8 text and passed to
                // NewMessageReceived here, whereas SuperWebSocket raises NewDataReceived for
                // binary messages.
                message.Write(payload, 0, payload.Length);
                if (fin) return Encoding.UTF8.GetString(message.ToArray());
            }
        }

        private byte[] ReadExactly(int count)
        {
            byte[] buffer = new byte[count];
            int read = 0;
            while (read < count)
            {
                int n;
                try
                {
                    n = _stream.Read(buffer, read, count - read);
                }
                catch (Exception)
                {
                    return null;
                }
                if (n <= 0) return null;
                read += n;
            }
            return buffer;
        }
    }
}
