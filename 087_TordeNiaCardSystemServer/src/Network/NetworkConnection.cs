/*
 * Wraps an accepted TcpClient in two worker threads. One thread reads frames with
 * PackageStreamReader, passes each package to the registered processors and raises Received. The
 * other takes packages from a bounded send queue, writes them with PackageStreamWriter and raises
 * Sended. Run blocks its caller until either loop ends, which is signalled through a shared
 * AutoResetEvent, and then aborts both threads.
 */
using TordeNia.CardSystem.Server.Packages;
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Threading;

namespace TordeNia.CardSystem.Server.Network
{
    using TordeNia.CardSystem.Server.Packages;
    using System;
    using System.Collections.Concurrent;
    using System.Collections.Generic;
    using System.Net;
    using System.Net.Sockets;
    using System.Threading;

    /// <summary>
    /// 为TCP连接提供数据流和数据报流的网络连接对象
    /// </summary>
    public class NetworkConnection : IDisposable
    {
        private TcpClient client;
        private List<IProcess> actions;
        /// <summary>
        /// Set by whichever of Read or Write finishes first, and Run waits on it to learn that the
        /// connection is over.
        /// </summary>
        private AutoResetEvent reset;

        private BlockingCollection<Package> _sendQueue;
        private IPEndPoint _local;
        private IPEndPoint _remote;

        /// <summary>
        /// 获取Client实例
        /// </summary>
        public TcpClient Client
        {
            get { return client; }
        }

        /// <summary>
        /// 注册处理指令数据包事件
        /// </summary>
        /// <param name="process"></param>
        public void RegistAction(IProcess process)
        {
            actions.Add(process);
        }

        /// <summary>
        /// 移除处理指令数据包事件
        /// </summary>
        /// <param name="process"></param>
        public void RemoveAction(IProcess process)
        {
            actions.Remove(process);
        }

        /// <summary>
        /// 接收数据事件
        /// </summary>
        public event EventHandler<PackageEventArgs> Received;

        /// <summary>
        /// 发送数据事件
        /// </summary>
        public event EventHandler<PackageEventArgs> Sended;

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
        ///本机终结点 
        /// </summary>
        public IPEndPoint Local
        {
            get
            {
                // The endpoint is read once and cached, so later calls return the cached value
                // without touching the socket.
                if (_local == null)
                    _local = this.client.Client.LocalEndPoint as IPEndPoint;

                return _local;
            }
        }

        /// <summary>
        /// 远程终结点
        /// </summary>
        public IPEndPoint Remote
        {
            get
            {
                if (_remote == null)
                    _remote = this.client.Client.RemoteEndPoint as IPEndPoint;
                return _remote;
            }
        }

        /// <summary>
        /// 构造，初始化网络连接
        /// </summary>
        /// <param name="client"></param>
        public NetworkConnection(TcpClient client)
        {
            this.client = client;
            // Capacity 5000 bounds the queue: Add blocks while 5000 packages are waiting for the
            // Write thread.
            this._sendQueue = new BlockingCollection<Package>(5000);
            this.reset = new AutoResetEvent(false);
            this.actions = new List<IProcess>();
        }

        /// <summary>
        /// 运行开始处理数据
        /// </summary>
        public void Run()
        {
            if (client.Connected)
            {
                // Both threads share this one stream, and it is disposed only after Run stops
                // waiting and has aborted them.
                using (var stream = client.GetStream())
                {
                    var thread = new Thread(new ParameterizedThreadStart(Read));
                    thread.Start(stream);

                    var writeThread = new Thread(new ParameterizedThreadStart(Write));
                    writeThread.Start(stream);

                    // Blocks until Read ends, at end of stream or on an exception, or until Write
                    // ends on a write exception.
                    reset.WaitOne();
                    thread.Abort();
                    writeThread.Abort();
                }
            }
        }

        /// <summary>
        /// 读取数据
        /// </summary>
        /// <param name="stream"></param>
        private void Read(Object stream)
        {
            using (var reader = new PackageStreamReader(stream as NetworkStream))
            {
                while (true)
                {
                    try
                    {
                        var package = reader.ReadPackage();
                        if (package != null)
                        {
                            // Processors run in registration order, and the first one returning
                            // true stops the loop. Received is raised afterwards whether or not
                            // any processor handled the package.
                            foreach (var act in actions)
                            {
                                if (act.Process(package))
                                {
                                    break;
                                }
                            }
                            OnReceived(package);
                        }
                        else
                        {
                            // 网络连接已断开。
                            break;
                        }
                    }
                    catch (Exception ex)
                    {
                        // Any read or unpack exception is only written to debug output and ends
                        // the loop, which then falls through to reset.Set.
                        System.Diagnostics.Debug.WriteLine(ex.Message);
                        break;
                    }
                }
            }
            reset.Set();
        }

        private void Write(Object stream)
        {
            using (var writer = new PackageStreamWriter(stream as NetworkStream))
            {
                while (true)
                {
                    Package p = null;
                    // Take blocks until a package is queued, so this thread waits without spinning
                    // while there is nothing to send.
                    p = this._sendQueue.Take();
                    try
                    {
                        // The package is already off the queue here. If writing throws, it is not
                        // put back, the loop ends and Sended is not raised for it.
                        writer.WritePackage(p);
                        writer.Flush();
                        OnSended(p);
                    }
                    catch (Exception ex)
                    {
                        System.Diagnostics.Debug.WriteLine(ex.Message);
                        break;
                    }
                }
            }
            reset.Set();
        }

        /// <summary>
        /// 发送数据
        /// </summary>
        /// <param name="p"></param>
        /// <param name="timeout"></param>
        /// <returns></returns>
        public Package Send(Package p, Int32 timeout= 2000)
        {
            // Queues the package for the Write thread and returns null at once, blocking only
            // while the queue is full.
            SendQueue.Add(p); 

            return null;
        }

        protected void OnReceived(Package p)
        {
            if (Received != null)
            {
                // Handlers run on the Read thread, so a slow handler delays reading the next
                // frame.
                Received(this, new PackageEventArgs(p));
            }
        }

        protected void OnSended(Package p)
        {
            if (Sended != null)
            {
                // Handlers run on the Write thread after the flush, so they only see packages
                // already written to the stream.
                Sended(this, new PackageEventArgs(p));
            }
        }

        public void Dispose()
        {
            if (client != null)
            {
                // Closes the TcpClient and empties the processor list; the send queue and the
                // event are left as they are.
                client.Close();
            }
            actions.Clear();
        }
    }
}
