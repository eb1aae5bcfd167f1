// Stand-in for the access controller maker's WG3000_COMM SDK (wgUdpServerCom, the UDP watch server the controllers report
// to): it binds a UDP socket on the given address and port and queues each datagram received as one record.
using System;
using System.Collections.Concurrent;
using System.Net;
using System.Net.Sockets;

namespace WG3000_COMM.Core
{
    public class wgUdpServerCom : IDisposable
    {
        private readonly UdpClient _udp;
        private readonly ConcurrentQueue<byte[]> _records = new ConcurrentQueue<byte[]>();

        public wgUdpServerCom(string ip, int port)
        {
            try
            {
                IPAddress address;
                if (!IPAddress.TryParse(ip, out address)) address = IPAddress.Any;
                _udp = new UdpClient(new IPEndPoint(address, port));
                _udp.BeginReceive(OnReceive, null);
            }
            catch (SocketException)
            {
                _udp = null;
            }
        }

        /// <summary>Datagrams carry no appended sender address.</summary>
        public bool IncludeIPInfo
        {
            get { return false; }
        }

        public bool IsWatching()
        {
            return _udp != null;
        }

        public int receivedCount()
        {
            return _records.Count;
        }

        public byte[] getRecords()
        {
            byte[] record;
            return _records.TryDequeue(out record) ? record : null;
        }

        private void OnReceive(IAsyncResult ar)
        {
            try
            {
                IPEndPoint remote = null;
                _records.Enqueue(_udp.EndReceive(ar, ref remote));
                _udp.BeginReceive(OnReceive, null);
            }
            catch (ObjectDisposedException)
            {
            }
            catch (SocketException)
            {
            }
        }

        public void Close()
        {
            if (_udp != null) _udp.Close();
        }

        public void Dispose()
        {
            Close();
        }
    }
}
