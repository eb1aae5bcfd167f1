/*
 * Wraps one TCP socket, either one a server has already accepted or one dialed to the configured
 * server endpoint, and turns its byte stream into packages. Opening the connection, asynchronously
 * through Open or blocking through OpenSync, sets the status to Connected, starts the package
 * manager's tracking and, when enabled, the health checker, then raises Received with
 * ConnectSuccess. Each receive callback copies the bytes, resets the health checker, parses them
 * with the shared reader, stores responses in the package manager, raises Received and then posts
 * the next read. Sending goes through a writer that batches packages, registers requests for
 * timeout tracking and retries failed writes, and SendSync polls the package manager for the
 * matching response. Close stops the package manager and health checker, while Dispose only closes
 * the socket.
 */
using System;
using System.Collections.Generic;
using tordenia.os.Communicator.HealthCheck;
using tordenia.os.Communicator.Packages;
using System.Net;
using System.Net.Sockets;
using tordenia.os.Util;
using System.Threading;
using System.Text;

namespace tordenia.os.Communicator.Communicate
{
    /// <summary>
    /// 与客户端的连接
    /// </summary>
    public class ClientConnection : IDisposable, IConnection
    {
        #region Event

        /// <summary>
        /// Raised for connection state changes (ConnectSuccess, ConnectFailed, ConnectClosed) and
        /// for every parsed batch, with status Success or Failed.
        /// </summary>
        public event EventHandler<ConnectionReceivedEventArgs> Received;

        /// <summary>
        /// Raised once per writer batch, with Success, Retry plus the running retry count, or
        /// Failed.
        /// </summary>
        public event EventHandler<ConnectionSendedEventArgs> Sended;

        /// <summary>
        /// 响应超时时触发
        /// </summary>
        public event EventHandler<ConnectionResponseTimeoutedEventArgs> ResponseTimeouted;

        /// <summary>
        /// 心跳检查成功后触发
        /// </summary>
        public event EventHandler<HealthCheckEventArgs> HealthCheck;

        #endregion

        #region Field

        /// <summary>
        /// Set only by the client-side constructor; for server-accepted connections it stays null,
        /// so parse-error logs name the peer "未知".
        /// </summary>
        private IPEndPoint _remote;
        /// <summary>
        /// Replaced by every Open or OpenSync and set to null by Close; the receive callback reads
        /// the socket from AsyncState, so it keeps working on the socket it started with.
        /// </summary>
        private Socket _socket;
        /// <summary>
        /// 接收的缓存
        /// </summary>
        private byte[] _msgBuffer;

        /// <summary>
        /// Shared by all receive callbacks; its _msgBuffer is cleared after any parse failure.
        /// </summary>
        private PackageStreamReader _reader = null;
        /// <summary>
        /// Tracks sent requests for response timeouts and holds received responses until SendSync
        /// or TakeRequest takes them.
        /// </summary>
        private PackageManager _packageManager = null;
        private IHealthChecker _healthChecker = null;
        /// <summary>
        /// Null for server-side connections created from an accepted socket.
        /// </summary>
        private ClientCommunicator _clientCommunicator = null;

        #endregion

        #region Property

        private string _id;
        /// <summary>
        /// 客户端标识
        /// </summary>
        public string ID
        {
            get { return _id; }
            set { _id = value; }
        }

        private ConnectionStatus _status;
        /// <summary>
        /// 客户端状态
        /// </summary>
        public ConnectionStatus Status
        {
            get { return _status; }
            set { _status = value; }
        }

        private int _sendInterval;
        /// <summary>
        /// 单位是毫秒
        /// 重试时的时间间隔。缺省是0。
        /// </summary>
        public int RetrySendInterval
        {
            // Read by the retry wait in Send, which sleeps in 500 ms steps, so the wait is rounded
            // up to the next multiple of 500.
            get { return _sendInterval; }
            set { _sendInterval = value; }
        }

        public int PackageTimeout
        {
            // Delegates to the package manager; Send registers requests for tracking only while
            // this is above zero.
            get { return _packageManager.Timeout; }
            set { _packageManager.Timeout = value; }
        }

        private int _reconnectIntervalOnTimeout;
        /// <summary>
        /// 如果没有收到客户端请求，重新连接的间隔。
        /// 若小于等于0，则不会重新连接
        /// </summary>
        public int ReconnectIntervalOnTimeout
        {
            get { return _reconnectIntervalOnTimeout; }
            set { _reconnectIntervalOnTimeout = value; }
        }

        private string _remoteAddress;
        /// <summary>
        /// 远程连接的地址：[IP]:[Port]
        /// </summary>
        public string RemoteAddress
        {
            get { return _remoteAddress; }
            private set { _remoteAddress = value; }
        }

        private bool _needHealthCheck;
        /// <summary>
        /// 是否需要心跳检查，缺省是false
        /// </summary>
        public bool NeedHealthCheck
        {
            get { return _needHealthCheck; }
            set { _needHealthCheck = value; }
        }

        private int _retriedLoginNum;
        /// <summary>
        /// 重新登陆次数
        /// </summary>
        public int RetriedLoginNum
        {
            get { return _retriedLoginNum; }
            set { _retriedLoginNum = value; }
        }

        private bool _hasLogin;
        /// <summary>
        /// 是否已经登陆，登陆成功后才进行心跳检查
        /// </summary>
        public bool HasLogin
        {
            get { return _hasLogin; }
            set { _hasLogin = value; }
        }

        /// <summary>
        /// 服务器是否给客户端返回连接成功的应答，缺省是true
        /// </summary>
        private bool HasLoginResponse
        {
            get
            {
                // Config is read again on every access, and a missing or unparsable value falls
                // back to true through the catch.
                try
                {
                    return bool.Parse(Config.Get("config.server.hasLoginResponse"));
                }
                catch (Exception)
                {

                    return true;
                }
            }

        }
        #endregion

        #region Construct Function

        public ClientConnection(IServerCommunicator serverCommunicator, Socket socket)
        {
            _socket = socket;
            // The socket is already connected here, so its endpoint gives the address immediately.
            RemoteAddress = _socket.RemoteEndPoint.ToString();
            _msgBuffer = new byte[CommunicatorUtil.GetMaxReceivedBufferSize()];
            _reader = new PackageStreamReader(serverCommunicator.GetPackageParser());
            _packageManager = new PackageManager();
            _packageManager.Timeouted += new EventHandler<PackageTimeoutedEventArgs>(PackageManager_Timeouted);

            // The interval is multiplied by 1000 for HealthTimer, so a configured 30 becomes
            // 30000, whereas the client-side constructor passes it unscaled to HealthChecker.
            _healthChecker = new HealthTimer(ServerConfig.HealthCheckInterval * 1000);
            _healthChecker.Checked += new EventHandler<HealthCheckEventArgs>(HealthChecker_Checked);
        }

        #endregion

        /// <summary>
        /// 客户端直接与通讯模块连接的情况
        /// </summary>
        public ClientConnection(ClientCommunicator clientCommunicator)
        {
            _clientCommunicator = clientCommunicator;
            _msgBuffer = new byte[CommunicatorUtil.GetMaxReceivedBufferSize()];
            try
            {
                // If ServerIP does not parse, the warning is logged and _remote stays null.
                _remote = new IPEndPoint(IPAddress.Parse(_clientCommunicator.ServerIP), _clientCommunicator.ServerPort);
            }
            catch (Exception ex)
            {
                Logger.GetRoot().Warn("服务器IP无效：", ex);
            }
            _reader = new PackageStreamReader(_clientCommunicator.GetPackageParser());
            _packageManager = new PackageManager();
            _packageManager.Timeouted += new EventHandler<PackageTimeoutedEventArgs>(PackageManager_Timeouted);
            _healthChecker = new HealthChecker(_clientCommunicator, ServerConfig.HealthCheckInterval, ServerConfig.HealthCheckTimeout, ServerConfig.HealthCheckTryNumber);
            _healthChecker.Checked += new EventHandler<HealthCheckEventArgs>(HealthChecker_Checked);
        }


        /// <summary>
        /// 连接服务器
        /// </summary>
        public void Open()
        {
            // An already connected socket is kept as is: only the status is restored and no new
            // read is posted.
            if (_socket != null && _socket.Connected)
            {
                Logger.GetRoot().Warn("服务器还在连接中，不需要再次连接");
                Status = ConnectionStatus.Connected;//连接已经存在则修改连接状态不关闭socket
                return;
            }

            Status = ConnectionStatus.Connecting;

            _socket = new Socket(AddressFamily.InterNetwork, SocketType.Stream, ProtocolType.Tcp);
            SocketAsyncEventArgs asyncEventArgs = new SocketAsyncEventArgs();
            asyncEventArgs.Completed += new EventHandler<SocketAsyncEventArgs>(Connect_Completed);
            asyncEventArgs.RemoteEndPoint = _remote;
            // ConnectAsync returns false when it finished synchronously, and then Completed is not
            // raised, so the first read must be posted here; otherwise Connect_Completed posts it.
            bool willRaiseEvent = _socket.ConnectAsync(asyncEventArgs);
            if (!willRaiseEvent)
            {
                BeginReceive();
            }
        }

        /// <summary>
        /// 同步连接方式
        /// </summary>
        public void OpenSync()
        {
            Status = ConnectionStatus.Connecting;
            int _receiveCount = 0;

            _socket = new Socket(AddressFamily.InterNetwork, SocketType.Stream, ProtocolType.Tcp);
            // Connect throws on failure straight to the caller, leaving the status at Connecting.
            _socket.Connect(_remote);
            if (HasLoginResponse)
            {
                try
                {
                    byte[] _receiveBuffer = new byte[1024];
                    // Blocks until the server sends its login answer; only up to 1024 bytes are
                    // read and their content is discarded.
                    _receiveCount = _socket.Receive(_receiveBuffer);
                }
                catch (Exception ex)
                {
                    Logger.GetRoot().Error("从服务器接收连接应答时发生错误：", ex);
                    // Close sets the status to Close, so callers can see the failure through
                    // Status.
                    Close();
                    //连接失败
                    return;
                }
            }
            Status = ConnectionStatus.Connected;
            // Same start sequence as BeginReceive.
            _packageManager.Start();

            if (NeedHealthCheck && _healthChecker != null)
            {
                _healthChecker.Start();
            }
            //再次连接成功通知Client
            if (Received != null)
                Received(this, new ConnectionReceivedEventArgs(RecievedStatus.ConnectSuccess));

        }

        /// <summary>
        /// 关闭客户端连接
        /// </summary>
        public void Close()
        {
            // The status changes before the socket closes, so a pending receive callback or send
            // loop that fails afterwards finds Close and stays silent.
            Status = ConnectionStatus.Close;
            if (_socket != null)
            {
                try
                {
                    _socket.Close();
                }
                catch { }
                _socket = null;
            }
            if (_packageManager != null)
            {
                _packageManager.Close();
            }

            // The health checker is stopped only while NeedHealthCheck is still true.
            if (NeedHealthCheck && _healthChecker != null)
            {
                _healthChecker.Close();
            }
        }

        /// <summary>
        /// 尝试中断关闭连接，退出时需要手动调用
        /// </summary>
        public void Dispose()
        {
            // Only the socket is released here; the package manager and health checker are stopped
            // only by Close.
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
        /// 异步连接服务器
        /// </summary>
        private void Connect_Completed(object sender, SocketAsyncEventArgs e)
        {
            // The SocketError of e is not checked; if connecting failed, BeginReceive throws on
            // the unconnected socket and its catch raises ConnectFailed.
            BeginReceive();
        }

        /// <summary>
        /// 接收信息
        /// </summary>
        public void BeginReceive()
        {
            try
            {
                // The socket travels as the async state. The status becomes Connected only after
                // the read was posted without an exception.
                _socket.BeginReceive(_msgBuffer, 0, _msgBuffer.Length, SocketFlags.None, ReceiveCallBack, _socket);
                Status = ConnectionStatus.Connected;
                _packageManager.Start();

                if (NeedHealthCheck && _healthChecker != null)
                {
                    _healthChecker.Start();
                }
                //再次连接成功通知Client
                if (Received != null)
                    Received(this, new ConnectionReceivedEventArgs(RecievedStatus.ConnectSuccess));
            }
            catch (Exception ex)
            {
                // On failure the status is left unchanged, and subscribers learn of it only
                // through ConnectFailed.
                Logger.GetRoot().Error("接收报文时发生错误：", ex);
                if (Received != null)
                    Received(this, new ConnectionReceivedEventArgs(RecievedStatus.ConnectFailed));
            }
        }

        /// <summary>
        /// 接收信息回调函数
        /// </summary>
        private void ReceiveCallBack(IAsyncResult asyncResult)
        {
            byte[] rec;
            Socket socket = (Socket)asyncResult.AsyncState;

            try
            {
                int len = socket.EndReceive(asyncResult);
                // EndReceive returns 0 when the remote side shut the connection down gracefully.
                if (len == 0)
                {
                    Logger.GetRoot().Error("由于监测到远程主机已经关闭，所以关闭当前连接。");
                    Close();
                    if (Received != null)
                    {
                        Received(this, new ConnectionReceivedEventArgs(RecievedStatus.ConnectClosed));
                    }
                    return;
                }

                rec = new byte[len];
                // A copy is needed because the next posted read reuses _msgBuffer.
                Array.Copy(_msgBuffer, 0, rec, 0, len);
                // PackFlag chooses the log form: hex plus UTF-8 when false, and the encoding named
                // by EncodingFlag when true.
                if (!ServerConfig.PackFlag)
                {
                    Logger.GetRoot().Debug($"接收到报文【字节】：\r\n{BitConverter.ToString(rec).Replace("-", " ")}");
                    Logger.GetRoot().Debug($"接收到报文【文本】：\r\n{Encoding.UTF8.GetString(rec)}");
                }
                else {
                    Logger.GetRoot().Debug($"接收到报文【文本】：\r\n{Encoding.GetEncoding(ServerConfig.EncodingFlag).GetString(rec)}");
                }

            }
            catch (Exception ex)
            {
                // Errors after Close are dropped without an event, and returning here posts no
                // further read, which ends the receive chain.
                if (Status == ConnectionStatus.Connected)
                {
                    Logger.GetRoot().Error("接收报文时发生错误：", ex);
                    if (Received != null)
                        Received(this, new ConnectionReceivedEventArgs(RecievedStatus.ConnectFailed));
                }
                return;
            }

            List<Package> packages = null;
            RecievedStatus rstatus = RecievedStatus.Success;
            if (NeedHealthCheck && _healthChecker != null)
            {
                // Any received data counts as a sign of life and restarts the health check
                // countdown.
                _healthChecker.Reset();
            }

            try
            {
                // A null result, and likewise an exception from ReadPackage other than
                // PackageException, leaves packages null, so no Received event is raised for these
                // bytes.
                packages = _reader.ReadPackage(rec, rec.Length);
                if (packages != null)
                {
                    foreach (Package pk in packages)
                    {
                        // Only responses are stored for SendSync and TakeRequest to match;
                        // requests reach subscribers only through Received.
                        if (pk.IsRequest == false)//1-获取响应报文
                        {
                            _packageManager.Save(pk);
                        }
                    }
                }
            }
            catch (PackageException ex)
            {
                // A malformed batch is still delivered as a single ExceptionPackage holding the
                // raw bytes, with status Failed.
                rstatus = RecievedStatus.Failed;
                string name = "未知";
                if (_remote != null && _remote.Address != null)
                {
                    name = string.Format("{0}:{1}", _remote.Address.ToString(), _remote.Port);
                }
                // Dropping the reader's buffer keeps the next bytes from being joined to the
                // rejected data.
                _reader._msgBuffer = null;
                packages = new List<Package>();
                if (ServerConfig.PackFlag)
                {
                    Logger.GetRoot().Error(string.Format("【{0}】接收到异常报文：\r\n{1}", name, Encoding.GetEncoding(Config.Get("config.server.Encoding")).GetString(rec)), ex);
                    packages.Add(new ExceptionPackage(rec));
                }
                else {
                    Logger.GetRoot().Error(string.Format("【{0}】接收到异常报文：\r\n{1}", name, BitConverter.ToString(rec).Replace("-", " ")), ex);
                    packages.Add(new ExceptionPackage(ex.ErrorCode, rec, 0));
                }
            }
            catch (Exception ex)
            {
                // If the exception came from Save rather than ReadPackage, packages is already set
                // and is still delivered with status Success.
                _reader._msgBuffer = null;
                Logger.GetRoot().Error("解析接收到的报文时发生错误。", ex);
            }
            if (packages != null && Received != null)
            {
                Received(this, new ConnectionReceivedEventArgs(packages, rstatus));
                
            }
            // The next receive is posted only after this data is parsed, so the reader is used
            // by one callback at a time and packages keep their order.
            try
            {
                socket.BeginReceive(_msgBuffer, 0, _msgBuffer.Length, SocketFlags.None, ReceiveCallBack, socket);
            }
            catch (Exception ex)
            {
                // As in the first catch, a failure after Close ends the receive chain without
                // raising any event.
                if (Status == ConnectionStatus.Connected)
                {
                    Logger.GetRoot().Error("接收报文时发生错误：", ex);
                    if (Received != null)
                        Received(this, new ConnectionReceivedEventArgs(RecievedStatus.ConnectFailed));
                }
            }
         }

        /// <summary>
        /// 同步发送
        /// </summary>
        /// <param name="package"></param>
        public void Send(Package package)
        {
            List<Package> list = new List<Package>();
            list.Add(package);
            Send(list);
        }

        /// <summary>
        /// 同步发送
        /// </summary>
        /// <param name="packages"></param>
        /// <param name="maxCountOnEverySend"></param>
        public void Send(List<Package> packages, int maxCountOnEverySend = 0)
        {
            // Each pass of the loop writes one batch, exposed as SendedPackages; after a failed
            // write NeedRetry is set before the next Next call.
            PackageStreamWriter psw = new PackageStreamWriter(packages, maxCountOnEverySend);

            int retryCount = 0;
            while (psw.Next())
            {
                // Once the connection leaves Connected, the remaining batches are dropped without
                // a Sended event.
                if (Status != ConnectionStatus.Connected)
                {
                    return;
                }

                try
                {
                    psw.WritePackage(_socket);
                    // Tracking depends on the first package of the batch only, and only while
                    // PackageTimeout is positive.
                    if (PackageTimeout > 0 && psw.SendedPackages[0].IsRequest)
                    {
                        _packageManager.Add(psw.SendedPackages);
                    }

                    if (Sended != null)
                    {
                        Sended(this, new ConnectionSendedEventArgs(psw.SendedPackages, SendStatus.Success, 0));
                    }
                }
                catch (Exception ex)
                {
                    // retryCount is never reset, so it counts failures over the whole call. With
                    // PackageRetryNumber 2, the first and second failures retry and the third
                    // raises Failed; with 0 or less, the first failure does.
                    retryCount++;
                    Logger.GetRoot().Error("发送报文时发生错误：", ex);
                    if (ServerConfig.PackageConfig.PackageRetryNumber <= 0 || retryCount > ServerConfig.PackageConfig.PackageRetryNumber)
                    {
                        if (Sended != null)
                        {
                            Sended(this, new ConnectionSendedEventArgs(psw.SendedPackages, SendStatus.Failed, 0));
                        }
                        //第一次发送报文时直接就引发此异常，则表示客户端已经断开连接，另外，当重试次数大于0时也引发此异常
                        if (ex is System.Net.Sockets.SocketException)
                        {
                            // A final SocketException aborts the whole send as
                            // ClientOfflineException; other final errors skip ahead to the next
                            // batch.
                            throw new ClientOfflineException();
                        }
                        continue;
                    }
                    int used = 0;
                    // Example with RetrySendInterval 1200: used climbs 500, 1000, 1500, so the
                    // wait lasts 1500 ms; it ends early if the status leaves Connected.
                    while (RetrySendInterval > 0)
                    {
                        if (RetrySendInterval <= used || Status != ConnectionStatus.Connected)
                        {
                            break;
                        }
                        Thread.Sleep(500);
                        used += 500;
                    }

                    if (Sended != null)
                    {
                        Sended(this, new ConnectionSendedEventArgs(psw.SendedPackages, SendStatus.Retry, retryCount));
                    }
                    psw.NeedRetry = true;
                }
            }
        }

        /// <summary>
        /// 通过同步获取应答包，发送超时会抛出错误：失败 System.TimeoutException or IOException or ObjectDisposed ClientOfflineException（客户端不在线）
        /// </summary>
        /// <param name="reqPackage"></param>
        public Package SendSync(Package reqPackage, int timeout = 5000) //超时时间改为5秒
        {
            // The request's own Timeout is overwritten by this call's value before it is sent.
            reqPackage.Timeout = timeout;
            List<Package> packages = new List<Package>() { reqPackage };
            Package package = null;
            int used = 0;
            // Exceptions from Send, such as ClientOfflineException, reach the caller directly.
            Send(packages);
            // Polls every 10 ms, so the default 5000 allows up to 500 polls; it returns null on
            // timeout or as soon as the connection leaves Connected.
            while (Status == ConnectionStatus.Connected && used < timeout)
            {
                Thread.Sleep(10);
                used += 10;
                package = _packageManager.TakeResponse(reqPackage);
                if (package != null)
                {
                    break;
                }
            }

            return package;
        }

        public Package TakeRequest(Package resPackage)
        {
            // Lets a receiver match an incoming response to the tracked request it answers.
            return _packageManager.TakeRequest(resPackage);
        }

        #region 事件方法区域
        private void PackageManager_Timeouted(object sender, PackageTimeoutedEventArgs e)
        {
            //发送断开指令后获取到的是null，避免此情况
            if(Status == ConnectionStatus.Close)
            {
                return;
            }
            Logger.GetRoot().Error(string.Format("报文[{0}]应答超时。", e.Package.GetPackageName()));
            // The entry is removed by its key, so the timed-out request is no longer tracked.
            _packageManager.Remove(e.Package.PackageKeyValue);

            if (ResponseTimeouted != null)
            {
                ResponseTimeouted(this, new ConnectionResponseTimeoutedEventArgs(e.Package));
            }
        }

        private void HealthChecker_Checked(object sender, HealthCheckEventArgs e)
        {
            if (HealthCheck != null)
            {
                // Forwards the health result with this connection as sender, so subscribers can
                // tell which connection it concerns.
                HealthCheck(this, e);
            }
        }

        #endregion
    }

}
