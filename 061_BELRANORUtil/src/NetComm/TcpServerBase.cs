using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Net.Sockets;
using System.Net;
using System.Collections;
using System.Threading;

namespace BELRANOR.Util.NetComm
{
    /// <summary>
    /// 服务器通过一个已进行了绑定的Socket 侦听由端口和主机名标识的连接。
    /// 使用 AcceptAsync 方法来处理传入的连接请求，并为每个客户端分配一个异步的消息对象进行收发。
    /// </summary>
    public class TcpServerBase
    {
        /// <summary>
        /// Created on the listener thread by StartListener. Stop closes it, which makes a pending
        /// accept complete with an error.
        /// </summary>
        private Socket _tcpListener = null;
        /// <summary>
        /// Set by the constructor. ListenThread binds to this port on address 0.0.0.0.
        /// </summary>
        private int _listenPort;
        #region 签名服务器信息
        /// <summary>
        /// 服务器维持的并发的总的连接数
        /// </summary>
        private int _numOfConnectedSockets;
        /// <summary>
        /// 服务器能接受的最大的并发连接数量
        /// </summary>
        private int _maxConnections;
        /// <summary>
        /// 每个SocketAsyncEventArg的信息大小
        /// </summary>
        private int _bufferSize;
        /// <summary>
        /// 缓冲区管理器
        /// </summary>
        private BufferManager _bufferManager;
        /// <summary>
        /// 读/写SocketAsyncEventArgs 对象的重用池，这些对象将用于Socket异步I/O操作的发送和接收消息。
        /// </summary>
        private SocketAsyncEventArgsPool _readWritePool;
        /// <summary>
        /// 矫正最大服务连接监听器，
        /// </summary>
        private Semaphore _maxNumOfAcceptedClients;
        /// <summary>
        /// Multiplier for the BufferManager's total size. With unitBufferSize 1024 and 100
        /// connections it reserves 1024 * 100 * 2 = 204800 bytes, while accept args never get a
        /// buffer.
        /// </summary>
        private const int _opsToPreAlloc = 2;    // read, write (don't alloc buffer space for accepts)
        #endregion

        #region 关于Keep-Alive的配置
        /// <summary>
        /// 5 * 60 * 1000 = 300000 ms of idleness before the first keep-alive probe. Written into
        /// bytes 4 to 7 of _InOptionValues.
        /// </summary>
        const uint _StartKeepAliveTimeSpan = 5 * 60 * 1000;//开始探测连接的空闲时间
        /// <summary>
        /// 2000 ms between keep-alive probes. Written into bytes 8 to 11 of _InOptionValues.
        /// </summary>
        const uint _CheckKeepAliveTimeSpan = 2 * 1000;//探测包发送间隔
        /// <summary>
        /// ScanSocket both sleeps this long (300000 ms) between passes and closes sockets idle
        /// longer than it, so a silent socket can last almost two periods. Data arriving 1 ms after
        /// a pass gives 299999 ms idle at the next pass, which is kept, and about 599999 ms at the
        /// pass after, which is closed.
        /// </summary>
        const int _ScanTimeSpan = 5 * 60 * 1000;//扫描的时间间隔
        /// <summary>
        /// 服务器IP地址
        /// </summary>
        private IPAddress _ipAddress;
        /// <summary>
        /// Twelve bytes from GetInOptionValues, laid out like the Winsock tcp_keepalive structure:
        /// an on flag, the idle time and the probe interval, each a 4-byte uint.
        /// </summary>
        private byte[] _InOptionValues;
        #endregion

        /// <summary>
        /// 指示是否开启服务
        /// </summary>
        private bool _bRunning = false;
        /// <summary>
        /// 监听线程
        /// </summary>
        private Thread _tcpListenThread = null;
        /// <summary>
        /// 仅在Keep-Alive时才会扫描时用到
        /// </summary>
        private Thread _scanSocketThread = null;
        /// <summary>
        /// 存储客户端连接的异步事件参数
        /// </summary>
        private Hashtable _AsyncEventHashtable;

        public int ListenPort 
        {
            get
            {
                return this._listenPort;
            }
        }

        private bool _listenClosed = true;
        /// <summary>
        /// 监听是否已经关闭
        /// </summary>
        public bool ListenClosed
        {
            get
            {
                return _listenClosed;
            }
        }

        /// <summary>
        /// 服务器维持的并发的总的连接数
        /// </summary>
        public int NumOfConnectedSockets
        {
            get
            {
                return _numOfConnectedSockets;
            }
        }
        /// <summary>
        /// 服务器能接受的最大的并发连接数量
        /// </summary>
        public int MaxConnections
        {
            get
            {
                return _maxConnections;
            }
        }

        public int SessionStep { get; set; }

        #region 公开事件
        /// <summary>
        /// Backing delegates for the two events below. ProcessAccept and ProcessReceive read and
        /// invoke them directly after a null check.
        /// </summary>
        private EventHandler<ConnectedEventArgs> onClientConnected;
        private EventHandler<TcpDataEventArgs> onReceiveData;
        /// <summary>
        /// A public delegate field rather than an event, so outside code can assign or invoke it as
        /// well as add to it. CloseClientSocket invokes it while holding the connection's token
        /// lock.
        /// </summary>
        public EventHandler<ConnectedEventArgs> OnRemoveConnection; 
        /// <summary>
        /// 当建立了一个新TCP通道连接后发生，本类函数中接收网络连接请求
        /// </summary>
        public event EventHandler<ConnectedEventArgs> OnClientConnected
        {
            add
            {
                // Lock-free add: combine with the handler list that was read and install the
                // result with CompareExchange only if the field still holds that list. If another
                // thread changed it meanwhile, CompareExchange returns the newer list and the loop
                // retries with it.
                EventHandler<ConnectedEventArgs> handler = this.onClientConnected;
                EventHandler<ConnectedEventArgs> previousHandler;
                do
                {
                    previousHandler = handler;
                    EventHandler<ConnectedEventArgs> combinedHandler = (EventHandler<ConnectedEventArgs>)Delegate.Combine(previousHandler, value);
                    handler = System.Threading.Interlocked.CompareExchange<EventHandler<ConnectedEventArgs>>(ref this.onClientConnected, combinedHandler, previousHandler);
                }
                while (handler != previousHandler);
            }
            remove
            {
                // Same compare-and-retry loop as add, using Delegate.Remove, so a concurrent add
                // or remove is not lost.
                EventHandler<ConnectedEventArgs> handler = this.onClientConnected;
                EventHandler<ConnectedEventArgs> previousHandler;
                do
                {
                    previousHandler = handler;
                    EventHandler<ConnectedEventArgs> combinedHandler = (EventHandler<ConnectedEventArgs>)Delegate.Remove(previousHandler, value);
                    handler = System.Threading.Interlocked.CompareExchange<EventHandler<ConnectedEventArgs>>(ref this.onClientConnected, combinedHandler, previousHandler);
                }
                while (handler != previousHandler);
            }
        }

        /// <summary>
        /// 收到数据
        /// </summary>
        public event EventHandler<TcpDataEventArgs> OnReceiveData
        {
            add
            {
                // Same lock-free compare-and-retry pattern as OnClientConnected, applied to the
                // receive handler list.
                EventHandler<TcpDataEventArgs> handler2 = this.onReceiveData;
                EventHandler<TcpDataEventArgs> previousHandler;
                do
                {
                    previousHandler = handler2;
                    EventHandler<TcpDataEventArgs> combinedHandler = (EventHandler<TcpDataEventArgs>)Delegate.Combine(previousHandler, value);
                    handler2 = System.Threading.Interlocked.CompareExchange<EventHandler<TcpDataEventArgs>>(ref this.onReceiveData, combinedHandler, previousHandler);
                }
                while (handler2 != previousHandler);
            }
            remove
            {
                EventHandler<TcpDataEventArgs> handler2 = this.onReceiveData;
                EventHandler<TcpDataEventArgs> previousHandler;
                do
                {
                    previousHandler = handler2;
                    EventHandler<TcpDataEventArgs> combinedHandler = (EventHandler<TcpDataEventArgs>)Delegate.Remove(previousHandler, value);
                    handler2 = System.Threading.Interlocked.CompareExchange<EventHandler<TcpDataEventArgs>>(ref this.onReceiveData, combinedHandler, previousHandler);
                }
                while (handler2 != previousHandler);
            }
        }
        #endregion

        public TcpServerBase(IPAddress serverAddress, int serverPort, int numOfMaxConnections,int unitBufferSize)
        {
            try
            {
                this.SessionStep = 0;
                _numOfConnectedSockets = 0;
                _maxConnections = numOfMaxConnections;
                _bufferSize = unitBufferSize;
                _bufferManager = new BufferManager(_bufferSize * numOfMaxConnections * _opsToPreAlloc, _bufferSize);
                _readWritePool = new SocketAsyncEventArgsPool(numOfMaxConnections);
                // Starts full at the connection limit. StartAccept takes one slot before each
                // accept, and a failed accept or CloseClientSocket gives it back, so the slots
                // bound how many sockets are accepted and held at once.
                _maxNumOfAcceptedClients = new Semaphore(numOfMaxConnections, numOfMaxConnections);
                // Must come after the buffer manager and pool are created above, because it fills
                // both.
                InitialServer();

                _ipAddress = serverAddress;
                _listenPort = serverPort;
                _InOptionValues = GetInOptionValues();

                _AsyncEventHashtable = new Hashtable();
            }
            catch (Exception ex)
            {
                // Any failure is only logged, so construction never throws. If InitialServer
                // throws, the fields assigned after it stay unset.
                BELRANOR.Util.Logger.GetRoot().Error(ex);
            }
        }

        /// <summary>
        /// 启动服务器端网络监听
        /// </summary>
        public void Start()
        {
            try
            {
                // Set before the threads start, so StartAccept does not return early and the
                // ScanSocket loop is entered.
                _bRunning = true;
                _tcpListenThread = new Thread(ListenThread);
                _tcpListenThread.Start();
                // Runs ScanSocket, which sleeps a full scan period before its first pass.
                _scanSocketThread = new Thread(ScanSocket);
                _scanSocketThread.Start();
                
            }
            catch (Exception ex)
            {
                BELRANOR.Util.Logger.GetRoot().Error(ex);
            }
        }

        /// <summary>
        /// 关闭服务
        /// </summary>
        public void Stop()
        {
            try
            {
                // Clearing the flag stops StartAccept from posting new accepts and ends the
                // ScanSocket loop after its current sleep.
                _bRunning = false;
                Thread.Sleep(500);

                // A pending AcceptAsync then completes with an error. ProcessAccept releases its
                // slot and calls StartAccept, which returns because _bRunning is false.
                _tcpListener.Close();

                try
                {
                    // The listener thread only sits in Thread.Sleep(Timeout.Infinite), so aborting
                    // is what ends it. Where Thread.Abort is not supported it throws, and the
                    // catch waits up to 500 ms instead.
                    _tcpListenThread.Abort();
                }
                catch (Exception)
                {
                    _tcpListenThread.Join(500);
                    _tcpListenThread = null;
                }

                try
                {
                    // The scan thread is usually inside its five-minute sleep, which Abort
                    // interrupts.
                    _scanSocketThread.Abort();
                }
                catch (Exception)
                {
                    _tcpListenThread.Join(500);
                    _tcpListenThread = null;
                }

                try
                {
                    // Closes every registered client socket and empties the table. Any exception
                    // here is ignored.
                    ShutdownSocket();
                }
                catch (Exception)
                {
                }
            }
            catch (Exception ex)
            {
                BELRANOR.Util.Logger.GetRoot().Error(ex);
            }
        }

        /// <summary>
        /// 一个线程进行一次监听
        /// </summary>
        private void ListenThread()
        {
            try
            {
                //如果要实现兼容IPV4和IPV6，应该绑定到Any地址上
                //如果绑定到IPV4地址，则只兼容IPV4
                //如果绑定到IPV6地址，则只兼容IPV6
                IPAddress hostIP = IPAddress.Parse("0.0.0.0");
                IPEndPoint hostEndPoint = new IPEndPoint(hostIP, _listenPort);
               
                StartListener(hostEndPoint);
                // Accepts and receives run on I/O completion callbacks, so this thread has nothing
                // more to do. It stays parked until Stop aborts it.
                Thread.Sleep(Timeout.Infinite);
            }
            catch (Exception ex)
            {
                BELRANOR.Util.Logger.GetRoot().Error(ex);
            }
        }

        #region 设置Keep-Alive

        /// <summary>
        /// Builds three uints (Marshal.SizeOf of a uint is 4, so 12 bytes) with BitConverter in
        /// machine byte order: bytes 0-3 hold 1, bytes 4-7 hold 300000 and bytes 8-11 hold 2000. On
        /// an exception it logs and returns null.
        /// </summary>
        private byte[] GetInOptionValues()
        {
            uint dummy = 0;
            byte[] inOptionValues = new byte[System.Runtime.InteropServices.Marshal.SizeOf(dummy) * 3];
            try
            {
                BitConverter.GetBytes((uint)1).CopyTo(inOptionValues, 0);
                BitConverter.GetBytes(_StartKeepAliveTimeSpan).CopyTo(inOptionValues, System.Runtime.InteropServices.Marshal.SizeOf(dummy));
                BitConverter.GetBytes(_CheckKeepAliveTimeSpan).CopyTo(inOptionValues, System.Runtime.InteropServices.Marshal.SizeOf(dummy) * 2); // uint - time between each keepalive packet in milliseconds
                return inOptionValues;
            }
            catch (Exception ex)
            {
                BELRANOR.Util.Logger.GetRoot().Error(ex);

                return null;
            }
        }

        /// <summary>
        /// Runs on its own thread while _bRunning is true. After each sleep it takes the table
        /// lock, then each token's lock, drops entries whose socket is gone or disconnected, and
        /// force-closes sockets whose last accept or receive is older than _ScanTimeSpan.
        /// </summary>
        private void ScanSocket()
        {
            List<string> keyList;
            AsyncUserToken userToken;
            
            while (_bRunning)
            {
                Thread.Sleep(_ScanTimeSpan);
                
                lock (_AsyncEventHashtable.SyncRoot)
                {
                    try
                    {
                        // A key snapshot is taken because the loop removes table entries, which
                        // would invalidate an enumerator over Keys.
                        keyList = ConvertKeysToList(_AsyncEventHashtable.Keys);

                        for (int i = 0; i < keyList.Count; i++)
                        {
                            // Values are the pooled receive args stored by AdddSocketToList, so
                            // both casts hold for the entries it added.
                            userToken = (AsyncUserToken)((SocketAsyncEventArgs)_AsyncEventHashtable[keyList[i]]).UserToken;

                            lock (userToken)
                            {
                                // A null socket means CloseClientSocket or an earlier pass already
                                // closed it, so only the stale table entry is dropped.
                                if (userToken.ConnectInstance == null || !userToken.ConnectInstance.Connected)
                                {
                                    _AsyncEventHashtable.Remove(keyList[i]);
                                    // Removing from the snapshot and stepping i back keeps the
                                    // index on the next key. With keys A, B, C and A removed, the
                                    // list becomes B, C and i goes from 0 to -1, then back to 0 at
                                    // B.
                                    keyList.Remove(keyList[i]);
                                    i--;
                                    continue;
                                }

                                // UpdateTime is set when the connection is accepted and after each
                                // received chunk; sends do not refresh it.
                                TimeSpan timeSpan = DateTime.Now - userToken.UpdateTime;

                                if (timeSpan.TotalMilliseconds > _ScanTimeSpan)
                                {
                                    // The endpoint is read for the log before the socket is
                                    // closed, since a closed socket no longer reports it.
                                    BELRANOR.Util.Logger.GetRoot().Error("由于Scoket：" + userToken.ConnectInstance.RemoteEndPoint.ToString() + "长时间不发送数据，将其强制关闭");

                                    try
                                    {
                                        //关闭连接
                                        userToken.ConnectInstance.Shutdown(SocketShutdown.Both);
                                    }
                                    catch (Exception ex)
                                    {
                                        BELRANOR.Util.Logger.GetRoot().Error(ex);
                                    }

                                    try
                                    {
                                        userToken.ConnectInstance.Close();
                                    }
                                    catch (Exception ex)
                                    {
                                        BELRANOR.Util.Logger.GetRoot().Error(ex);
                                    }
                                    // With the socket closed, the receive pending on these args
                                    // completes and reaches CloseClientSocket. That call finds
                                    // ConnectInstance null, skips the close and the table step,
                                    // and still updates the count, semaphore and pool.
                                    userToken.ConnectInstance = null;
                                    _AsyncEventHashtable.Remove(keyList[i]);
                                    keyList.Remove(keyList[i]);
                                    i--;

                                    if (Logger.WriteLog)
                                        BELRANOR.Util.Logger.GetRoot().Error("已强行关闭一个现有的连接");
                                }
                            }
                        }
                    }
                    catch (Exception ex)
                    {
                        BELRANOR.Util.Logger.GetRoot().Error(ex);
                    }
                }
            }
        }

        /// <summary>
        /// Called by Stop. Under the table lock it closes each registered socket that is still
        /// connected, then clears the table in one step. Sockets are closed but not nulled, and no
        /// count, slot or pool update happens here.
        /// </summary>
        private void ShutdownSocket()
        {
            List<string> keyList;
            AsyncUserToken userToken;

            lock (_AsyncEventHashtable.SyncRoot)
            {
                keyList = ConvertKeysToList(_AsyncEventHashtable.Keys);

                for (int i = 0; i < keyList.Count; i++)
                {
                    userToken = (AsyncUserToken)((SocketAsyncEventArgs)_AsyncEventHashtable[keyList[i]]).UserToken;
                    lock (userToken)
                    {
                        if (userToken.ConnectInstance == null || !userToken.ConnectInstance.Connected)
                        {
                            continue;
                        }

                        try
                        {
                            userToken.ConnectInstance.Shutdown(SocketShutdown.Both);
                        }
                        catch (Exception ex)
                        {
                            BELRANOR.Util.Logger.GetRoot().Error(ex);
                        }
                        try
                        {
                            userToken.ConnectInstance.Close();
                        }
                        catch (Exception ex)
                        {
                            BELRANOR.Util.Logger.GetRoot().Error(ex);
                        }
                    }
                }

                _AsyncEventHashtable.Clear();
            }
        }

        /// <summary>
        /// Copies the keys into a string array, so every key must be a string or CopyTo throws.
        /// Here the keys are remote endpoint strings.
        /// </summary>
        public List<string> ConvertKeysToList(System.Collections.ICollection keys)
        {
            string[] arr = new string[keys.Count];
            keys.CopyTo(arr, 0);
            List<string> keyList = new List<string>(arr);
            return keyList;
        }
        #endregion

        #region SocketAsyncEventArgs之间的交互
        /// <summary>
        /// 初始化SocketAsyncEventArgs对象实例，分配要在后面重用的缓冲区
        /// </summary>
        private void InitialServer()
        {
            // Creates _maxConnections receive args and pushes them into the pool. Each has its own
            // AsyncUserToken and a buffer slice from the manager, and all share one Completed
            // handler that dispatches by LastOperation.
            SocketAsyncEventArgs arg;

            // InitBuffer runs once, before any SetBuffer call in the loop.
            _bufferManager.InitBuffer();
            for (int i = 0; i < _maxConnections; i++)
            {
                //为每一个连接分配一个异步的消息对象
                arg = new SocketAsyncEventArgs();
                // Completed fires only when an operation finishes asynchronously. Synchronous
                // completions are passed to ProcessReceive by the code that posted them.
                arg.Completed += delegate(object sender, SocketAsyncEventArgs e)
                    {
                        try
                        {
                            switch (e.LastOperation)
                            {
                                case SocketAsyncOperation.Receive:
                                    ProcessReceive(e); break;
                                case SocketAsyncOperation.Send:
                                    ProcessSend(e); break;

                                default:
                                    // Accepts use separate args created in StartAccept, so any
                                    // other operation lands here. The throw is caught and logged
                                    // just below.
                                    throw new ArgumentException("The last operation completed on the socket was not a receive or send");
                            }
                        }
                        catch (Exception ex)
                        {
                            BELRANOR.Util.Logger.GetRoot().Error(ex);
                        }
                    };
                // The token stays with these args for their whole life. ProcessAccept sets its
                // socket and time on each reuse.
                arg.UserToken = new AsyncUserToken();

                _bufferManager.SetBuffer(arg);
                _readWritePool.Push(arg);
            }
        }

        /// <summary>
        /// 绑定Server到所有网卡
        /// </summary>
        /// <param name="localEndPoint"></param>
        private void StartListener(IPEndPoint localEndPoint)
        {
            try
            {
                //首先 TCP 通讯服务端必须打开一个 Socket 监听客户端的请求.我们绑定到本地的所有终节点
                _tcpListener = new Socket(localEndPoint.AddressFamily, SocketType.Stream, ProtocolType.Tcp);
                //目前的服务器是在一个指定的端口上进行监听，这个端口与服务器自己提供的常用服务端口应该区分开来
                _tcpListener.Bind(localEndPoint);
                // Up to 100 pending connections can queue in the backlog while the single
                // outstanding accept is processed.
                _tcpListener.Listen(100);
                
                //对于每一个客户请求都创建了一个通讯Socket
                //具体执行的过程是：
                //一个客户端向服务端发送连接请求，服务端接收请求，则创建一个Socket与客户端交互
                
                StartAccept(null);
            }
            catch (Exception ex)
            {
                BELRANOR.Util.Logger.GetRoot().Error(ex);
            }

        }

        /// <summary>
        /// 投递一个接受客户端连接的异步请求
        /// </summary>
        /// <param name="acceptEventArg"></param>
        private void StartAccept(SocketAsyncEventArgs acceptEventArg)
        {
            // Once Stop has cleared the flag, no accept is posted, which ends the accept chain.
            if (_bRunning == false)
            {
                return;
            }

            if (acceptEventArg == null)
            {
                //由于是异步处理，需要创建新的SocketAsyncEventArgs进行多客户端请求处理
                acceptEventArg = new SocketAsyncEventArgs();
                // Created once, on the first call. ProcessAccept passes the same args back here,
                // so only one accept is outstanding at a time.
                acceptEventArg.Completed += delegate(object sender, SocketAsyncEventArgs e) { ProcessAccept(e); };
            }
            else
            {
                acceptEventArg.AcceptSocket = null;//重用时AcceptSocket属性必须设为null
            }

            try
            {
                // Blocks the calling thread until a slot frees; after the first accept, that
                // thread is the one running ProcessAccept's finally. With a limit of 2: client A
                // keeps slot 1, the next accept takes slot 2 and completes for B, and the
                // following WaitOne waits until A or B is closed.
                _maxNumOfAcceptedClients.WaitOne();
                bool willRaiseEvent = _tcpListener.AcceptAsync(acceptEventArg);

                // A synchronous completion does not raise Completed, so ProcessAccept is called
                // here. Its finally then calls StartAccept again on this same stack.
                if (!willRaiseEvent)
                {
                    //同步完成，需要调用同异步回调函数进行处理
                    ProcessAccept(acceptEventArg);
                }
            }
            catch (Exception ex)
            {
                BELRANOR.Util.Logger.GetRoot().Error(ex);
            }
        }

        /// <summary>
        /// 处理接收到的accept消息，将信息转换到相应的对象上，用处理receive的异步处理函数读取
        /// 客户端上线主要包括两点：
        /// 1）客户端创建内核对象，同时绑定继承异步接口对象，提供异步发送的接口
        /// 2）投递一个服务器的异步接收数据到客户端去
        /// </summary>
        /// <param name="e"></param>
        private void ProcessAccept(SocketAsyncEventArgs e)
        {
            try
            {
                // A failed accept gives its semaphore slot back and is not counted.
                if (e.SocketError != SocketError.Success)
                {
                    _maxNumOfAcceptedClients.Release();
                    return;
                }
                // Counted as soon as an accept succeeds; CloseClientSocket decrements it.
                Interlocked.Increment(ref _numOfConnectedSockets);
                if (Logger.WriteLog)
                    Logger.GetRoot().Info("连接数：" + _numOfConnectedSockets.ToString());

                //从和客户端交互的socket中得到一个同步或异步通信的操作对象socket
                Socket tmpSocket = e.AcceptSocket;

                // Pool size and semaphore count both equal the connection limit. If Pop gives
                // null, this socket gets no receive posted.
                SocketAsyncEventArgs readEventArgs = _readWritePool.Pop();

                if (readEventArgs != null)
                {
                    //准备接受客户端数据
                    AsyncUserToken userToken = (AsyncUserToken)readEventArgs.UserToken;
                    userToken.ConnectInstance = tmpSocket;
                    // Starts the idle clock for ScanSocket at connect time.
                    userToken.UpdateTime = DateTime.Now;

                    string key = string.Empty;

                    if (userToken.ConnectInstance.RemoteEndPoint != null)
                    {
                        // The table key is the remote endpoint string. AdddSocketToList replaces
                        // any entry already stored under it.
                        key = userToken.ConnectInstance.RemoteEndPoint.ToString();

                        if (!string.IsNullOrEmpty(key))
                        {
                            this.AdddSocketToList(key, readEventArgs);

                        }

                        //通知上层应用，客户端已经建立了连接
                        if (onClientConnected != null)
                        {
                            // Raised only when the remote endpoint is known, and before the first
                            // receive is posted, so handlers see the connection before any
                            // OnReceiveData for it.
                            onClientConnected(this, new ConnectedEventArgs(userToken.ConnectInstance.RemoteEndPoint, 0));
                        }
                    }

                    bool willRaiseEvent = userToken.ConnectInstance.ReceiveAsync(readEventArgs);
                    if (!willRaiseEvent)
                    {
                        //同步完成
                        ProcessReceive(readEventArgs);
                    }
                }
            }
            catch (Exception ex)
            {
                BELRANOR.Util.Logger.GetRoot().Error(ex);
            }
            finally
            {
                // Runs on success and failure alike, reposting the same accept args so the server
                // keeps accepting until stopped.
                StartAccept(e);
            }
        }


        #region 保存连接的SocketAsyncEventArg对象到Hashtable中，进行异常情况处理
        /// <summary>
        /// A key already present is replaced, so a reconnect from the same endpoint points the
        /// table at the new args. CloseClientSocket for the old args later checks ReferenceEquals
        /// and leaves the new entry in place.
        /// </summary>
        private void AdddSocketToList(string key, SocketAsyncEventArgs e)
        {
            try
            {
                lock (_AsyncEventHashtable.SyncRoot)
                {
                    if (_AsyncEventHashtable.ContainsKey(key))
                    {
                        _AsyncEventHashtable.Remove(key);
                    }

                    _AsyncEventHashtable.Add(key, e);
                }
            }
            catch (Exception ex)
            {
                BELRANOR.Util.Logger.GetRoot().Error(ex);
            }
        }
        #endregion

        /// <summary>
        /// Reposts a receive on the same args and buffer slice, which is why ProcessReceive copies
        /// each chunk out before raising the event. An error state closes the client instead.
        /// </summary>
        private void PostReceiveAsync(SocketAsyncEventArgs e)
        {
            try
            {
                //如果读取数据正常
                if (e.SocketError == SocketError.Success)
                {
                    AsyncUserToken userToken = (AsyncUserToken)e.UserToken;
                    //读取sendReceiveBufferSize位的数据到消息对象e中去
                    bool willRaiseEvent = userToken.ConnectInstance.ReceiveAsync(e);
                    if (!willRaiseEvent)
                    {
                        // Call the method to process the read request
                        // It's done synchronously
                        ProcessReceive(e);
                    }
                }
                else
                {
                    //否则，关闭客户端连接
                    CloseClientSocket(e);
                    Logger.GetRoot().Info("关闭一个现有的连接：ProcessSend：SocketError=" + e.SocketError.ToString());
                }
            }
            catch (Exception ex)
            {
                BELRANOR.Util.Logger.GetRoot().Error(ex);
            }
        }

        /// <summary>
        /// Handles each completed receive. An error closes the client, and zero bytes means the
        /// peer shut down its side, which also closes it. Any data is copied, raised through
        /// OnReceiveData and followed by the next receive.
        /// </summary>
        private void ProcessReceive(SocketAsyncEventArgs e)
        {
            try
            {
                AsyncUserToken userToken = (AsyncUserToken)e.UserToken;

                if (e.SocketError != SocketError.Success)
                {

                    CloseClientSocket(e);
                    // If there is any connection error, it gets here.
                    Logger.GetRoot().Error("关闭一个现有的连接：ProcessReceive：SocketError=" + e.SocketError.ToString());
                    return;
                }
                else if (e.BytesTransferred == 0)
                {
                    ///客户端已经下线
                    CloseClientSocket(e);
                    Logger.GetRoot().Error("关闭一个现有的连接：BytesTransferred == 0 " + e.SocketError.ToString());
                }
                else if (e.BytesTransferred > 0)
                {
                    //客户端仍然在线
                    int dataLen = e.BytesTransferred;
                    // These record the last chunk; UpdateTime is what ScanSocket measures idleness
                    // against.
                    userToken.DataLength = dataLen;
                    userToken.UpdateTime = DateTime.Now;

                    //将客户端传过来的数据放到一个普通的Buffer中
                    byte[] buffer = new byte[dataLen];
                    // Copies only the received bytes out of this args' slice. For example, 5 bytes
                    // at Offset 2048 become a new 5-byte array of bytes 2048 to 2052, which stays
                    // valid after the slice is reused by the next receive.
                    System.Buffer.BlockCopy(e.Buffer, e.Offset, buffer, 0, buffer.Length);

                    //送到信息交换层中去
                    SessionInfo sessionInfo = new SessionInfo();
                    // SessionID uses the same endpoint string as the table key, so a handler can
                    // pass it to SendDataAsync or GetSocket to reply.
                    sessionInfo.SessionID = userToken.ConnectInstance.RemoteEndPoint.ToString();
                    sessionInfo.Data = buffer;
                    sessionInfo.AcceptSocket = userToken.ConnectInstance;

                    if (this.onReceiveData != null)
                    {
                        // Handler exceptions are logged and swallowed, so the receive loop
                        // continues.
                        try
                        {
                            //事件通知
                            this.onReceiveData(this, new TcpDataEventArgs(sessionInfo, 0, "接收数据"));
                        }
                        catch (Exception ex)
                        {
                            BELRANOR.Util.Logger.GetRoot().Error(ex);
                        }
                    }
                    buffer = null;

                    //投递下一个读取数据请求
                    PostReceiveAsync(e);
                }
            }
            catch (SocketException ex)
            {
                // A socket exception while handling the chunk also closes the client.
                CloseClientSocket(e);
                BELRANOR.Util.Logger.GetRoot().Error(ex.ToString() + ",SocketError=" + e.SocketError.ToString());
            }
            catch (Exception ex)
            {
                BELRANOR.Util.Logger.GetRoot().Error(ex);
            }
        }



        /// <summary>
        /// Sends whatever buffer these args already hold on the token's socket, and does nothing
        /// when the socket is null. A throw closes the client.
        /// </summary>
        private void PostSendAsync(SocketAsyncEventArgs e)
        {
            try
            {
                var userToken = (AsyncUserToken)e.UserToken;
                if (userToken.ConnectInstance != null)
                {
                    userToken.ConnectInstance.SendAsync(e);
                }
            }
            catch (Exception ex)
            {
                CloseClientSocket(e);
                Logger.GetRoot().Error("关闭一个现有的连接：PostSendAsync：SocketError=" + e.SocketError.ToString());
                BELRANOR.Util.Logger.GetRoot().Error(ex);
            }
        }

        /// <summary>
        /// Reached only through the pooled args' Completed handler. Sends made by SendDataAsync use
        /// their own args, whose handler just disposes them, so their failures do not come here.
        /// </summary>
        private void ProcessSend(SocketAsyncEventArgs e)
        {
            try
            {
                if (e.SocketError != SocketError.Success)
                {
                    CloseClientSocket(e);
                    Logger.GetRoot().Error("关闭一个现有的连接：ProcessSend：SocketError=" + e.SocketError.ToString());
                }
            }
            catch (Exception ex)
            {
                BELRANOR.Util.Logger.GetRoot().Error(ex);
            }
        }

        #endregion

        /// <summary>
        /// 仅供本类内部使用，肯定是客户端已经下线的情况下调用
        /// </summary>
        /// <param name="e"></param>
        private void CloseClientSocket(SocketAsyncEventArgs e)
        {
            // Without args or a token, the method returns before touching the count, semaphore or
            // pool.
            if (e == null)
                return;

            try
            {
                AsyncUserToken userToken = e.UserToken as AsyncUserToken;
                if (userToken == null)
                    return;
                string tableKey = null;
                // Locks the same token as ScanSocket and ShutdownSocket, so a close here and a
                // forced close there do not run at once on this connection.
                lock (userToken)
                {
                    if (userToken.ConnectInstance != null)
                    {
                        try
                        {
                            // The endpoint is read before Close, as a closed socket no longer
                            // reports it. It serves as both the table key and the event payload.
                            if (userToken.ConnectInstance.RemoteEndPoint != null)
                                tableKey = userToken.ConnectInstance.RemoteEndPoint.ToString();
                            if (userToken.ConnectInstance.RemoteEndPoint != null && OnRemoveConnection != null)
                            {
                                //通知上层应用，客户端已经断开连接
                                OnRemoveConnection(this, new ConnectedEventArgs(userToken.ConnectInstance.RemoteEndPoint, 0));
                            }
                        }
                        catch (Exception ex)
                        {
                            BELRANOR.Util.Logger.GetRoot().Error(ex);
                        }


                        try
                        {
                            //关闭连接
                            userToken.ConnectInstance.Shutdown(SocketShutdown.Both);
                        }
                        catch (Exception ex)
                        {
                            BELRANOR.Util.Logger.GetRoot().Error(ex);
                        }

                        //关闭Socket会话
                        userToken.ConnectInstance.Close();
                        // A null socket marks the token as disconnected for ScanSocket,
                        // ShutdownSocket, GetSocket and SendDataAsync.
                        userToken.ConnectInstance = null;
                    }
                }

                if (tableKey != null)
                {
                    lock (_AsyncEventHashtable.SyncRoot)
                    {
                        // Removes the entry only if it still holds these args. If key K now maps
                        // to newer args from a reconnect, closing the old args leaves K in place.
                        if (object.ReferenceEquals(_AsyncEventHashtable[tableKey], e))
                            _AsyncEventHashtable.Remove(tableKey);
                    }
                }

                // These steps run whenever a token exists, including when ScanSocket already
                // closed and nulled the socket. That path therefore also returns its slot, and its
                // args go back to the pool.
                Interlocked.Decrement(ref this._numOfConnectedSockets);
                this._maxNumOfAcceptedClients.Release();

                // The args go back with a null socket on their token, ready for ProcessAccept to
                // fill on the next connection.
                _readWritePool.Push(e);
            }
            catch (Exception ex)
            {
                BELRANOR.Util.Logger.GetRoot().Error(ex);
            }
        }

        private void OnPostConnection(string message)
        {
        }


        /// <summary>
        /// 根据session标识获取对应的socket
        /// </summary>
        /// <param name="sessionId"></param>
        /// <returns></returns>
        public Socket GetSocket(string sessionId)
        {
            Socket socket = null;
            lock (_AsyncEventHashtable.SyncRoot)
            {
                try
                {
                    // A missing key gives null from the Hashtable, so reading UserToken throws;
                    // the catch logs it and null is returned. A known key whose socket was closed
                    // also returns null.
                    var userToken = (AsyncUserToken)((SocketAsyncEventArgs)_AsyncEventHashtable[sessionId]).UserToken;
                    socket = userToken.ConnectInstance;
                }
                catch (Exception ex)
                {
                    BELRANOR.Util.Logger.GetRoot().Error(ex);
                    socket = null;
                }
            }
            return socket;
        }

        /// <summary>
        /// Sends through separate args for each call. The key is the remote endpoint string.
        /// The lookup takes no table lock.
        /// </summary>
        public void SendDataAsync(string key, byte[] sendBuffer)
        {
            try
            {
                // A missing key yields null from the Hashtable indexer rather than an exception.
                SocketAsyncEventArgs sendAsyncEvent = (SocketAsyncEventArgs)_AsyncEventHashtable[key];

                if (sendAsyncEvent == null)
                {
                    Logger.GetRoot().Error("SendDataAsync:未找到对应的发送对象，不能发送数据。");
                    return;
                }
                AsyncUserToken userToken = (AsyncUserToken)sendAsyncEvent.UserToken;
                // Both a nulled socket and one that reports not connected stop the send with only
                // a log entry.
                if (userToken.ConnectInstance == null || !userToken.ConnectInstance.Connected)
                {
                    Logger.GetRoot().Error("SendDataAsync:套接字已关闭，不能发送数据。");
                    return;
                }
                // Each send gets its own args sized to the data, so it does not collide with the
                // pending receive and sends exactly sendBuffer.Length bytes.
                SocketAsyncEventArgs sendArgs = new SocketAsyncEventArgs();
                sendArgs.SetBuffer(new byte[sendBuffer.Length], 0, sendBuffer.Length);
                // The shared token is only carried along; ProcessSend is not wired to these args.
                sendArgs.UserToken = userToken;
                // After an asynchronous completion, the args dispose themselves.
                sendArgs.Completed += delegate(object sender, SocketAsyncEventArgs se) { se.Dispose(); };
                // The data is copied into the args' own array, so the caller may reuse sendBuffer
                // once this method returns.
                System.Buffer.BlockCopy(sendBuffer, 0, sendArgs.Buffer, sendArgs.Offset, sendBuffer.Length);

                // SendAsync returns false when it completed synchronously. In that case Completed
                // is not raised, and the args are disposed here instead.
                if (!userToken.ConnectInstance.SendAsync(sendArgs))
                {
                    sendArgs.Dispose();
                }
            }
            catch (Exception ex)
            {
                BELRANOR.Util.Logger.GetRoot().Error(ex);
            }
        }
    }
}
