// Stand-in for the ATLComLib Communicate coclass (the vendor's COM TCP link to the card-system communication server, through
// which the controllers' packets come and go): a TCP connection to ip:port, one message a line (the packed hex string the
// callers hand over); it reconnects after a drop, as the component keeps its link.
using System;
using System.Collections.Generic;
using System.IO;
using System.Net.Sockets;
using System.Text;
using System.Threading;

namespace ATLComLib
{
    public class Communicate : ICommunicate
    {
        /// <summary>Not connected (status 0 means connected to the callers).</summary>
        public const int NotConnected = 1;

        readonly Queue<string> _received = new Queue<string>();
        string _ip;
        int _port;
        TcpClient _client;
        StreamWriter _writer;
        bool _closed;

        /// <summary>localPort is the address the callers stamp on their packets as source; the link itself needs only ip:port.</summary>
        public void Connect(string ipAddr, short port, short localPort, ref int retVal, ref int retAddr)
        {
            _ip = ipAddr;
            _port = (ushort)port;
            bool connected = TryConnect();
            new Thread(ReadLines) { IsBackground = true, Name = "ATLComLib.Communicate" }.Start();
            retVal = 0;
            retAddr = connected ? 0 : NotConnected;
        }

        public void Close()
        {
            lock (_received)
            {
                _closed = true;
                Drop();
                Monitor.PulseAll(_received);
            }
        }

        public void SendMsg(string msgBuf, int msgLen, ref int retVal)
        {
            retVal = Write(new[] { msgBuf }) ? 0 : -1;
        }

        /// <summary>Waits up to timeout ms (negative: until one comes) for the next message; none gives null.</summary>
        public void GetMsg(ref string msgBuf, ref int timeout)
        {
            msgBuf = null;
            DateTime end = timeout < 0 ? DateTime.MaxValue : DateTime.Now.AddMilliseconds(timeout);
            lock (_received)
            {
                while (_received.Count == 0 && !_closed)
                {
                    if (end == DateTime.MaxValue) Monitor.Wait(_received);
                    else
                    {
                        TimeSpan left = end - DateTime.Now;
                        if (left <= TimeSpan.Zero || !Monitor.Wait(_received, left)) break;
                    }
                }
                if (_received.Count > 0) msgBuf = _received.Dequeue();
            }
        }

        public void GetConnectStatus(ref int status)
        {
            lock (_received) status = _writer != null ? 0 : NotConnected;
        }

        /// <summary>
        /// Sends the messages msgBuf joins with split and waits up to timeout ms for their replies (a reply has the request's
        /// command and comes from its destination); retMsgBuf holds the replies joined with split, an empty place where none
        /// came, and retVal how many came. Messages that answer none of them go to GetMsg.
        /// </summary>
        public void MultipleSendMsg(string msgBuf, ref string retMsgBuf, string split, int timeout, ref int retVal)
        {
            var waiting = new Waiting { Requests = msgBuf.Split(new[] { split }, StringSplitOptions.None) };
            waiting.Replies = new string[waiting.Requests.Length];
            lock (_received) _waiting.Add(waiting);
            if (Write(waiting.Requests))
            {
                DateTime end = DateTime.Now.AddMilliseconds(timeout);
                lock (_received)
                {
                    while (waiting.Count < waiting.Requests.Length && !_closed)
                    {
                        TimeSpan left = end - DateTime.Now;
                        if (left <= TimeSpan.Zero || !Monitor.Wait(_received, left)) break;
                    }
                }
            }
            lock (_received) _waiting.Remove(waiting);
            retVal = waiting.Count;
            retMsgBuf = waiting.Count == 0 ? string.Empty : string.Join(split, waiting.Replies);
        }

        /// <summary>The requests of a MultipleSendMsg call and the replies come so far.</summary>
        class Waiting
        {
            public string[] Requests;
            public string[] Replies;
            public int Count;
        }

        readonly List<Waiting> _waiting = new List<Waiting>();

        /// <summary>Gives a message that came to the call waiting for it as a reply, else to GetMsg (under the lock).</summary>
        void Arrived(string msg)
        {
            foreach (var w in _waiting)
            {
                for (int i = 0; i < w.Requests.Length; i++)
                {
                    if (w.Replies[i] == null && Answers(msg, w.Requests[i]))
                    {
                        w.Replies[i] = msg;
                        w.Count++;
                        Monitor.PulseAll(_received);
                        return;
                    }
                }
            }
            _received.Enqueue(msg);
            Monitor.PulseAll(_received);
        }

        /// <summary>Header of a packed frame (hex of F5, verify, length, source, destination, flow, command...; FA 05 / FA 0A stand for F5 / FA).</summary>
        static byte[] Header(string hex)
        {
            var bytes = new List<byte>();
            try
            {
                for (int i = 0; i + 1 < hex.Length && bytes.Count < 13; i += 2)
                {
                    byte b = Convert.ToByte(hex.Substring(i, 2), 16);
                    if (bytes.Count > 0 && b == 0xFA && i + 3 < hex.Length)
                    {
                        i += 2;
                        b = Convert.ToByte(hex.Substring(i, 2), 16) == 0x05 ? (byte)0xF5 : (byte)0xFA;
                    }
                    bytes.Add(b);
                }
            }
            catch (FormatException) { }
            return bytes.ToArray();
        }

        static bool Answers(string reply, string request)
        {
            byte[] a = Header(reply), q = Header(request);
            return a.Length == 13 && q.Length == 13
                && a[11] == q[11] && a[12] == q[12]      // command
                && a[5] == q[7] && a[6] == q[8];         // from the request's destination
        }

        bool TryConnect()
        {
            var client = new TcpClient();
            try
            {
                client.Connect(_ip, _port);
            }
            catch (Exception)   // refused, unreachable, or no address set
            {
                client.Close();
                return false;
            }
            lock (_received)
            {
                if (_closed) { client.Close(); return false; }
                _client = client;
                _writer = new StreamWriter(client.GetStream(), new UTF8Encoding(false)) { AutoFlush = true, NewLine = "\n" };
            }
            return true;
        }

        void ReadLines()
        {
            while (!_closed)
            {
                TcpClient client;
                lock (_received) client = _client;
                if (client == null)
                {
                    Thread.Sleep(1000);
                    TryConnect();
                    continue;
                }
                try
                {
                    var reader = new StreamReader(client.GetStream(), Encoding.UTF8);
                    string line;
                    while ((line = reader.ReadLine()) != null)
                    {
                        line = line.Trim();
                        if (line.Length == 0) continue;
                        lock (_received) Arrived(line);
                    }
                }
                catch (Exception) { }   // the link dropped or was closed
                lock (_received)
                {
                    if (_client == client) Drop();
                }
            }
        }

        bool Write(IEnumerable<string> messages)
        {
            lock (_received)
            {
                if (_writer == null) return false;
                try
                {
                    foreach (string m in messages) _writer.WriteLine(m);
                    return true;
                }
                catch (IOException) { Drop(); }
                catch (ObjectDisposedException) { Drop(); }
                return false;
            }
        }

        void Drop()
        {
            if (_client != null) _client.Close();
            _client = null;
            _writer = null;
        }
    }
}
