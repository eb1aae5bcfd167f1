/*
 * Accepts TCP clients on a port and runs each one as a NetworkConnection on its own thread,
 * keeping at most one connection per remote IP address. When a client arrives from an address
 * already in the list, the older connection is reported as removed, disposed and dropped before
 * the new one is added. Every add and remove on _connections holds a lock on the list itself.
 * ConnectionAdd and ConnectionDel bracket each connection's lifetime. Stop disposes all
 * connections and stops the listener, which ends the accept loop in Start.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Net.Sockets;
using System.Net;
using System.Threading;
using TordeNia.CardSystem.Server.Packages;

namespace TordeNia.CardSystem.Server.Network
{
    public class TcpService
    {
        TcpListener listen = null;
        /// <summary>
        /// Connections returns this same list, not a copy.
        /// </summary>
        List<NetworkConnection> _connections = null;

        public event EventHandler<ConnectionEventArgs> ConnectionAdd;
        

        public event EventHandler<ConnectionEventArgs> ConnectionDel;
        

        public event EventHandler<PackageEventArgs> PackageRecieved;

        public event EventHandler<PackageEventArgs> PackageSended;
        

        public IEnumerable<NetworkConnection> Connections
        {
            get
            {
                return _connections;
            }
        }

        public TcpService()
        {
            _connections = new List<NetworkConnection>();
        }

        /// <summary>
        /// Returns only after the listener is stopped: the accept loop runs on the calling thread until then,
        /// so call this from a dedicated thread.
        /// </summary>
        public bool Start(int port)
        {
            this.listen = new TcpListener(IPAddress.Any, port);
            // Set before Start so the port can be bound again while earlier sockets on it are
            // still closing.
            this.listen.Server.SetSocketOption(SocketOptionLevel.Socket, SocketOptionName.ReuseAddress, 1);
            this.listen.Start();

            while (true)
            {
                try
                {
                    var tc = listen.AcceptTcpClient();
                    // One thread per client; it lives as long as that client's connection.
                    Thread t = new Thread(CallBack);
                    t.Start(tc);
                }
                catch (InvalidOperationException)
                {
                    // Once the listener is stopped, the blocked accept fails and is swallowed by
                    // the catch below, and the next accept throws InvalidOperationException; this
                    // is the only exit, so Start returns false.
                    return false;
                }
                catch
                {
                }
            }
        }

        private void CallBack(object tcpClient)
        {
            var client = tcpClient as TcpClient;
            var remote = client.Client.RemoteEndPoint as IPEndPoint;
            if (client.Connected)
            {
                lock (this._connections)
                {
                    // Matching is by IP address only, so a second client from the same IP on a
                    // different port replaces the first.
                    var oldConnection = this._connections.FirstOrDefault((i) => i.Remote.Address.Equals(remote.Address));
                    if (oldConnection != null)
                    {
                        // ConnectionDel is raised before the old connection is disposed, so
                        // handlers can still read its state.
                        this.OnConnectionDel(oldConnection);
                        oldConnection.Dispose();
                        this._connections.Remove(oldConnection);
                    }
                }
                // The using block disposes the connection once Run returns.
                using (var conn = new NetworkConnection(client))
                {
                    lock (this._connections) { this._connections.Add(conn); }
                    this.OnConnectionAdd(conn);
                    // Handlers are attached after ConnectionAdd has fired but before Run, so no
                    // package arrives unobserved.
                    conn.Received += conn_Received;
                    conn.Sended += conn_Sended;
                    // Blocks this thread until the connection ends.
                    conn.Run();
                    lock (this._connections) { this._connections.Remove(conn); }
                    this.OnConnectionDel(conn);
                }
            }
        }

        void conn_Sended(object sender, PackageEventArgs e)
        {            
            OnPackageSended(e);
        }

        void OnPackageRecieved(PackageEventArgs e)
        {
            if (this.PackageRecieved != null)
            {
                this.PackageRecieved(this, e);
            }
        }

        void OnPackageSended(PackageEventArgs e)
        {
            if (this.PackageSended != null)
            {
                this.PackageSended(this, e);
            }
        }

        void OnConnectionAdd(NetworkConnection connection)
        {
            if (this.ConnectionAdd != null)
            {
                ConnectionAdd(this, new ConnectionEventArgs(connection));
            }
        }

        void OnConnectionDel(NetworkConnection connection)
        {
            if (this.ConnectionDel != null)
            {
                this.ConnectionDel(this, new ConnectionEventArgs(connection));
            }
        }

        void conn_Received(object sender, PackageEventArgs e)
        {
            var conn = sender as NetworkConnection;
        }

        public void Stop()
        {
            if (this.listen != null)
            {
                lock (this._connections)
                {
                    if (this.Connections != null && this.Connections.Count() > 0)
                    {
                        // A copy is enumerated so that disposing a connection never iterates the
                        // live list.
                        foreach (var conn in this.Connections.ToList())
                        {
                            conn.Dispose();
                        }
                        this._connections.Clear();
                    }
                }
                // Stopping the listener unblocks AcceptTcpClient in Start, which ends its loop.
                this.listen.Stop();
            }
        }
    }
}
