/*
 * Keeps a client-side link to one server through a ClientConnection. It connects, logs in if
 * needed, turns received packages into request handling or response matching, and reconnects after
 * closes, failed connects or heartbeat failures. The constructor subscribes to the connection's
 * received, sent, response-timeout and heartbeat events, and each handler first checks Status so
 * that nothing is acted on after Close. Status goes from Close to Connecting, to Login when a
 * login request is sent, then to Open when the login response arrives or no login is needed; the
 * abstract StartProcess then runs. Subclasses supply login and heartbeat packages, response
 * command IDs, config validation and handling of matched responses.
 */
namespace tordenia.os.Communicator.Communicate
{
    using tordenia.os.Communicator.HealthCheck;
    using tordenia.os.Communicator.Packages;
    using tordenia.os.Util;
    using System;
    using System.Collections.Generic;
    using System.Threading;

    /// <summary>
    /// Subclasses must implement StartProcess. The other virtual hooks default to doing nothing,
    /// returning fixed command IDs, returning null, or passing validation.
    /// </summary>
    public abstract class ClientCommunicator : IDisposable
    {
        private ClientConnection _clientConnection;
        /// <summary>
        /// Names of work still running; CheckCloseStatus waits for this set to be empty before it
        /// reports Closed. This class never adds to it; it only removes null or empty entries, or
        /// clears it when that removal throws.
        /// </summary>
        protected HashSet<string> RunningProcesses = new HashSet<string>();
        /// <summary>
        /// Shared static reference exposed through Instance; the constructor does not set it, so a
        /// caller must assign it.
        /// </summary>
        private static ClientCommunicator _instance;
        private string _name;
        private string _serverIP;
        private int _serverPort;
        private bool _hasPackage;
        private bool _needLogin;
        private bool _needHealthCheck;
        private CommunicatorStatus _status;
        private int _maxUpload;
        private LogListView _logListView;
        /// <summary>
        /// Set by Open when validation fails or the connect cannot start, and cleared only by
        /// ReOpen just before it calls Open. It is volatile because ReOpen polls it in a loop while
        /// other code sets it.
        /// </summary>
        private volatile bool _openFailed;
        /// <summary>
        /// Counts ReOpen calls whose Open did not fail; ReOpen compares it with a copy taken before
        /// it locks.
        /// </summary>
        private volatile int _reopenCount;

        public event EventHandler<CommunicatorConnectingEventArgs> Connecting;

        public event EventHandler<HealthCheckEventArgs> HealthCheck;

        public event EventHandler<PackageResponsedEventArgs> Responsed;

        public event EventHandler<PackageResponsingEventArgs> Responsing;

        public event EventHandler<PackageReceivedEventArgs> Received;

        public event EventHandler<PackageSendedEventArgs> Sended;

        public event EventHandler<StartProcessedEventArgs> StartProcessed;

        /// <summary>
        /// Starts in Close and creates the connection with this communicator as its owner; nothing
        /// connects until Open is called.
        /// </summary>
        public ClientCommunicator(string ip, int port)
        {
            this._status = CommunicatorStatus.Close;
            this._serverIP = ip;
            this._serverPort = port;
            this._clientConnection = new ClientConnection(this);
            this._clientConnection.Received += new EventHandler<ConnectionReceivedEventArgs>(this.ClientConnection_Received);
            this._clientConnection.Sended += new EventHandler<ConnectionSendedEventArgs>(this.ClientConnection_Sended);
            this._clientConnection.ResponseTimeouted += new EventHandler<ConnectionResponseTimeoutedEventArgs>(this.ClientConnection_ResponseTimeouted);
            this._clientConnection.HealthCheck += new EventHandler<HealthCheckEventArgs>(this.HealthChecker_Checked);
        }

        /// <summary>
        /// Status is set to Close before the connection is closed, so events the connection raises
        /// while closing are ignored by the handlers. Closed is reported later from a separate
        /// thread, and this method returns without waiting.
        /// </summary>
        public virtual void Close()
        {
            this._status = CommunicatorStatus.Close;
            if (this._clientConnection != null)
            {
                this._clientConnection.Close();
            }
            new Thread(new ThreadStart(this.CheckCloseStatus)).Start();
        }

        /// <summary>
        /// Polls every 100 ms for at most 300 rounds (30000 / 100), which is about 30 seconds. It
        /// raises Closed, with this as sender, only once the connection is Close and
        /// RunningProcesses is empty; if that never happens in time, it returns with no event. Each
        /// round drops null or empty names, and it clears the whole set if that removal throws, so
        /// the next round can pass.
        /// </summary>
        protected void CheckCloseStatus()
        {
            for (int i = 30000; i > 0; i -= 100)
            {
                Thread.Sleep(100);
                if ((this._clientConnection.Status == ConnectionStatus.Close) && (this.RunningProcesses.Count == 0))
                {
                    if (this.Connecting != null)
                    {
                        this.Connecting(this, new CommunicatorConnectingEventArgs(CommunicatorConnectingType.Closed));
                    }
                    return;
                }
                if (this.RunningProcesses.Count > 0)
                {
                    try
                    {
                        this.RunningProcesses.RemoveWhere(string.IsNullOrEmpty);
                    }
                    catch (Exception)
                    {
                        this.RunningProcesses.Clear();
                    }
                }
            }
        }

        /// <summary>
        /// Raises Closed with a null sender and checks neither the connection nor RunningProcesses,
        /// unlike CheckCloseStatus.
        /// </summary>
        protected void CloseNotice()
        {
            if (this.Connecting != null)
            {
                this.Connecting(null, new CommunicatorConnectingEventArgs(CommunicatorConnectingType.Closed));
            }
        }

        /// <summary>
        /// Hook called by ClientConnection_Sended after a batch is reported with SendStatus.Failed;
        /// the default does nothing.
        /// </summary>
        protected virtual void DoSendFailure(List<Package> packages)
        {
        }

        /// <summary>
        /// Raises Responsing, lets the package build and send its own answer through
        /// Response(this), then raises Responsed with true. A PackageException reports false and
        /// sends the same package back to the server. Any other exception, including one thrown by
        /// a Responsing or Responsed handler, is logged and reported as false, and nothing is sent
        /// back.
        /// </summary>
        protected void DoServerRequest(ServerReqPackage reqPackage)
        {
            try
            {
                Logger.GetRoot().Info(string.Format("正在对报文[{0},{1}]进行应答......", reqPackage.PackageKeyValue, reqPackage.GetPackageName()));
                if (this.Responsing != null)
                {
                    this.Responsing(this._clientConnection, new PackageResponsingEventArgs(reqPackage));
                }
                reqPackage.Response(this);
                Logger.GetRoot().Info(string.Format("对报文[{0},{1}]进行应答完成。", reqPackage.PackageKeyValue, reqPackage.GetPackageName()));
                if (this.Responsed != null)
                {
                    this.Responsed(this._clientConnection, new PackageResponsedEventArgs(reqPackage, true));
                }
            }
            catch (PackageException)
            {
                Logger.GetRoot().Error(string.Format("报文[{0},{1}]存在错误数据，无法应答。", reqPackage.PackageKeyValue, reqPackage.GetPackageName()));
                if (this.Responsed != null)
                {
                    this.Responsed(this._clientConnection, new PackageResponsedEventArgs(reqPackage, false));
                }
                Logger.GetRoot().Info(string.Format("把收到的错误报文[{0},{1}]发回主机。", reqPackage.PackageKeyValue, reqPackage.GetPackageName()));
                this.Send(reqPackage);
            }
            catch (Exception exception)
            {
                Logger.GetRoot().Error(string.Format("对报文[{0},{1}]进行应答时发生错误。", reqPackage.PackageKeyValue, reqPackage.GetPackageName()), exception);
                if (this.Responsed != null)
                {
                    this.Responsed(this._clientConnection, new PackageResponsedEventArgs(reqPackage, false));
                }
            }
        }

        /// <summary>
        /// Pairs the response with its request through TakeRequest; with no match it only logs. A
        /// login response counts as success whatever it contains, heartbeat responses stop here,
        /// and every other response goes to the virtual overload along with its request.
        /// </summary>
        protected void DoServerResponse(ServerResPackage resPackage)
        {
            Package package = this._clientConnection.TakeRequest(resPackage);
            if (package == null)
            {
                Logger.GetRoot().Error(string.Format("未找到报文[{0},{1}]的请求报文。", resPackage.PackageKeyValue, resPackage.GetPackageName()));
            }
            else if (resPackage.CommandID == this.GetLoginResPackageType())
            {
                this.DoServerResponseLogin(PackageStatus.Success);
            }
            else if (resPackage.CommandID != this.GetHealthCheckResPackageType())
            {
                this.DoServerResponse(package, resPackage);
            }
        }

        /// <summary>
        /// Hook that receives each matched request and its response, except login and heartbeat
        /// responses; the default does nothing.
        /// </summary>
        protected virtual void DoServerResponse(Package reqPackage, ServerResPackage resPackage)
        {
        }

        /// <summary>
        /// On success it sets Open, raises LoginSuccess and runs StartProcess on the calling
        /// thread, which is often the receive handler. Any other status sets Close and raises
        /// LoginFailed with a PackageException built from that status. In this class it is only
        /// ever called with Success.
        /// </summary>
        private void DoServerResponseLogin(PackageStatus status)
        {
            if (status == PackageStatus.Success)
            {
                this._status = CommunicatorStatus.Open;
                Logger.GetRoot().Info(string.Format("已经成功登录到主机[{0}]。", this._serverIP));
                if (this.Connecting != null)
                {
                    this.Connecting(this._clientConnection, new CommunicatorConnectingEventArgs(CommunicatorConnectingType.LoginSuccess));
                }
                this.StartProcess();
            }
            else
            {
                this._status = CommunicatorStatus.Close;
                PackageException ex = new PackageException(status);
                Logger.GetRoot().Error(string.Format("无法登录到主机[{0}]：{1}", this._serverIP, ex.Message));
                if (this.Connecting != null)
                {
                    this.Connecting(this._clientConnection, new CommunicatorConnectingEventArgs(CommunicatorConnectingType.LoginFailed, ex));
                }
            }
        }

        /// <summary>
        /// Closes only if Status is not already Close, and discards any exception thrown by Close.
        /// </summary>
        public void Dispose()
        {
            if (this.Status != CommunicatorStatus.Close)
            {
                try
                {
                    this.Close();
                }
                catch
                {
                }
            }
        }

        /// <summary>
        /// Builds the default heartbeat request; override it to send a different package.
        /// </summary>
        public virtual Package CreateHealthCheckReqPackage()
        {
            return HealthCheckReqPackage.Create();
        }

        /// <summary>
        /// If building the login package throws, this method closes the communicator, logs, raises
        /// LoginFailed and returns null. Both callers, Login and the response-timeout handler,
        /// check for null before using the result.
        /// </summary>
        protected virtual Package CreateLoginReqPackage()
        {
            Package package = null;
            try
            {
                package = LoginReqPackage.Create();
            }
            catch (Exception exception)
            {
                this.Close();
                Logger.GetRoot().Error(string.Format("无法获取登录信息，断开与主机[{0}]的连接。", this._serverIP), exception);
                if (this.Connecting != null)
                {
                    this.Connecting(this._clientConnection, new CommunicatorConnectingEventArgs(CommunicatorConnectingType.LoginFailed, exception));
                }
            }
            return package;
        }

        /// <summary>
        /// Forwards the heartbeat event to listeners before acting on it. A reconnect is Close,
        /// then a 5000 ms sleep (0x1388), then Open(true), all on the thread that raised the event.
        /// Timeout reconnects when HealthCheckTryNumber is 0 or the attempt count has reached it:
        /// with a limit of 3, attempts 1 and 2 do nothing and attempt 3 reconnects. Fatal always
        /// reconnects, and other statuses do nothing.
        /// </summary>
        private void HealthChecker_Checked(object sender, HealthCheckEventArgs e)
        {
            if (this.Status != CommunicatorStatus.Close)
            {
                if (this.HealthCheck != null)
                {
                    this.HealthCheck(sender, e);
                }
                try
                {
                    switch (e.Status)
                    {
                        case HealthCheckStatus.Timeout:
                            if ((ServerConfig.HealthCheckTryNumber == 0) || (e.TryNumber >= ServerConfig.HealthCheckTryNumber))
                            {
                                Logger.GetRoot().Info(string.Format("心跳检查超时，断开主机[{0}]连接......", this._serverIP));
                                this.Close();
                                Thread.Sleep(0x1388);
                                Logger.GetRoot().Info(string.Format("正在重新连接主机[{0}]......", this._serverIP));
                                this.Open(true);
                            }
                            return;

                        case HealthCheckStatus.Fatal:
                            Logger.GetRoot().Info(string.Format("心跳检查失败，断开主机[{0}]连接......", this._serverIP));
                            this.Close();
                            Thread.Sleep(0x1388);
                            Logger.GetRoot().Info(string.Format("心跳检查失败，正在重新连接主机[{0}]......", this._serverIP));
                            this.Open(true);
                            return;
                    }
                }
                catch (Exception exception)
                {
                    Logger.GetRoot().Error(string.Format("心跳检查失败[{0}]。", this._serverIP), exception);
                }
            }
        }

        /// <summary>
        /// Returns null by default; this class never calls it, so subclasses that need a parser
        /// override it.
        /// </summary>
        public virtual PackageParser GetPackageParser()
        {
            return null;
        }

        /// <summary>
        /// Command ID that DoServerResponse treats as a heartbeat response and does not pass on;
        /// override it to match the protocol.
        /// </summary>
        protected virtual int GetHealthCheckResPackageType()
        {
            return 16056322;
        }

        /// <summary>
        /// Command ID that DoServerResponse treats as a login response, which completes the login;
        /// override it to match the protocol.
        /// </summary>
        protected virtual int GetLoginResPackageType()
        {
            return 32769;
        }

        /// <summary>
        /// Raises Received for every status before dispatching, and only while the communicator is
        /// not closed. For Success, packages are dispatched in order by IsRequest: responses go to
        /// DoServerResponse and requests to DoServerRequest. An exception ends the loop, so later
        /// packages in the same batch are not handled, and the outer catch logs it.
        /// </summary>
        protected void ClientConnection_Received(object sender, ConnectionReceivedEventArgs e)
        {
            if (this.Status != CommunicatorStatus.Close)
            {
                try
                {
                    if (this.Received != null)
                    {
                        this.Received(sender, new PackageReceivedEventArgs(e.Packages, e.RecievedStatus));
                    }
                    switch (e.RecievedStatus)
                    {
                        case RecievedStatus.Success:
                            foreach (Package current in e.Packages)
                            {
                                if (!current.IsRequest)
                                {
                                    this.DoServerResponse((ServerResPackage)current);
                                }
                                else
                                {
                                    this.DoServerRequest((ServerReqPackage)current);
                                }
                            }
                            break;

                        // Echoes the failed packages back to the server, but only when
                        // ServerConfig.ErrDataCallBack is set.
                        case RecievedStatus.Failed:
                            if (ServerConfig.ErrDataCallBack)
                            {
                                this.Send(e.Packages);
                            }
                            break;

                        // Waits ReconnectIntervalOnClosed seconds, times 1000 in ms (for example
                        // 10 gives 10000 ms), then reopens only if Status is still
                        // ConnectPreparing. A Close during the wait sets Close and so cancels the
                        // reopen.
                        case RecievedStatus.ConnectClosed:
                            if (this.Status != CommunicatorStatus.Close)
                            {
                                this.Status = CommunicatorStatus.ConnectPreparing;
                                Thread.Sleep((int)(this.ReconnectIntervalOnClosed * 0x3e8));
                                if (this.Status == CommunicatorStatus.ConnectPreparing)
                                {
                                    this.Open(true);
                                }
                            }
                            break;

                        // Handled the same way as ConnectClosed: it waits, then retries only if
                        // nothing changed Status during the wait.
                        case RecievedStatus.ConnectFailed:
                            if (this.Status != CommunicatorStatus.Close)
                            {
                                this.Status = CommunicatorStatus.ConnectPreparing;
                                Thread.Sleep((int)(this.ReconnectIntervalOnClosed * 0x3e8));
                                if (this.Status == CommunicatorStatus.ConnectPreparing)
                                {
                                    this.Open(true);
                                }
                            }
                            break;

                        // When no login is needed, a connect counts as a successful login and
                        // StartProcess runs at once. Otherwise Login sends the request, and the
                        // communicator reaches Open only when DoServerResponse sees the login
                        // response.
                        case RecievedStatus.ConnectSuccess:
                            Logger.GetRoot().Info(string.Format("已经成功连接到主机[{0}]。", this._serverIP));
                            if (!this.NeedLogin)
                            {
                                this.DoServerResponseLogin(PackageStatus.Success);
                            }
                            else
                            {
                                this.Login();
                            }
                            break;

                        default:
                            break;
                    }
                }
                catch (Exception exception)
                {
                    Logger.GetRoot().Error(string.Format("接收到来自服务器的报文的处理事件失败[{0}]。", this._serverIP), exception);
                }
            }
        }

        /// <summary>
        /// Reports a timed-out request to listeners as a Sended event with SendStatus.Timeout and
        /// retry count 0. Only a timed-out login request leads to a new login attempt; other
        /// packages are just reported.
        /// </summary>
        private void ClientConnection_ResponseTimeouted(object sender, ConnectionResponseTimeoutedEventArgs e)
        {
            if (this.Status != CommunicatorStatus.Close)
            {
                Logger.GetRoot().Error(string.Format("报文[{0}]应答超时。", e.Package.GetPackageName()));
                List<Package> packages = new List<Package>();
                packages.Add(e.Package);
                if (this.Sended != null)
                {
                    this.Sended(sender, new PackageSendedEventArgs(packages, SendStatus.Timeout, 0));
                }
                // This builds a new login package only to compare its CommandID; if building
                // fails, CreateLoginReqPackage closes the connection and returns null, and no
                // login is retried.
                Package loginPackage = this.CreateLoginReqPackage();
                if ((loginPackage != null) && (e.Package.CommandID == loginPackage.CommandID))
                {
                    this.Login();
                }
            }
        }

        /// <summary>
        /// Acts only while the communicator is not closed and the sending connection is Connected;
        /// events with a null sender are ignored. It logs each package at the level matching the
        /// batch status, raises Sended once for the whole batch, and then calls DoSendFailure for a
        /// Failed batch.
        /// </summary>
        private void ClientConnection_Sended(object sender, ConnectionSendedEventArgs e)
        {
            if ((this.Status != CommunicatorStatus.Close) && ((sender != null) && (((ClientConnection)sender).Status == ConnectionStatus.Connected)))
            {
                foreach (Package package in e.Packages)
                {
                    switch (e.SendStatus)
                    {
                        case SendStatus.Success:
                            Logger.GetRoot().Info(string.Format("报文[{0},{1}]发送成功。", package.PackageKeyValue, package.GetPackageName()));
                            break;

                        case SendStatus.Retry:
                            Logger.GetRoot().Warn(string.Format("报文[{0},{1}]重试发送[{2}]。", package.PackageKeyValue, package.GetPackageName(), e.RetryNumber));
                            break;

                        case SendStatus.Failed:
                            Logger.GetRoot().Error(string.Format("报文[{0},{1}]发送失败。", package.PackageKeyValue, package.GetPackageName()));
                            break;

                        case SendStatus.Timeout:
                            Logger.GetRoot().Error(string.Format("报文[{0},{1}]应答超时。", package.PackageKeyValue, package.GetPackageName()));
                            break;
                    }
                }
                if (this.Sended != null)
                {
                    this.Sended(sender, new PackageSendedEventArgs(e.Packages, e.SendStatus, e.RetryNumber));
                }
                if (e.SendStatus == SendStatus.Failed)
                {
                    this.DoSendFailure(e.Packages);
                }
            }
        }

        /// <summary>
        /// Runs after every successful login, so again after each reconnect, and directly from Open
        /// when HasPackage is false.
        /// </summary>
        protected abstract void StartProcess();

        /// <summary>
        /// Lets subclasses announce that StartProcess has finished; the event is raised with a null
        /// sender.
        /// </summary>
        protected void StartProcessedNotice()
        {
            if (this.StartProcessed != null)
            {
                this.StartProcessed(null, new StartProcessedEventArgs());
            }
        }

        /// <summary>
        /// Copies NeedHealthCheck and the interval settings into the connection on each call,
        /// converting seconds to ms (for example 3 becomes 3000). A false or throwing
        /// ValidateConfig raises ValidateFailed, sets _openFailed and does not connect. With
        /// HasPackage false no connection is made and login success follows at once. Otherwise it
        /// connects only when tryOpen is true or the connection is not already Connected, so a
        /// plain Open on a live link changes only the settings. The connect result is acted on when
        /// the connection reports ConnectSuccess to ClientConnection_Received.
        /// </summary>
        public virtual void Open(bool tryOpen = false)
        {
            this._clientConnection.NeedHealthCheck = this.NeedHealthCheck;
            this._clientConnection.RetrySendInterval = ServerConfig.PackageConfig.PackageRetryInterval * 0x3e8;
            this._clientConnection.ReconnectIntervalOnTimeout = ServerConfig.PackageConfig.ReconnectIntervalOnTimeout * 0x3e8;
            try
            {
                if (!this.ValidateConfig())
                {
                    if (this.Connecting != null)
                    {
                        this.Connecting(this._clientConnection, new CommunicatorConnectingEventArgs(CommunicatorConnectingType.ValidateFailed));
                    }
                    this._openFailed = true;
                    return;
                }
            }
            catch (Exception exception2)
            {
                Logger.GetRoot().Error(string.Format("校验失败：{0}", exception2.Message));
                if (this.Connecting != null)
                {
                    this.Connecting(this._clientConnection, new CommunicatorConnectingEventArgs(CommunicatorConnectingType.ValidateFailed, exception2));
                }
                this._openFailed = true;
                return;
            }
            if (!this.HasPackage)
            {
                this.DoServerResponseLogin(PackageStatus.Success);
            }
            else if (tryOpen || (this._clientConnection.Status != ConnectionStatus.Connected))
            {
                this.Status = CommunicatorStatus.Connecting;
                try
                {
                    if (this.Connecting != null)
                    {
                        this.Connecting(this._clientConnection, new CommunicatorConnectingEventArgs(tryOpen ? CommunicatorConnectingType.ConnectRetry : CommunicatorConnectingType.Connecting));
                    }
                    this._clientConnection.Open();
                }
                catch (Exception exception3)
                {
                    Logger.GetRoot().Error(string.Format("无法连接到主机[{0}]。", this._serverIP), exception3);
                    this._openFailed = true;
                    if (this.Connecting != null)
                    {
                        this.Connecting(this._clientConnection, new CommunicatorConnectingEventArgs(CommunicatorConnectingType.ConnectFailed, exception3));
                    }
                }
            }
        }

        /// <summary>
        /// Status becomes Login before the package is built. If building fails,
        /// CreateLoginReqPackage has already called Close, so Status ends as Close and nothing is
        /// sent.
        /// </summary>
        protected void Login()
        {
            Logger.GetRoot().Info(string.Format("正在登录主机[{0}]......", this._serverIP));
            this.Status = CommunicatorStatus.Login;
            Package package = this.CreateLoginReqPackage();
            if (package != null)
            {
                this.Send(package);
            }
        }

        /// <summary>
        /// The count is read before taking the lock, so a call that waited on the lock while
        /// another call reconnected sees a different count and does nothing. It closes the
        /// connection directly rather than calling Close, so Status stays ConnectPreparing and no
        /// Closed event is raised; it then waits 5000 ms before Open(true).
        /// </summary>
        public virtual void ReOpen()
        {
            if (this.Status != CommunicatorStatus.Close)
            {
                int reopenCount = this._reopenCount;
                // Locking on the connection keeps two ReOpen calls from running at once; the
                // second sees that a reconnect has finished meanwhile, or that Close was called,
                // and does nothing. After a reconnect that could not start, it tries again.
                lock (this._clientConnection)
                {
                    if ((reopenCount == this._reopenCount) && (this.Status != CommunicatorStatus.Close))
                    {
                        this.Status = CommunicatorStatus.ConnectPreparing;
                        Logger.GetRoot().Info(string.Format("断开主机[{0}]连接......", this._serverIP));
                        if (this._clientConnection != null)
                        {
                            this._clientConnection.Close();
                        }
                        Thread.Sleep(0x1388);
                        Logger.GetRoot().Info(string.Format("正在重新连接主机[{0}]......", this._serverIP));
                        this._openFailed = false;
                        this.Open(true);
                        // Blocks the caller until login ends in Open or Close, or until Open
                        // fails validation or cannot start the connect.
                        while ((this.Status != CommunicatorStatus.Close) && (this.Status != CommunicatorStatus.Open) && !this._openFailed)
                        {
                            Thread.Sleep(100);
                        }
                        if (!this._openFailed) this._reopenCount++;
                    }
                }
            }
        }

        /// <summary>
        /// Passes the package and timeout straight to the connection and returns whatever the
        /// connection returns as the answer.
        /// </summary>
        public virtual Package SendSync(Package package, int timeout = 5000)
        {
            return this._clientConnection.SendSync(package, timeout);
        }

        /// <summary>
        /// Wraps a single package in a list so that every send goes through the same list overload.
        /// </summary>
        public void Send(Package package)
        {
            List<Package> packageList = new List<Package>();
            packageList.Add(package);
            this.Send(packageList);
        }

        /// <summary>
        /// Uses MaxUpload as the per-send count; the field is 0 until a caller sets it.
        /// </summary>
        public void Send(List<Package> packageList)
        {
            this.Send(packageList, this.MaxUpload);
        }

        /// <summary>
        /// All sends end here and are handed to the connection together with the per-send count.
        /// </summary>
        public void Send(List<Package> packageList, int maxCountOnEverySend)
        {
            this._clientConnection.Send(packageList, maxCountOnEverySend);
        }

        /// <summary>
        /// Open treats a false result, or any exception thrown here, as ValidateFailed and does not
        /// connect.
        /// </summary>
        protected virtual bool ValidateConfig()
        {
            return true;
        }

        public static ClientCommunicator Instance
        {
            get
            {
                return _instance;
            }
            set
            {
                _instance = value;
            }
        }

        public int MaxUpload
        {
            get
            {
                return this._maxUpload;
            }
            set
            {
                this._maxUpload = value;
            }
        }

        /// <summary>
        /// Copied into the connection only when Open runs, so a change takes effect on the next
        /// Open.
        /// </summary>
        public bool NeedHealthCheck
        {
            get
            {
                return this._needHealthCheck;
            }
            set
            {
                this._needHealthCheck = value;
            }
        }

        /// <summary>
        /// Read when the connection reports ConnectSuccess, to choose between sending a login
        /// request and going straight to the logged-in state.
        /// </summary>
        public virtual bool NeedLogin
        {
            get
            {
                return this._needLogin;
            }
            set
            {
                this._needLogin = value;
            }
        }

        /// <summary>
        /// When false, Open skips connecting entirely and goes straight to the logged-in state, and
        /// StartProcess runs.
        /// </summary>
        public virtual bool HasPackage
        {
            get
            {
                return this._hasPackage;
            }
            set
            {
                this._hasPackage = value;
            }
        }

        public string Name
        {
            get
            {
                return this._name;
            }
            set
            {
                this._name = value;
            }
        }

        public bool ReconnectOnClosed
        {
            get
            {
                return ServerConfig.ReconnectOnClosed;
            }
        }

        /// <summary>
        /// Given in seconds; the receive handler multiplies it by 1000 before sleeping.
        /// </summary>
        public int ReconnectIntervalOnClosed
        {
            get
            {
                return ServerConfig.ReconnectIntervalOnClosed;
            }
        }

        public string ServerIP
        {
            get
            {
                return this._serverIP;
            }
            set
            {
                this._serverIP = value;
            }
        }

        public int ServerPort
        {
            get
            {
                return this._serverPort;
            }
            set
            {
                this._serverPort = value;
            }
        }

        /// <summary>
        /// Only this class and subclasses can set it. The handlers and ReOpen read it to drop
        /// events after Close and to cancel pending reconnects.
        /// </summary>
        public CommunicatorStatus Status
        {
            get
            {
                return this._status;
            }
            protected set
            {
                this._status = value;
            }
        }

        /// <summary>
        /// Reads and writes the connection's PackageTimeout directly; this class stores no copy of
        /// it.
        /// </summary>
        public int Timeout
        {
            get
            {
                return this._clientConnection.PackageTimeout;
            }
            set
            {
                this._clientConnection.PackageTimeout = value;
            }
        }

        public LogListView LogListView
        {
            get
            {
                return this._logListView;
            }
            set
            {
                this._logListView = value;
            }
        }
    }
}
