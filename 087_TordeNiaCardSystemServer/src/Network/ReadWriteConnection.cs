/*
 * Drives one socket with two threads over a single NetworkStream. Read decodes packages, offers
 * each one to the IProcess list until a processor returns true, then raises Received. Write takes
 * packages from a blocking queue supplied by the caller, writes and flushes each one, then raises
 * Sended. Run blocks until either loop ends and signals reset, then aborts both threads and
 * disposes the stream, which also closes the socket. Send only enqueues the package; it does not
 * wait for a reply.
 */
using TordeNia.CardSystem.Server.Packages;
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Net.Sockets;
using System.Threading;

namespace TordeNia.CardSystem.Server.Network
{
    public class ReadWriteConnection : IDisposable
    {
        private Socket socket;
        private List<IProcess> actions;
        /// <summary>
        /// Signalled by whichever loop ends first, so the loss of either direction ends the whole
        /// connection.
        /// </summary>
        private AutoResetEvent reset;        
        public event EventHandler<PackageEventArgs> Received;
        public event EventHandler<PackageEventArgs> Sended;
        /// <summary>
        /// Supplied by the caller, so packages added before Run are written once the writer starts.
        /// </summary>
        private BlockingCollection<Package> _sendQueue;
        public BlockingCollection<Package> SendQueue
        {
            get
            {
                return this._sendQueue;
            }
        }

        public ReadWriteConnection(Socket socket, BlockingCollection<Package> sendQueue, List<IProcess> ps)
        {
            this.socket = socket;
            this._sendQueue = sendQueue;
            reset = new AutoResetEvent(false);                        
            actions = ps;
        }

        public void Run()
        {
            // A socket that is not connected returns at once without starting any thread.
            if (this.socket.Connected)
            {                
                // The stream owns the socket, so disposing it at the end of Run closes the socket
                // too.
                using (var ns = new NetworkStream(this.socket, true))
                {
                    Thread tRead = new Thread(Read);
                    tRead.Start(ns);
                    Thread tWrite = new Thread(Write);
                    tWrite.Start(ns);

                    reset.WaitOne();
                    // Both threads must be aborted because the other loop may be blocked
                    // indefinitely in ReadPackage or in Take.
                    tRead.Abort();
                    tWrite.Abort();
                }
            }
        }

        private void Read(object stream)
        {
            using (var reader = new PackageStreamReader(stream as NetworkStream))
            {
                while (true)
                {
                    try
                    {
                        // A null package means the stream has ended, which stops the reader.
                        var package = reader.ReadPackage();
                        if (package != null)
                        {
                            foreach (var process in actions)
                            {
                                // The first processor that returns true stops the chain; Received
                                // is raised either way.
                                if (process.Process(package))
                                {
                                    break;
                                }
                            }
                            OnReceived(package);                            
                        }
                        else
                        {
                            break;
                        }
                    }
                    catch (Exception ex)
                    {
                        // Errors go only to the debug output, then the reader stops.
                        System.Diagnostics.Debug.WriteLine(ex.Message);
                        break;
                    }
                }
            }
            this.reset.Set();
        }

        private void Write(object stream)
        {
            using(var writer = new PackageStreamWriter(stream as NetworkStream))
            {
                while (true)
                {
                    Package s = null;
                    // Take blocks with no timeout; if the write then fails, the package just taken
                    // is not put back in the queue.
                    s = _sendQueue.Take();
                    try
                    {
                        writer.WritePackage(s);
                        writer.Flush();
                        OnSended(s);
                    }
                    catch (Exception ex)
                    {
                        System.Diagnostics.Debug.WriteLine(ex.Message);
                        break;
                    }
                }
            }
            this.reset.Set();
        }

        /// <summary>
        /// The timeout is ignored and the result is always null; delivery happens later on the
        /// writer thread.
        /// </summary>
        public Package Send(Package p, int timeout = 2000)
        {
            SendQueue.Add(p);           
            return null;
        }

        protected void OnReceived(Package p)
        {
            if (this.Received != null)
            {
                this.Received(this, new PackageEventArgs(p));
            }
        }

        protected void OnSended(Package p)
        {
            if (this.Sended != null)
            {
                this.Sended(this, new PackageEventArgs(p));
            }
        }

        /// <summary>
        /// Closes the socket directly, whether or not Run has already closed it through the stream.
        /// </summary>
        public void Dispose()
        {
            if (this.socket != null)
            {
                this.socket.Close();
                this.socket.Dispose();
            }
        }
    }
}
