/*
 * Relays each card response to every TCP client connected on a given port. The constructor starts
 * a background thread that listens on all addresses and adds each accepted client to a shared
 * list. Process runs on the caller's thread: it locks that list, writes the packed response to
 * each connected client, and drops clients that are disconnected or whose write throws. Dispose
 * stops the thread, closes every client and closes the listening socket.
 */
using ALROREN.AM.Monitor.Acss;
using ALROREN.AM.Monitor.Acss.Models;
using TordeNia.CardSystem.Server.Packages;
using TordeNia.CardSystem.Server.Packages.Acss;
using System;
using System.Collections.Generic;
using System.Threading;
using System.Net;
using System.Net.Sockets;
using System.Linq;

namespace ALROREN.AM.Monitor.Handlers.AcssProcesses
{
    public class Relay2282AcssProcess : I2282AcssProcess,IDisposable
    {
        private Thread _work;
        private int _port;
        private TcpListener _listener;
        private IList<TcpClient> _clients;

        public Relay2282AcssProcess(int port)
        {
            _port = port;
            _clients = new List<TcpClient>();
            _work = new Thread(Work);
            _work.IsBackground = true;
            _work.Start();
        }

        private void Work()
        {
            _listener = new TcpListener(IPAddress.Any, _port);
            // With DontLinger set, closing the listening socket does not wait for unsent data.
            _listener.Server.SetSocketOption(SocketOptionLevel.Socket, SocketOptionName.DontLinger, true);
            _listener.Start();
            while (true)
            {
                try
                {
                    // A failed accept is swallowed and the loop goes on, so one bad connection
                    // does not stop the listener.
                    var client = _listener.AcceptTcpClient();
                    lock (_clients)
                    {
                        _clients.Add(client);
                    }
                }
                catch { }
            }
        }

        public void Process(DoorDevice device, X2282ResPackage package)
        {
            // Clients to drop are gathered here and removed after the loop, because removing from
            // _clients while it is being enumerated would throw.
            var list = new List<TcpClient>();
            lock (_clients)
            {
                foreach (var client in _clients)
                {
                    if (client.Connected)
                    {
                        try
                        {
                            var stream = client.GetStream();
                            var pack = new BytePack();
                            var bytes = pack.Pack(package);
                            stream.Write(bytes, 0, bytes.Length);
                            stream.Flush();
                        }
                        catch (Exception)
                        {
                            // A write failure marks the client for removal but does not stop
                            // delivery to the remaining clients.
                            list.Add(client);
                        }
                    }
                    else
                    {
                        try
                        {
                            client.Close();
                        }
                        catch { }
                        list.Add(client);
                    }
                }

                foreach (var item in list)
                {
                    _clients.Remove(item);
                }
            }
        }

        public void Dispose()
        {
            if (_work != null)
            {
                try
                {
                    // Any exception from aborting is ignored, so the clients and the socket are
                    // still closed.
                    _work.Abort();
                }
                catch { }
            }
            foreach (var client in _clients)
            {
                client.Close();
            }
            _clients.Clear();
            if (_listener != null)
            {
                if (_listener.Server != null)
                {
                    _listener.Server.Close();
                }
            }
        }
    }
}
