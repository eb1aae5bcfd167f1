/*
 * Opens an outgoing TCP connection from a chosen local port to a fixed remote endpoint. Once
 * connected, it hands the socket, the shared send queue and the processor list to a
 * ReadWriteConnection and calls its Run on the same thread. Callers enqueue packages through
 * SendQueue, while Connect blocks until Run returns.
 */
using TordeNia.CardSystem.Server.Packages;
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Linq;
using System.Net;
using System.Net.Sockets;

namespace TordeNia.CardSystem.Server.Network
{
    /// <summary>
    /// 被动连接
    /// </summary>
    public class ClientConnection
    { 
        private IPEndPoint _remote;
        private Int32 _localPort;

        private Socket socket;

        /// <summary>
        /// Packages waiting to be sent; exposed through SendQueue and handed to
        /// ReadWriteConnection.
        /// </summary>
        private BlockingCollection<Package> _sendQueue = new BlockingCollection<Package>();
         
        private List<IProcess> _ps;

        /// <summary>
        /// 构造
        /// </summary>
        /// <param name="ip"></param>
        /// <param name="remotePort"></param>
        /// <param name="localPort"></param>
        public ClientConnection(String ip, Int32 remotePort, Int32 localPort=0)
        { 
            // IPAddress.Parse throws FormatException for text that is not an IP address, so a bad
            // address fails here in the constructor rather than later in Connect.
            this._remote = new IPEndPoint(IPAddress.Parse(ip), remotePort);
            this._localPort = localPort;
            this._ps = new List<IProcess>(); 
        }

        /// <summary>
        /// 打开网络连接
        /// </summary>
        public void Connect()
        {
            // A new socket is created only when none exists or the old one reports not connected,
            // so calling Connect again while connected does nothing.
            if(this.socket == null || !this.socket.Connected)
            { 
                socket = new Socket(AddressFamily.InterNetwork, SocketType.Stream, ProtocolType.Tcp);
                this.socket.SetSocketOption(SocketOptionLevel.Socket, SocketOptionName.DontLinger, true); 
                this.socket.SetSocketOption(SocketOptionLevel.Socket, SocketOptionName.ReuseAddress, 1);
                // Binding before Connect fixes the local port, and the default 0 lets the system
                // pick one. ReuseAddress, set just before, allows binding a port still held by an
                // earlier connection.
                this.socket.Bind(new IPEndPoint(IPAddress.Any, _localPort));
                try
                {
                    this.socket.Connect(_remote);
                    if(this.socket.Connected)
                    {
                        ReadWrite();
                    }
                }
                catch
                {
                }
            }
        }


        protected void ReadWrite()
        {
            // The using block disposes the ReadWriteConnection as soon as Run returns. Exceptions
            // thrown from Run also end in the empty catch in Connect and do not reach the caller.
            using (var conn = new ReadWriteConnection(this.socket, this._sendQueue, this._ps))
            { 
                conn.Run(); 
            }
        }


        /// <summary>
        /// 发送队列
        /// </summary>
        public BlockingCollection<Package> SendQueue
        {
            get 
            { 
                return this._sendQueue;
            }
        }

        /// <summary>
        /// 远程终结点
        /// </summary>
        public IPEndPoint Remote
        {
            get 
            {
                return _remote;
            }
        }
    }
}
