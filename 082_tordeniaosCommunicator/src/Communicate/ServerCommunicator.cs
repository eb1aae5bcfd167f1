/*
 * Runs a TCP listening server that accepts client sockets, wraps each one in a ClientConnection
 * and routes that connection's events into login, heartbeat and request/response handling. Open
 * binds the socket, sets the status to Open, then starts the accept thread, the ServerManager and
 * a thread for the subclass's StartProcess; Close undoes these steps. The shared Status value
 * gates every event handler, so once it is Close, events still arriving from connections are
 * ignored. A successful login registers the client with the ServerManager under the ID that
 * ValidateClient supplies. Any request other than login or heartbeat is refused until that client
 * has logged in. Subclasses provide client validation, heartbeat storage and background
 * processing, and may override the package type IDs and the factory methods.
 */
using System;
using System.Collections.Generic;
using System.Net;
using System.Net.Sockets;
using System.Threading;
using tordenia.os.Communicator.HealthCheck;
using tordenia.os.Communicator.Packages;
using tordenia.os.Util;

namespace tordenia.os.Communicator.Communicate
{
    /// <summary>
    /// 服务端通讯基类
    /// </summary>
    public abstract class ServerCommunicator : IDisposable, IServerCommunicator
    {
        #region Field

        /// <summary>
        /// 连接服务器事件
        /// </summary>
        public event EventHandler<CommunicatorConnectingEventArgs> Connecting;

        /// <summary>
        /// 心跳事件
        /// </summary>
        public event EventHandler<HealthCheckEventArgs> HealthCheck;

        /// <summary>
        /// 数据包发送事件
        /// </summary>
        public event EventHandler<PackageSendedEventArgs> Sended;

        /// <summary>
        /// 数据包接收事件
        /// </summary>
        public event EventHandler<PackageReceivedEventArgs> Received;

        /// <summary>
        /// 处理客户端请求事件
        /// </summary>
        public event EventHandler<PackageResponsingEventArgs> Responsing;

        /// <summary>
        /// 处理客户端应答事件
        /// </summary>
        public event EventHandler<PackageResponsedEventArgs> Responsed;

        /// <summary>
        /// 应答超时
        /// </summary>
        public event EventHandler<ConnectionResponseTimeoutedEventArgs> ResponseTimeouted;

        /// <summary>
        /// 是否需要心跳
        /// </summary>
        public bool NeedHealthCheck { get; set; } = true;

        /// <summary>
        /// 运行状态
        /// </summary>
        public CommunicatorStatus Status { get; private set; } = CommunicatorStatus.Close;

        /// <summary>
        /// 监听端口
        /// </summary>
        public int ServerPort { get; set; }

        /// <summary>
        /// 心跳超时
        /// </summary>
        public int HealthCheckTimeout { get; set; }

        /// <summary>
        /// 应答超时
        /// </summary>
        public int Timeout { get { return _serverManager.Timeout; } set { _serverManager.Timeout = value; } }

        /// <summary>
        /// 每次最大上传数量
        /// </summary>
        public int MaxUpload { get; set; }

        /// <summary>
        /// 界面显示的日志
        /// </summary>
        public LogListView LogListView { get; set; }

        /// <summary>
        /// 客户端管理
        /// </summary>
        public ServerManager ServerManager { get { return _serverManager; } }

        /// <summary>
        /// Listening state created by Open and released by Close. _serverManager is created once in
        /// the constructor and is never replaced, so Timeout and ServerManager can be used before
        /// Open is called.
        /// </summary>
        private IPEndPoint _serverInfo;
        private Socket _serverSocket;
        private Thread _serverThread;
        private ServerManager _serverManager;

        /// <summary>
        /// 服务端通讯控制单例
        /// </summary>
        public static ServerCommunicator Instance;

        #endregion

        #region 构造函数

        /// <summary>
        /// 服务端通讯构造方法
        /// </summary>
        /// <param name="port">服务端监听端口</param>
        public ServerCommunicator(int port)
        {
            // The constructor only stores settings. No socket or thread exists until Open is
            // called.
            Status = CommunicatorStatus.Close;
            ServerPort = port;
            // Timeout reads and writes through this manager, so the manager must exist before any
            // caller can set Timeout.
            _serverManager = new ServerManager();
        }

        #endregion

        #region Method

        #region 抽象方法

        /// <summary>
        /// 验证登录用户是否合法
        /// </summary>
        protected abstract bool ValidateClient(ClientConnection client, Package reqPackage, ref string clientId);

        /// <summary>
        /// 保存心跳数据
        /// </summary>
        /// <param name="client">客户端数据</param>
        /// <param name="reqPackage">心跳请求包</param>
        protected abstract void SaveClientHealthCheckRequest(ClientConnection client, Package reqPackage);

        /// <summary>
        /// 开始任务处理
        /// </summary>
        protected abstract void StartProcess();

        #endregion

        #region Public Method

        /// <summary>
        /// 打开通讯
        /// </summary>
        public virtual bool Open()
        {
            // Any exception below turns the result into false. The Connecting event is then raised
            // with ConnectFailed instead of ConnectSuccess.
            bool isSucceed = true;
            try
            {
                _serverSocket = new Socket(AddressFamily.InterNetwork, SocketType.Stream, ProtocolType.Tcp);
                // IPAddress.Any accepts connections on every local interface. Listen(10) sets the
                // backlog of pending, not yet accepted connections to 10.
                _serverInfo = new IPEndPoint(IPAddress.Any, ServerPort);
                _serverSocket.Bind(_serverInfo);
                _serverSocket.Listen(10);
                // Status must be Open before the accept thread starts, because RecieveAccept loops
                // only while Status is Open. If the order were swapped, the loop could exit at
                // once.
                Status = CommunicatorStatus.Open;
                Logger.GetRoot().Info(string.Format("服务[端口＝{0}]开始运行。", ServerPort));
                _serverThread = new Thread(RecieveAccept);
                _serverThread.Start();
                _serverManager.Start();
                // StartProcess runs on its own thread so that a long-running subclass loop does
                // not block Open from returning.
                Thread thread = new Thread(StartProcess);
                thread.Start();
                // On success this event is raised with the communicator itself as sender. The
                // per-client Connecting events raised later use the ClientConnection as sender, so
                // subscribers can tell them apart by sender and type.
                if (Connecting != null) Connecting(this, new CommunicatorConnectingEventArgs(CommunicatorConnectingType.ConnectSuccess));
            }
            catch (Exception ex)
            {
                Logger.GetRoot().Error("打开服务时出现错误。", ex);
                isSucceed = false;
                if (Connecting != null) Connecting(this, new CommunicatorConnectingEventArgs(CommunicatorConnectingType.ConnectFailed, ex));
            }
            return isSucceed;
        }

        /// <summary>
        /// 关闭通讯
        /// </summary>
        public virtual void Close()
        {
            // Status is set first, so the accept loop condition fails and every connection event
            // handler returns early while shutdown is in progress.
            Status = CommunicatorStatus.Close;
            if (_serverSocket != null)
            {
                try
                {
                    // Closing the listening socket makes a blocked Accept call in RecieveAccept
                    // throw, which ends that thread through its general catch. Errors here are
                    // swallowed so the remaining shutdown steps still run.
                    _serverSocket.Close();
                    _serverSocket.Dispose();
                    _serverSocket = null;
                }
                catch
                {
                }
            }
            if (_serverThread != null)
            {
                try
                {
                    // Thread.Abort raises ThreadAbortException in the accept thread, and
                    // RecieveAccept catches it silently. Any failure to abort is also ignored.
                    _serverThread.Abort();
                    _serverThread = null;
                }
                catch
                {
                }
            }
            if (_serverManager != null)
            {
                _serverManager.Stop();
            }
        }


        public void Dispose()
        {
            // Close runs only if the communicator is not already closed, so calling Dispose after
            // Close does nothing.
            if (Status != CommunicatorStatus.Close)
            {
                try
                {
                    Close();
                }
                catch
                {
                }
            }
        }

        /// <summary>
        /// 发送数据包
        /// </summary>
        /// <param name="clientId">客户端ID</param>
        /// <param name="package">数据包</param>
        public void Send(string clientId, Package package)
        {
            // Routing by client ID goes through the ServerManager, which only knows clients added
            // by a successful login.
            _serverManager.Send(clientId, package);
        }

        /// <summary>
        /// 分批发送数据包
        /// </summary>
        public void Send(string clientId, List<Package> packageList)
        {
            // Uses the MaxUpload property as the batch size. Callers who need a different size can
            // call the three-argument overload.
            Send(clientId, packageList, MaxUpload);
        }

        /// <summary>
        /// 分批发送数据包
        /// </summary>
        /// <param name="maxCountOnEverySend">每次发送最大包数量</param>
        public void Send(string clientId, List<Package> packageList, int maxCountOnEverySend)
        {
            _serverManager.Send(clientId, packageList, maxCountOnEverySend);
        }

        /// <summary>
        /// 同步发送并获取应答
        /// </summary>
        /// <param name="reqPackage">发出的请求包</param>
        /// <param name="timeout">超时时间</param>
        /// <returns>接收到的应词包</returns>
        public virtual Package SendSync(string clientId, Package reqPackage, int timeout = 5000)
        {
            // Blocks the calling thread until the ServerManager returns a response or the timeout
            // ends; the default is 5000.
            return _serverManager.SendSync(clientId, reqPackage, timeout);
        }

        /// <summary>
        /// 根据具体的数据包类型取得数据包解析器
        /// </summary>
        public virtual PackageParser GetPackageParser()
        {
            // The base implementation supplies no parser. Subclasses that need one must override
            // this method.
            return null;
        }

        #endregion

        #region Protected Method

        /// <summary>
        /// 创建登录响应包
        /// </summary>
        public virtual Package GetLoginResPackage(int version)
        {
            // Called from DoClientLoginRequest with the version of the login request, so the reply
            // carries the same version as the request.
            return LoginResPackage.Create(version);
        }

        /// <summary>
        /// 创建心跳响应包
        /// </summary>
        public virtual Package GetHealthCheckResPackage(int version)
        {
            // Called from DoClientHealthCheckRequest with the version of the heartbeat request.
            return HealthCheckResPackage.Create(version);
        }

        /// <summary>
        /// 取得登录请求包类型
        /// </summary>
        protected virtual int GetLoginReqPackageType()
        {
            // DoClientRequest compares each request's CommandID with this value to detect a login.
            // Overriding it changes which command is treated as a login.
            return 4097;
        }

        /// <summary>
        /// 取得心跳请求包类型
        /// </summary>
        protected virtual int GetHealthCheckReqPackageType()
        {
            // DoClientRequest compares each request's CommandID with this value to detect a
            // heartbeat. Overriding it changes which command is treated as a heartbeat.
            return 16056321;
        }

        /// <summary>
        /// 创建客户端的连接
        /// </summary>
        /// <param name="serverCommunicator">服务端</param>
        /// <param name="socket">客户端连接socket</param>
        protected virtual ClientConnection NewClientConnection(ServerCommunicator serverCommunicator, Socket socket)
        {
            // RecieveAccept calls this for each accepted socket. Subclasses can override it to
            // return a derived connection type.
            return new ClientConnection(serverCommunicator, socket);
        }

        #endregion

        #region Private Method

        /// <summary>
        /// 心跳发生时触发
        /// </summary>
        private void HealthChecker_Checked(object sender, HealthCheckEventArgs e)
        {
            // When the status is Close, heartbeat events are neither handled nor forwarded.
            if (Status == CommunicatorStatus.Close) return;
            switch (e.Status)
            {
                // Only a timeout has an effect here: the client is closed and removed from the
                // ServerManager by its ID. Every other status is simply forwarded.
                case HealthCheckStatus.Timeout:
                    ClientConnection client = (ClientConnection)sender;
                    Logger.GetRoot().Error(string.Format("心跳超时，客户端【{0},{1}】被移除。", client.ID, client.RemoteAddress));
                    client.Close();
                    _serverManager.RemoveClient(client.ID);
                    break;
                default:
                    break;
            }

            // The event is forwarded for every status, including timeouts, and it is raised after
            // the client has been removed.
            if (HealthCheck != null) HealthCheck(sender, e);
        }
        /// <summary>
        /// 请求发送
        /// </summary>
        private void ClientConnection_Sended(object sender, ConnectionSendedEventArgs e)
        {
            // Send results from a connection that is no longer Connected are dropped. They are not
            // logged, DoSendFailure is not called for them and Sended is not raised.
            if (Status == CommunicatorStatus.Close||sender==null||((ClientConnection)sender).Status!=ConnectionStatus.Connected) return;
            ClientConnection client = (ClientConnection)sender;
            // Each package in the batch gets one log line for the batch status. For example, a
            // failed batch of three packages produces three error lines.
            foreach (Package package in e.Packages)
            {
                switch (e.SendStatus)
                {
                    case SendStatus.Success:
                        Logger.GetRoot().Info(string.Format("[{2}]报文[{0},{1}]发送成功。", package.PackageKeyValue, package.GetPackageName(), client.RemoteAddress));
                        break;
                    case SendStatus.Retry:
                        Logger.GetRoot().Info(string.Format("[{2}]报文[{0},{1}]重试发送[{3}]。", package.PackageKeyValue, package.GetPackageName(), client.RemoteAddress, e.RetryNumber));
                        break;
                    case SendStatus.Failed:
                        Logger.GetRoot().Error(string.Format("[{2}]报文[{0},{1}]发送失败。", package.PackageKeyValue, package.GetPackageName(), client.RemoteAddress));
                        break;
                    case SendStatus.Timeout:
                        Logger.GetRoot().Error(string.Format("[{2}]报文[{0},{1}]应答超时。", package.PackageKeyValue, package.GetPackageName(), client.RemoteAddress));
                        break;
                }
            }
            // DoSendFailure is called once per failed batch and receives the whole e.Packages list.
            if (e.SendStatus == SendStatus.Failed) DoSendFailure(client, e.Packages);
            // Subscribers receive the same package list, status and retry count that the
            // connection reported.
            if (Sended != null) Sended(sender, new PackageSendedEventArgs(e.Packages, e.SendStatus, e.RetryNumber));
        }
        /// <summary>
        /// 应答超时
        /// </summary>
        private void ClientConnection_ResponseTimeouted(object sender, ConnectionResponseTimeoutedEventArgs e)
        {
            // Handles a single package whose response never arrived, which ClientConnection
            // reports separately from batch send results.
            if (Status == CommunicatorStatus.Close) return;
            ClientConnection client = (ClientConnection)sender;
            Logger.GetRoot().Error(string.Format("[{2}]报文[{0},{1}]应答超时。", e.Package.PackageKeyValue, e.Package.GetPackageName(), client.RemoteAddress));
            // The single package is wrapped in a list and reported through Sended with status
            // Timeout and retry count 0. This lets subscribers handle both timeout paths through
            // one event.
            List<Package> packages = new List<Package>();
            packages.Add(e.Package);
            if (Sended != null) Sended(sender, new PackageSendedEventArgs(packages, SendStatus.Timeout, 0));
        }
        /// <summary>
        /// 发送失败
        /// </summary>
        protected virtual void DoSendFailure(ClientConnection client,List<Package> packages) { }
        /// <summary>
        /// 接收客户端请求
        /// </summary>
        private void RecieveAccept()
        {
            // Runs on _serverThread. Each loop pass blocks in Accept until a client connects, then
            // configures that client and starts it receiving.
            try
            {
                while (Status == CommunicatorStatus.Open)
                {
                    Socket clientSocket = _serverSocket.Accept();
                    Logger.GetRoot().Debug(string.Format("[{0}]成功连接服务器。", clientSocket.RemoteEndPoint.ToString()));
                    ClientConnection client = NewClientConnection(this, clientSocket);
                    client.NeedHealthCheck = NeedHealthCheck;
                    // The configured intervals are multiplied by 1000, so a configured value of 3
                    // becomes 3000 on the connection.
                    client.RetrySendInterval = ServerConfig.PackageConfig.PackageRetryInterval * 1000;
                    // Each connection copies Timeout when it is accepted. A later change to
                    // Timeout does not reach connections that are already open.
                    client.PackageTimeout = Timeout;
                    client.ReconnectIntervalOnTimeout = ServerConfig.PackageConfig.ReconnectIntervalOnTimeout * 1000;
                    // The handlers are attached before BeginReceive, so no received, sent or
                    // heartbeat event can occur before a handler is in place.
                    client.Received += ClientConnection_Received;
                    client.Sended += ClientConnection_Sended;
                    client.ResponseTimeouted += ClientConnection_ResponseTimeouted;
                    client.HealthCheck += HealthChecker_Checked;
                    client.BeginReceive();
                    // Raised for the raw connection with ConnectSuccess. A login raises a second
                    // Connecting event with LoginSuccess.
                    if (Connecting != null) Connecting(client, new CommunicatorConnectingEventArgs(CommunicatorConnectingType.ConnectSuccess));
                }
                // Reached only when the loop ends because Status is no longer Open and Accept
                // returns.
                Logger.GetRoot().Info("停止接受客户端连接。");
            }
            catch (ThreadAbortException)
            {
            }
            catch (Exception ex)
            {
                // Any other exception, including the one Accept throws when Close closes the
                // socket, ends the accept thread. No new clients are accepted after that.
                Logger.GetRoot().Error("接受客户端连接时出现错误，停止接受客户端连接。", ex);
            }
        }

        /// <summary>
        /// 客户端连接时发生数据接收事件
        /// </summary>
        private void ClientConnection_Received(object sender, ConnectionReceivedEventArgs e)
        {
            // sender is cast with as, so a sender of any other type gives null. The catch block
            // below handles a null client when it writes the log.
            if (Status == CommunicatorStatus.Close) return;
            ClientConnection client = sender as ClientConnection;
            try
            {
                // Received is raised for every status before dispatch, so subscribers see failures
                // and closures as well as successes.
                if (Received != null) Received(client, new PackageReceivedEventArgs(e.Packages, e.RecievedStatus));
                switch (e.RecievedStatus)
                {
                    case RecievedStatus.Success:
                        // Packages are handled in order. If a cast or DoClientResponse throws, the
                        // remaining packages in the batch are skipped and the error is logged by
                        // the catch below.
                        foreach (Package pack in e.Packages)
                        {
                            // IsRequest decides the cast. A request must be a ClientReqPackage and
                            // a response must be a ClientResPackage.
                            if (pack.IsRequest)
                            {
                                DoClientRequest(client, (ClientReqPackage)pack);
                            }
                            else
                            {
                                DoClientResponse(client, (ClientResPackage)pack);
                            }
                        }
                        break;
                    case RecievedStatus.Failed:
                        break;
                    case RecievedStatus.ConnectClosed:
                        break;
                    case RecievedStatus.ConnectFailed:
                        break;
                    case RecievedStatus.ConnectSuccess:
                        break;
                }
            }
            catch (Exception ex)
            {
                Logger.GetRoot().Error(string.Format("处理接收到[{0}]的报文出现错误。", ((client == null) ? "未知" : client.RemoteAddress)), ex);
            }
        }

        /// <summary>
        /// 客户端请求处理
        /// </summary>
        private void DoClientRequest(ClientConnection client, ClientReqPackage reqPackage)
        {
            try
            {
                // Login and heartbeat are checked before the login test, so both work for clients
                // that have not logged in.
                if (reqPackage.CommandID == GetLoginReqPackageType())
                {
                    DoClientLoginRequest(client, reqPackage);
                }
                else if (reqPackage.CommandID == GetHealthCheckReqPackageType())
                {
                    DoClientHealthCheckRequest(client, reqPackage);
                }
                else
                {
                    if (!client.HasLogin)
                    {
                        // A PackageException is thrown here so that the catch below sends the
                        // client an ExceptionPackage carrying the NoLogin code.
                        throw new PackageException(PackageStatus.NoLogin);
                    }
                    Logger.GetRoot().Info(string.Format("正在对[{2}]报文[{0},{1}]进行应答......", reqPackage.Version, reqPackage.GetPackageName(), client.RemoteAddress));
                    // Responsing is raised before the reply and Responsed after it. Login and
                    // heartbeat requests raise neither event.
                    if (Responsing != null) Responsing(client, new PackageResponsingEventArgs(reqPackage));

                    // The request package builds and sends its own reply, and receives this
                    // communicator as its argument.
                    reqPackage.Response(this);
                    Logger.GetRoot().Info(string.Format("对[{2}]报文[{0},{1}]进行应答完成。", reqPackage.Version, reqPackage.GetPackageName(), client.RemoteAddress));
                    if (Responsed != null) Responsed(client, new PackageResponsedEventArgs(reqPackage, true));
                }
            }
            catch (PackageException ex)
            {
                Logger.GetRoot().Error(string.Format("[{2}]报文[{0},{1}]存在错误数据，无法应答。", reqPackage.Version, reqPackage.GetPackageName(), client.RemoteAddress));
                if (Responsed != null) Responsed(client, new PackageResponsedEventArgs(reqPackage, false));
                Logger.GetRoot().Info(string.Format("把收到的错误报文[{0},{1}]发回主机[{2}]。", reqPackage.Version, reqPackage.GetPackageName(), client.RemoteAddress));
                // The error code and the request data are sent back with 0 as the third argument.
                // Only PackageException leads to an ExceptionPackage.
                ExceptionPackage exceptionPackage = new ExceptionPackage(ex.ErrorCode, reqPackage.Data, 0);
                client.Send(exceptionPackage);
            }
            catch (Exception ex)
            {
                // Other exceptions are logged and reported as an unsuccessful Responsed event, but
                // nothing is sent to the client.
                Logger.GetRoot().Error(string.Format("对[{2}]报文[{0},{1}]进行应答时发生错误。", reqPackage.Version, reqPackage.GetPackageName(), client.RemoteAddress), ex);
                if (Responsed != null) Responsed(client, new PackageResponsedEventArgs(reqPackage, false));
            }
        }

        /// <summary>
        /// 客户端应答处理
        /// </summary>
        protected virtual void DoClientResponse(ClientConnection client, ClientResPackage resPackage)
        {
            // TakeRequest pairs the response with a pending request on the connection. A null
            // result means no matching request was found, and this is only logged.
            Package requestPackage = client.TakeRequest(resPackage);
            if (requestPackage == null)
            {
                Logger.GetRoot().Error(string.Format("未找到[{2}]报文[{0},{1}]的请求报文。", resPackage.PackageKeyValue, resPackage.GetPackageName(), client.RemoteAddress));
            }
        }

        /// <summary>
        /// 客户端登录请求处理
        /// </summary>
        private void DoClientLoginRequest(ClientConnection client, Package reqPackage)
        {
            // ValidateClient fills clientId through the ref parameter. It stays null unless the
            // subclass sets it.
            string clientId = null;
            if (ValidateClient(client, reqPackage, ref clientId))
            {
                Logger.GetRoot().Info(string.Format("【{0},{1}】登录成功。", clientId, client.RemoteAddress));
                // ID and HasLogin are set before the reply is sent, so requests that follow on
                // this connection already pass the login check.
                client.ID = clientId;
                client.HasLogin = true;

                Package loginResPackage = GetLoginResPackage(reqPackage.Version);
                client.Send(loginResPackage);
                // The client can only be reached through Send and SendSync by ID after it has been
                // added here.
                _serverManager.AddClient(client.ID, client);
                if (Connecting != null) Connecting(client, new CommunicatorConnectingEventArgs(CommunicatorConnectingType.LoginSuccess));
            }
            else
            {
                Logger.GetRoot().Error(string.Format("【{0}】登录失败：停车场编码或应用密码错误。", client.RemoteAddress));
                //发送登录异常包
                if (reqPackage != null && reqPackage.Data != null && reqPackage.Data.Length > 0)
                {
                    // Here the third argument is the full data length, unlike the 0 that
                    // DoClientRequest passes. When the request has no data, nothing is sent, and
                    // the connection is not closed in either case.
                    ExceptionPackage exceptionPackage = new ExceptionPackage(PackageStatus.InvalidPassword, reqPackage.Data, reqPackage.Data.Length);
                    client.Send(exceptionPackage);
                }
            }
        }

        /// <summary>
        /// 客户端心跳请求处理
        /// </summary>
        private void DoClientHealthCheckRequest(ClientConnection client, Package reqPackage)
        {
            // A heartbeat from a client that has not logged in gets no heartbeat response. It gets
            // a NoLogin exception package, and only when the request carries data.
            if (!client.HasLogin)
            {
                Logger.GetRoot().Error(string.Format("【{0},{1}】心跳检查失败：未登录。", client.ID, client.RemoteAddress));
                //发送未登录异常包
                if (reqPackage != null && reqPackage.Data != null && reqPackage.Data.Length > 0)
                {
                    ExceptionPackage exceptionPackage = new ExceptionPackage(PackageStatus.NoLogin, reqPackage.Data, reqPackage.Data.Length);
                    client.Send(exceptionPackage);
                }

            }
            else
            {
                Logger.GetRoot().Info(string.Format("【{0},{1}】心跳检查成功。", client.ID, client.RemoteAddress));


                // The response is sent before the subclass stores the heartbeat, so a slow
                // SaveClientHealthCheckRequest does not delay the reply.
                Package healthCheckResPackage = GetHealthCheckResPackage(reqPackage.Version);
                client.Send(healthCheckResPackage);
                SaveClientHealthCheckRequest(client, reqPackage);
            }
        }

        #endregion

        #endregion
    }
}
