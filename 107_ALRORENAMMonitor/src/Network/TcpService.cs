/*
 * Accepts TCP clients on a port and keeps one NetworkConnection per remote IP address. Start
 * blocks in an accept loop and gives each client its own thread. That thread replaces any existing
 * connection from the same address and registers the new one. It relays the connection's received
 * and sent package events as this service's events, then blocks in Run until the connection ends,
 * and finally unregisters and disposes it. Stop disposes every live connection and stops the
 * listener. _connections is shared across these threads and is changed only under a lock on
 * itself.
 */
using System;
using System.Collections.Generic;
using System.Net;
using System.Net.Sockets;
using System.Threading;
using System.Linq;

namespace ALROREN.AM.Monitor.Network
{
    public class TcpService
    {
        TcpListener listen;

        public event EventHandler<ConnectionEventArgs> ConnectionAdd;
        public event EventHandler<ConnectionEventArgs> ConnectionDel;

        /// <summary>
        /// 队列中以取走
        /// </summary>
        public event EventHandler<PackageEventArgs> PackageRecieved;

        /// <summary>       
        /// 队列中添加
        /// </summary>
        public event EventHandler<PackageEventArgs> PackageSended;

        private List<NetworkConnection> _connections;

        public IEnumerable<NetworkConnection> Connections
        {
            get { return _connections; }
        }

        public TcpService()
        {
            _connections = new List<NetworkConnection>();

        }

        /// <summary>
        /// Returns only after the listener is stopped: it blocks accepting clients and swallows any
        /// other accept error, so it must run on its own thread.
        /// </summary>
        public bool Start(int port)
        {
            //监听端口 建立连接缓冲和读写线程  
            listen = new TcpListener(IPAddress.Any, port);
            // ReuseAddress must be set before Start binds the socket, so it lets the port be
            // reopened right after an earlier listener closed.
            listen.Server.SetSocketOption(SocketOptionLevel.Socket, SocketOptionName.ReuseAddress, 1);
            listen.Start();
            while (true)
            {
                try
                {
                    //接受链接
                    TcpClient tcpClient = listen.AcceptTcpClient();
                    //处理client
                    Thread clientHandler = new Thread(CallBack);
                    clientHandler.Start(tcpClient);
                }
                catch (InvalidOperationException)
                {
                    // Start has no other exit, so false is its only result.
                    return false;
                }
                catch
                {
                }
            }
        }

        private void CallBack(object tcpClient)
        {
            TcpClient client = tcpClient as TcpClient;

            //注意包丢失问题 先联结的 ，还没收到并处理完消息
            //先删除，由新的补上,可能存在丢失
            var ip = client.Client.RemoteEndPoint as IPEndPoint;

            if (client.Connected)
            {
                lock (_connections)
                {
                    // Matching uses the IP address alone, so a new client from the same host, even
                    // on another port, evicts the earlier one. ConnectionDel is raised before the
                    // old connection is disposed.
                    var old = _connections.FirstOrDefault(i => i.Remote.Address.Equals(ip.Address));
                    if (old != null)
                    {
                        this.OnConnectionDel(old);
                        old.Dispose();
                        _connections.Remove(old);
                    }
                }
                // The using block disposes the connection when Run returns or throws. Removal from
                // the list and ConnectionDel run only on a normal return.
                using (NetworkConnection conn = new NetworkConnection(client))
                {
                    //增量事件
                    lock (_connections) { _connections.Add(conn); }
                    OnConnectionAdd(conn);

                    // Handlers are attached before Run, which performs the blocking reads.
                    conn.Received += new EventHandler<PackageEventArgs>(this.conn_Received);
                    conn.Sended += new EventHandler<PackageEventArgs>(this.conn_Sended);
                    //阻塞读取
                    conn.Run();

                    lock (_connections) { _connections.Remove(conn); }
                    OnConnectionDel(conn);
                }
            }
        }

        void conn_Sended(object sender, PackageEventArgs e)
        {
            this.OnPackageSended(e);
        }

        private void OnPackageRecieved(PackageEventArgs e)
        {
            if (this.PackageRecieved != null)
            {
                this.PackageRecieved(this, e);
            }
        }

        private void OnPackageSended(PackageEventArgs e)
        {
            if (this.PackageSended != null)
            {
                this.PackageSended(this, e);
            }
        }

        private void OnConnectionAdd(NetworkConnection connection)
        {
            if (ConnectionAdd != null)
            {
                ConnectionAdd(this, new ConnectionEventArgs(connection));
            }
        }

        private void OnConnectionDel(NetworkConnection connection)
        {
            if (ConnectionDel != null)
            {
                ConnectionDel(this, new ConnectionEventArgs(connection));
            }
        }

        void conn_Received(object sender, PackageEventArgs e)
        {
            var conn = sender as NetworkConnection;
            // Re-raised with this service as the sender.
            this.OnPackageRecieved(e);
        }

        public void Stop()
        {
            // Does nothing until Start has created the listener. Connections are disposed from a
            // copied list while the lock is held, and the list is then cleared; stopping the
            // listener afterwards ends Start's accept loop.
            if (listen != null)
            {
                lock (_connections)
                {
                    if (Connections != null && Connections.Count() > 0)
                    {
                        foreach (var item in Connections.ToList())
                        {

                            item.Dispose();
                        }
                        _connections.Clear();
                    }
                }
                //关闭监听
                listen.Stop();
            }
        }
    }
}
