/*
 * Wraps one TCP socket as a package connection, either around a socket the server has already
 * accepted or as a client that dials a fixed endpoint. BeginReceive posts the first read. Each
 * ReceiveCallBack then copies its chunk out of _msgBuffer, parses it with the PackageStreamReader,
 * posts the next read and raises Received. Send writes batches through PackageStreamWriter with
 * paced retries and registers sent requests with the PackageManager. SendReply and MultiSendReply
 * poll that manager for matching responses. Status is the shared flag that gates sending, waiting
 * and error reporting, and a Closed status makes the next Send reconnect synchronously.
 */
using TordeNia.Common.Log;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using System.Net;
using System.Net.Sockets;
using System.Configuration;
using TordeNia.CardSystem.Server.HealthCheck;
using TordeNia.CardSystem.Server.Packages;

namespace TordeNia.CardSystem.Server.Communicate
{
    /// <summary>
    /// 表示一个客户端连接
    /// </summary>
    public class ClientConnection : IDisposable, IConnection
    {
        /// <summary>
        /// 客户端ID
        /// </summary>
        private static int _currentClientID = 0;
        /// <summary>
        /// Guards _currentClientID so that constructors running at the same time each increment it
        /// once.
        /// </summary>
        private static readonly object _lockClientIDObject = new object();

        /// <summary>
        /// Endpoint dialled in client mode. A server-mode connection leaves it null, so its
        /// received-package logs show the 未知 placeholder instead of an address.
        /// </summary>
        private IPEndPoint _remote;
        private Socket _socket;
        /// <summary>
        /// A single receive buffer is reused by every read. Each callback copies its bytes out
        /// before the next read is posted, so that read cannot overwrite data still being parsed.
        /// </summary>
        private byte[] _msgBuffer;
        /// <summary>
        /// Static, so the size is resolved once and shared by every connection in the process.
        /// </summary>
        private static int? _maxReceivedBufferSize;
        /// <summary>
        /// Stateful parser that can hold bytes of an unfinished package in MsgBuffer from one chunk
        /// to the next.
        /// </summary>
        private IPackageStreamReader _reader = null;

        private HealthCheck.IHealthChecker _healthChecker = null;
        private ICommunicate _communicator = null;
        /// <summary>
        /// Serialises the reconnect in Send, so that only one thread calls OpenSync while Status is
        /// Closed.
        /// </summary>
        private object _lockReconnect = new object();
        /// <summary>
        /// Held while a chunk is parsed, which keeps the reader's buffered state consistent.
        /// </summary>
        private object lockReadPackage = new object();

        public virtual event EventHandler<ConnectionReceivedEventArgs> Received;

        public virtual event EventHandler<ConnectionSendedEventArgs> Sended;

        public virtual event EventHandler<ConnectionResponseTimeoutedEventArgs> ResponseTimeouted;

        public virtual event EventHandler<HealthCheckEventArgs> HealthCheck;

        #region 属性
        /// <summary>
        /// 用于接收数据的报文缓冲区的最大值
        /// </summary>
        public static int MaxReceivedBufferSize
        {
            get
            {
                // Reads maxReceivedBufferSize once. A missing, unparsable or too small value falls
                // back to 65535: "512" gives 65535, while "8192" gives 8192. A parse exception is
                // swallowed and ends in the same fallback.
                if (!_maxReceivedBufferSize.HasValue)
                {
                    try
                    {
                        string size = ConfigurationManager.AppSettings["maxReceivedBufferSize"];
                        if (!string.IsNullOrEmpty(size))
                        {
                            _maxReceivedBufferSize = int.Parse(size);
                        }
                    }
                    catch { }

                    if (!_maxReceivedBufferSize.HasValue || _maxReceivedBufferSize.Value <= 1024)
                    {
                        _maxReceivedBufferSize = 65535;
                    }
                }

                return _maxReceivedBufferSize.Value;
            }
        }

        /// <summary>
        /// 服务端IP
        /// </summary>
        public virtual string ServerIP { get; protected set; }

        /// <summary>
        /// 服务端Port
        /// </summary>
        public virtual int ServerPort { get; protected set; }

        /// <summary>
        /// 密码
        /// </summary>
        public virtual string Password { get; set; }

        /// <summary>
        /// 连接ID
        /// </summary>
        public virtual string ID { get; set; }

        /// <summary>
        /// 客户端状态
        /// </summary>
        public virtual int Status { get; set; }

        /// <summary>
        /// 重发等待时间
        /// </summary>
        public virtual int RetrySendInterval { get; set; }

        /// <summary>
        /// 报文超时时间, 单位：毫秒
        /// </summary>
        public virtual int PackageTimeout
        {
            // The value is held by the PackageManager, so every Send overload without an explicit
            // timeout uses whatever was last set here.
            get { return PackageManager.Timeout; }
            set { PackageManager.Timeout = value; }
        }

        /// <summary>
        /// 超时后重连等待时长, 单位：毫秒
        /// </summary>
        public virtual int ReconnectIntervalOnTimeout { get; set; }

        /// <summary>
        /// 远程地址
        /// </summary>
        public virtual string RemoteAddress { get; private set; }

        /// <summary>
        /// 是否启用健康检测
        /// </summary>
        public virtual bool NeedHealthCheck { get; set; }

        /// <summary>
        /// 已经重连登录的次数
        /// </summary>
        public virtual int RetriedLoginNum { get; set; }

        /// <summary>
        /// 是否成功登录过了
        /// </summary>
        public virtual bool HasLogin { get; set; }

        public virtual IPackageStreamReader Reader
        {
            get { return _reader; }
        }

        protected virtual PackageManager PackageManager { get; set; }

        protected virtual bool HasLoginResponse
        {
            // Re-read from appSettings on every access. An absent or unparsable
            // server.hasLoginResponse yields false, and OpenSync then skips waiting for a reply.
            get
            {
                try
                {
                    if (!string.IsNullOrEmpty(ConfigurationManager.AppSettings["server.hasLoginResponse"]))
                    {
                        return bool.Parse(ConfigurationManager.AppSettings["server.hasLoginResponse"]);
                    }
                }
                catch (Exception) { }
                return false;
            }
        }

        #endregion

        #region 构造方法

        /// <summary>
        /// Sets nothing up: the socket, reader, PackageManager and health checker stay null, so
        /// members that use them depend on the subclass to supply them.
        /// </summary>
        protected ClientConnection()
        { }

        /// <summary>
        /// 服务端模式
        /// </summary>
        /// <param name="serverCommunicator"></param>
        /// <param name="socket"></param>
        public ClientConnection(IServerCommunicate serverCommunicator, Socket socket)
        {
            // Server mode: the socket is already connected, so ServerIP and ServerPort describe
            // the peer, and _remote stays null.
            ID = NewClientID();
            _socket = socket;
            RemoteAddress = _socket.RemoteEndPoint.ToString();

            // If the remote endpoint is not an IPEndPoint, ServerIP and ServerPort keep their
            // defaults instead of failing the construction.
            try
            {
                IPEndPoint remoteIpEndPoint = _socket.RemoteEndPoint as IPEndPoint;
                ServerIP = remoteIpEndPoint.Address.ToString();
                ServerPort = remoteIpEndPoint.Port;
            }
            catch (Exception) { }

            _msgBuffer = new byte[MaxReceivedBufferSize];
            // The parser comes from the server communicator, so each accepted connection gets its
            // own stream reader.
            _reader = new PackageStreamReader(serverCommunicator.CreatePackageParser());

            //报文管理
            PackageManager = new PackageManager(this);
            PackageManager.Timeouted += PackageManager_Timeouted;

            //健康度检测
            _healthChecker = new HealthTimer(ServerConfig.HealthCheckInterval * 1000);
            // The interval in ServerConfig is multiplied by 1000, so 30 becomes 30000. The timer
            // is started only in BeginReceive, and only when NeedHealthCheck is true.
            _healthChecker.Checked += HealthChecker_Checked;
        }

        /// <summary>
        /// 客户端端模式
        /// </summary>
        /// <param name="communicator"></param>
        /// <param name="serverIP"></param>
        /// <param name="serverPort"></param>
        public ClientConnection(ICommunicate communicator, string serverIP, int serverPort)
        {
            ID = NewClientID();

            _communicator = communicator;
            _msgBuffer = new byte[MaxReceivedBufferSize];

            ServerIP = serverIP;
            ServerPort = serverPort;
            RemoteAddress = string.Format("{0}:{1}", ServerIP, ServerPort);
            // IPAddress.Parse accepts only a literal address; a host name throws here and stops
            // the construction.
            _remote = new IPEndPoint(IPAddress.Parse(ServerIP), ServerPort);
            _reader = new PackageStreamReader(_communicator.CreatePackageParser());

            //报文管理
            PackageManager = new PackageManager(this);
            // Only client mode applies the configured package timeout. Server mode leaves the
            // timeout as PackageManager set it.
            PackageManager.Timeout = ServerConfig.PackageConfig.PackageTimeout;
            PackageManager.Timeouted += PackageManager_Timeouted;

            //健康度检测
            _healthChecker = new HealthTimer(ServerConfig.HealthCheckInterval * 1000);
            _healthChecker.Checked += HealthChecker_Checked;
        }
        #endregion

        #region 公共方法

        /// <summary>
        /// 建立连接, 并开始监听数据
        /// </summary>
        /// <returns></returns>
        public virtual bool Open()
        {
            // An already connected socket is reported as Success without starting a second receive
            // loop.
            if (_socket != null && _socket.Connected)
            {
                Status = (int)ConnectionStatus.Success;
                return true;
            }
            else
            {
                Status = (int)ConnectionStatus.Connecting;
                // Each connect attempt creates a new socket, which replaces the reference to any
                // earlier one.
                _socket = new Socket(AddressFamily.InterNetwork, SocketType.Stream, System.Net.Sockets.ProtocolType.Tcp);

                SocketAsyncEventArgs e = new SocketAsyncEventArgs();
                e.Completed += Connect_Completed;
                e.RemoteEndPoint = _remote;
                // When ConnectAsync returns false, the connect finished synchronously and
                // Completed will not fire, so the receive loop must be started here; otherwise
                // Connect_Completed starts it. Open returns true before the outcome of the connect
                // is known.
                bool pending = _socket.ConnectAsync(e);
                if (!pending)
                {
                    Logger.Error("如果连接操作同步完成，则马上处理");
                    BeginReceive();
                }
                return true;
            }
        }

        /// <summary>
        /// Blocking connect that Send uses to reconnect. An exception from Connect reaches the
        /// caller, while a failed read of the login reply closes the connection and returns false.
        /// </summary>
        public virtual bool OpenSync()
        {
            Status = (int)ConnectionStatus.Connecting;
            int length = 0;
            _socket = new Socket(AddressFamily.InterNetwork, SocketType.Stream, System.Net.Sockets.ProtocolType.Tcp);
            _socket.Connect(_remote);
            // When this is enabled, one reply of up to 1024 bytes is read and discarded before
            // BeginReceive, so it never reaches the package reader.
            if (HasLoginResponse)//是否接受登录应答
            {
                try
                {
                    byte[] data = new byte[1024];
                    length = _socket.Receive(data);
                }
                catch (Exception e)
                {
                    Logger.Error("从服务器接收连接应答时发生错误：", e);
                    Close();
                    return false;
                }
            }
            BeginReceive();
            return true;
        }

        /// <summary>
        /// 关闭连接
        /// </summary>
        public virtual void Close()
        {
            // Status is set to Closed first, so the pending read that fails once the socket closes
            // is not reported as an error, and the next Send reconnects.
            Status = (int)ConnectionStatus.Closed;
            if (_socket != null)
            {
                try
                {
                    _socket.Close();
                }
                catch { }
            }

            if (PackageManager != null)
            {
                PackageManager.Close();
            }

            // Uses the same condition as BeginReceive, so a checker that was never started is not
            // closed.
            if (NeedHealthCheck && _healthChecker != null)
            {
                _healthChecker.Close();
            }
        }

        /// <summary>
        /// Releases only the socket. Unlike Close, it changes neither Status nor the PackageManager
        /// or the health checker.
        /// </summary>
        public virtual void Dispose()
        {
            if (_socket != null)
            {
                try
                {
                    _socket.Close();
                    _socket.Dispose();
                }
                catch { }
            }
        }

        /// <summary>
        /// 异步连接建立完成
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void Connect_Completed(object sender, SocketAsyncEventArgs e)
        {
            // Starts the receive loop once the asynchronous connect completes. If the socket
            // cannot be read, BeginReceive reports ConnectFailed.
            BeginReceive();
        }

        /// <summary>
        /// 开始接收报文
        /// </summary>
        public void BeginReceive()
        {
            try
            {
                // The socket is passed as the async state, so each callback ends and reposts the
                // read on the socket that started it, even if a reconnect later replaces _socket.
                _socket.BeginReceive(_msgBuffer, 0, _msgBuffer.Length, SocketFlags.None, ReceiveCallBack, _socket);
                // Success is set only after the read is posted. If posting throws, Status keeps
                // its previous value and ConnectFailed is raised instead.
                Status = (int)ConnectionStatus.Success;

                //启动报文管理器
                PackageManager.Start();

                //启动健康度检测
                if (NeedHealthCheck && _healthChecker != null)
                {
                    _healthChecker.Start();
                }

                // A Received event with ConnectSuccess and no packages signals that the connection
                // is up.
                if (Received != null) Received(this, new ConnectionReceivedEventArgs(RecievedStatus.ConnectSuccess));
            }
            catch (Exception e)
            {
                Logger.Error(string.Format("接收报文时发生错误[{0}:{1}]：", ServerIP, ServerPort), e);
                if (Received != null) Received(this, new ConnectionReceivedEventArgs(RecievedStatus.ConnectFailed));
            }
        }

        /// <summary>
        /// 接收回调
        /// </summary>
        /// <param name="asyncResult"></param>
        private void ReceiveCallBack(IAsyncResult asyncResult)
        {
            byte[] receivedData;
            Socket socket = (Socket)asyncResult.AsyncState;

            try
            {
                // A zero-byte read means the peer has shut down. The connection is closed,
                // ConnectClosed is raised, and no further read is posted, which ends the loop.
                int revcCount = socket.EndReceive(asyncResult);
                if (revcCount == 0)
                {
                    Logger.Error("由于监测到远程主机已经关闭，所以关闭当前连接。");
                    Close();
                    if (Received != null) Received(this, new ConnectionReceivedEventArgs(RecievedStatus.ConnectClosed));
                    return;
                }

                receivedData = new byte[revcCount];
                Array.Copy(_msgBuffer, 0, receivedData, 0, revcCount);
            }
            catch (Exception e)
            {
                // After Close, Status is no longer Success, so the failure of the outstanding read
                // is dropped without logging. Either way the receive loop stops here.
                if (Status == (int)ConnectionStatus.Success)
                {
                    Logger.Error("接收报文时发生错误：", e);
                    if (Received != null) Received(this, new ConnectionReceivedEventArgs(RecievedStatus.ConnectFailed));
                }
                return;
            }

            string remoteAddress = "未知";
            RecievedStatus recievedStatus = RecievedStatus.Success;

            // Any data that arrives resets the health checker, whatever it parses into.
            if (NeedHealthCheck && _healthChecker != null)
            {
                _healthChecker.Reset();
            }

            if (_remote != null && _remote.Address != null)
            {
                remoteAddress = string.Format("{0}:{1}", _remote.Address.ToString(), _remote.Port);
            }

            List<Package> packages = null;
            // The reader keeps partial data between calls; the next receive is posted only after
            // this chunk is parsed, so fragments reach the reader in order.
            lock (lockReadPackage)
            {
                try
                {
                    // A null result with bytes still in Reader.MsgBuffer is logged as hex, cut at
                    // 1024 characters. The bytes are not cleared, so they remain in the reader for
                    // the next chunk.
                    packages = Reader.ReadPackage(receivedData, receivedData.Length);
                    if (packages != null)
                    {
                        foreach (Package package in packages)
                        {
                            package.Sender = this;
                            // Only responses are stored in the PackageManager, where SendReply and
                            // MultiSendReply look for them. Every package, request or response, is
                            // still handed out through Received.
                            if (!package.IsRequest)
                            {
                                //如果是响应报文，存储到管理器
                                PackageManager.Save(package);
                            }
                        }
                    }
                    else if (Reader.MsgBuffer != null && Reader.MsgBuffer.Length > 0)
                    {
                        string packageHex = BitConverter.ToString(Reader.MsgBuffer).Replace("-", " ");
                        Logger.Warn(string.Format("【{0}】剩余无法解析的报文：\r\n{1}", remoteAddress, packageHex.Length > 1024 ? packageHex.Substring(0, 1024) + "......（报文太长被截断）" : packageHex));
                    }
                }
                catch (PackageException pe)
                {
                    // A PackageException discards the reader's buffered bytes and turns the whole
                    // raw chunk into one ExceptionPackage carrying the error code. Listeners then
                    // get it with a Failed status.
                    recievedStatus = RecievedStatus.Failed;

                    Reader.MsgBuffer = null;//清除错误报文

                    string packageHex = BitConverter.ToString(receivedData).Replace("-", " ");
                    Logger.Error(string.Format("接收到【{0}】的异常报文：\r\n{1}", remoteAddress, packageHex.Length > 1024 ? packageHex.Substring(0, 1024) + "......（报文太长被截断）" : packageHex), pe);

                    packages = new List<Package>();
                    packages.Add(new ExceptionPackage(pe.ErrorCode, receivedData, 0));
                }
                catch (Exception e)
                {
                    // Clears the reader's buffer. If the failure came from ReadPackage itself,
                    // packages stays null and no Received event follows for this chunk.
                    Reader.MsgBuffer = null;//清除错误报文
                    Logger.Error(string.Format("解析接收到【{0}】的报文时发生错误。", remoteAddress), e);
                }
            }

            try
            {
                // The next read is posted before Received is raised, so slow handlers do not hold
                // up receiving. The next callback may run while handlers for this chunk are still
                // running.
                socket.BeginReceive(_msgBuffer, 0, _msgBuffer.Length, SocketFlags.None, ReceiveCallBack, socket);
            }
            catch (Exception ex)
            {
                if (Status == (int)ConnectionStatus.Success)
                {
                    Logger.Error("接收报文时发生错误：", ex);
                    if (Received != null) Received(this, new ConnectionReceivedEventArgs(RecievedStatus.ConnectFailed));
                }
            }

            if (packages != null && Received != null)
            {
                Received(this, new ConnectionReceivedEventArgs(packages, recievedStatus));
            }
        }

        /// <summary>
        /// 发送报文
        /// </summary>
        /// <param name="package"></param>
        public virtual void Send(Package package)
        {
            // Uses the current PackageTimeout, so a sent request is tracked for a response
            // whenever that value is positive.
            Send(package, PackageTimeout);
        }

        /// <summary>
        /// 发送报文
        /// </summary>
        /// <param name="package"></param>
        /// <param name="timeout">报文有效超时时间, 单位：毫秒, 0：总是有效</param>
        public virtual void Send(Package package, int timeout)
        {
            List<Package> newList = new List<Package>();
            newList.Add(package);
            // Wraps the single package in a list and passes maxCountOnEverySend as 0.
            Send(newList, 0, timeout);
        }

        /// <summary>
        /// 发送报文
        /// </summary>
        /// <param name="packages">需要发送的一系列报文</param>
        public virtual void Send(IEnumerable<Package> packages)
        {
            Send(packages, 0);
        }

        /// <summary>
        /// 发送报文
        /// </summary>
        /// <param name="packages">需要发送的一系列报文</param>
        /// <param name="maxCountOnEverySend">单次最大可发送报文数</param>
        public virtual void Send(IEnumerable<Package> packages, int maxCountOnEverySend)
        {
            Send(packages, maxCountOnEverySend, PackageTimeout);
        }

        /// <summary>
        /// 发送报文
        /// </summary>
        /// <param name="packages">需要发送的一系列报文</param>
        /// <param name="maxCountOnEverySend">单次最大可发送报文数</param>
        /// <param name="timeout">报文有效超时时间, 单位：毫秒, 0：总是有效</param>
        public virtual void Send(IEnumerable<Package> packages, int maxCountOnEverySend, int timeout)
        {
            //连接状态判断
            if (Status == (int)ConnectionStatus.Closed)
            {
                // Status is tested again inside the lock, so a thread that waited while another
                // reconnected does not reconnect a second time. An exception from OpenSync
                // propagates out of Send.
                lock (_lockReconnect)
                {
                    if (Status == (int)ConnectionStatus.Closed)
                    {
                        Logger.Info(string.Format("连接关闭中，准备重新连接主机[{0}]......", ServerIP));
                        OpenSync();
                    }
                }
            }

            // Each pass writes the batch the writer currently holds. After a failed write that
            // still has retries left, NeedRetry is set before Next is called again.
            PackageStreamWriter sw = new PackageStreamWriter(Reader.Packer, packages, maxCountOnEverySend);
            // Counts failures across the whole call and is never reset between batches, so the
            // retry limit is shared by all batches.
            int retriedCount = 0;
            while (sw.Next())
            {
                // Checked before each batch, so a Close or a failed reconnect stops the rest of
                // the send with a warning and no Sended event.
                if (Status != (int)ConnectionStatus.Success)
                {
                    Logger.Warn(string.Format("往主机[{0}]发送报文时连接状态为[{1}]，停止发送。", ServerIP, Status));
                    return;
                }
                try
                {
                    WritePackage(sw);
                    // A batch is tracked for timeout only when timeout is positive and its first
                    // package is a request; a timeout of 0 means no tracking.
                    if (timeout > 0 && sw.SendedPackages[0].IsRequest)
                    {
                        PackageManager.Add(sw.SendedPackages, timeout);
                    }

                    if (Sended != null)
                        Sended(this, new ConnectionSendedEventArgs(sw.SendedPackages, SendStatus.Success, 0));
                }
                catch (Exception e)
                {
                    retriedCount++;
                    Logger.Error("发送报文时发生错误：", e);

                    // With PackageRetryNumber at 0 or below, the first failure is final. With 3,
                    // failures one to three retry and the fourth is final. On a final failure,
                    // only a SocketException is rethrown as ClientOfflineException; other errors
                    // raise Sended Failed and the loop moves on.
                    if (ServerConfig.PackageConfig.PackageRetryNumber <= 0 || retriedCount > ServerConfig.PackageConfig.PackageRetryNumber)
                    {
                        if (Sended != null)
                            Sended(this, new ConnectionSendedEventArgs(sw.SendedPackages, SendStatus.Failed, 0));

                        if (e is SocketException)
                        {
                            throw new ClientOfflineException();
                        }
                    }
                    else
                    {
                        int wait = 0;
                        // Sleeps in 500 ms steps until RetrySendInterval is reached, stopping
                        // early if Status leaves Success. For example, 1200 waits 1500 ms: 0, 500
                        // and 1000 are all below 1200.
                        while (RetrySendInterval > 0 && RetrySendInterval > wait && Status == (int)ConnectionStatus.Success)
                        {
                            Thread.Sleep(500);
                            wait += 500;
                        }

                        if (Sended != null)
                            Sended(this, new ConnectionSendedEventArgs(sw.SendedPackages, SendStatus.Retry, retriedCount));

                        sw.NeedRetry = true;
                    }
                }
            }
        }

        #region 业务层方法

        /// <summary>
        /// 发送业务请求报文并接收应答报文
        /// </summary>
        /// <param name="reqPackage">请求报文</param>
        /// <param name="timeout">请求报文和应答报文的总超时时间, 单位：毫秒</param>
        /// <returns>与当前请求匹配的应答报文</returns>
        public virtual Package SendReply(Package reqPackage, int timeout = 5000)
        {
            List<Package> packages = new List<Package>() { reqPackage };
            Package resPackage = null;
            // Counts only the sleep time, so the real wait can exceed timeout. A timeout of 5000
            // allows up to 500 polls of 10 ms.
            int wait = 0;//报文已等待时间
            Send(packages);
            // Returns null if Status leaves Success or the budget runs out before a matching
            // response is found.
            while (Status == (int)ConnectionStatus.Success && wait < timeout)
            {
                Thread.Sleep(10);
                wait += 10;

                // Looks for the response that ReceiveCallBack stored for this request.
                resPackage = PackageManager.TakeResponse(reqPackage);
                if (resPackage != null)
                {
                    break;
                }
            }
            Logger.Debug(string.Format("接收到【{0},{1}】的应答报文：{2}", ServerIP, reqPackage.Command, resPackage != null ? resPackage.ToString() : "null"));
            return resPackage;
        }

        /// <summary>
        /// 发送多个请求报文并接收其相应的应答报文
        /// </summary>
        /// <param name="packages"></param>
        /// <param name="timeout"></param>
        /// <returns></returns>
        public virtual IEnumerable<Package> MultiSendReply(IEnumerable<Package> packages, int timeout = 5000)
        {
            // Returns as soon as the number of responses equals the number of requests. Otherwise
            // it returns whatever was collected when the time runs out, which may be none.
            List<Package> results = new List<Package>();
            int wait = 0;//报文已等待时间
            Send(packages);
            while (Status == (int)ConnectionStatus.Success && wait < timeout)
            {
                Thread.Sleep(10);
                wait += 10;

                // packages is enumerated on every 10 ms pass and again by Count() and First(), so
                // a lazily built sequence is evaluated anew each time.
                foreach (Package reqPackage in packages)
                {
                    Package resPackage = PackageManager.TakeResponse(reqPackage);
                    if (resPackage != null)
                    {
                        results.Add(resPackage);

                        Logger.Debug(string.Format("接收到主机[{0}]的应答报文[{1},{2}]:{3}", RemoteAddress, reqPackage.PackageKeyValue, reqPackage.GetPackageName(), resPackage.ToString()));
                        if (packages.Count() == results.Count)
                        {
                            Logger.Debug(string.Format("【{0}】的报文请求完成：应答数={1}", ServerIP, results.Count));
                            return results;
                        }
                    }
                }
            }

            Package firstRequestPackage = packages.First();
            if (results.Count == 0)
            {
                Logger.Error(string.Format("【{0}】的报文请求应答超时[{1},{2}]：{3}", RemoteAddress, firstRequestPackage.PackageKeyValue, firstRequestPackage.GetPackageName(), firstRequestPackage.ToString()));
            }
            else
            {
                Logger.Debug(string.Format("【{0}】的报文请求完成[{1},{2}]：{3}, 应答数={4}", RemoteAddress, firstRequestPackage.PackageKeyValue, firstRequestPackage.GetPackageName(), firstRequestPackage.ToString(), results.Count));
            }
            return results;
        }

        /// <summary>
        /// 获取已收到的请求报文
        /// </summary>
        /// <param name="resPackage">所要匹配的应答报文</param>
        /// <returns>与应答报文匹配的请求报文, 没有匹配则返回NULL</returns>
        public virtual Package TakeRequest(Package resPackage)
        {
            return PackageManager.TakeRequest(resPackage);
        }

        /// <summary>
        /// 清除请求报文
        /// </summary>
        public virtual void RemoveRequest(string key)
        {
            PackageManager.Remove(key);
        }

        /// <summary>
        /// 清除应答报文
        /// </summary>
        public virtual void RemoveResponse(string key)
        {
            // The response taken by key is discarded, which removes a stored response without
            // using it.
            PackageManager.TakeResponse(key);
        }

        #endregion

        #endregion

        #region 事件处理
        protected virtual void PackageManager_Timeouted(object sender, PackageTimeoutedEventArgs e)
        {
            // Timeouts that arrive after Close are ignored. Otherwise the expired request is
            // removed by its PackageKeyValue before ResponseTimeouted is raised.
            if (Status == (int)ConnectionStatus.Closed)
                return;

            Logger.Error(string.Format("主机[{0}:{1}]报文[{2},{3}]应答超时。", ServerIP, ServerPort, e.Package.PackageKeyValue, e.Package.GetPackageName()));
            PackageManager.Remove(e.Package.PackageKeyValue);

            if (ResponseTimeouted != null) ResponseTimeouted(this, new ConnectionResponseTimeoutedEventArgs(e.Package));
        }

        protected virtual void HealthChecker_Checked(object sender, HealthCheckEventArgs e)
        {
            // Re-raises the checker's event with this connection as the sender, so subscribers
            // know which connection it concerns.
            if (HealthCheck != null) HealthCheck(this, e);
        }
        #endregion

        #region 虚方法
        /// <summary>
        /// 往Socket对象写数据
        /// </summary>
        /// <param name="sw">写报文容器</param>
        protected virtual void WritePackage(PackageStreamWriter sw)
        {
            // Send treats any exception from here as a failed write that is subject to its retry
            // rules.
            sw.WritePackage(_socket);
        }
        #endregion
        #region 私有方法
        /// <summary>
        /// 获取新客户端ID
        /// </summary>
        /// <returns></returns>
        private static string NewClientID()
        {
            lock (_lockClientIDObject)
            {
                // IDs run from 1 to 99999999 and then wrap: at 99999999 the counter resets to 0,
                // and the increment gives 1 again.
                if (_currentClientID == 99999999)
                {
                    _currentClientID = 0;
                }

                _currentClientID++;
            }

            return _currentClientID.ToString();
        }

        #endregion
    }

    /// <summary>
    /// 客户端不在线异常
    /// </summary>
    public class ClientOfflineException : Exception
    {
        /// <summary>
        /// Send throws this when a socket error is still failing after the retry limit.
        /// </summary>
        public ClientOfflineException()
            : base("客户端不在线，请稍后重试")
        {
        }

        public ClientOfflineException(Exception innerException)
            : base("客户端不在线，请稍后重试", innerException)
        {
        }
    }
}
