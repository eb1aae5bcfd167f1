/*
 * Wraps a ClientConnectionOnsMq message-queue connection as a client communicator. The constructor
 * reads the server address from Config, creates the connection and subscribes to its receive,
 * send, response-timeout, health-check and generic events. Open pushes settings into the
 * connection and connects; a ConnectSuccess receive status leads to Login or straight to the
 * login-success step, which sets Status to Open and calls the abstract StartProcess. Incoming
 * requests are answered through the package's own Response, and responses are matched to their
 * request and passed to overridable hooks. Status gates most handlers, and health-check failures
 * or closed connections reconnect through Close or CloseMqConenction followed by Open.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Threading;
using tordenia.os.Communicator.Communicate;
using tordenia.os.Communicator.HealthCheck;
using tordenia.os.Communicator.Packages;
using tordenia.os.Util;
using tordenia.os.Util.ONSMQ;

namespace tordenia.os.Communicator.Communicate
{
    /// <summary>
    /// 客户端通讯器
    /// </summary>
    public abstract class ClientCommunicatorMQ
    {
        /// <summary>
        /// Raised for LoginSuccess, LoginFailed, ConnectFailed and Closed; most raises pass
        /// ClientConnection as sender, but the Closed raise in CheckCloseStatus passes this
        /// communicator.
        /// </summary>
        public event EventHandler<CommunicatorConnectingEventArgs> Connecting ;
        public event EventHandler<HealthCheckEventArgs> HealthCheck;

        /// <summary>
        /// Sended and Received are raised from the connection handlers below, with the connection
        /// (not this communicator) as sender.
        /// </summary>
        public event EventHandler<PackageSendedEventArgs> Sended;
        public event EventHandler<PackageReceivedEventArgs> Received;
        public event EventHandler<PackageResponsingEventArgs> Responsing;
        public event EventHandler<PackageResponsedEventArgs> Responsed;
        /// <summary>
        /// Unlike the other events, this one is forwarded even while Status is Close, and with this
        /// communicator as sender.
        /// </summary>
        public event EventHandler<ConnectionReceivedEventArgs> GenericReceived = null;//通用的未加密的数据接收
        /// <summary>
        /// Called once a login succeeds (or straight after connecting when NeedLogin is false),
        /// after Status has become Open.
        /// </summary>
        protected abstract void StartProcess();

        /// <summary>
        /// The same config object is handed to the ClientConnectionOnsMq created in the
        /// constructor.
        /// </summary>
        protected ONSNormalMsgConfig _normalConfig;
        protected ONSOrderMsgConfig _orderConfig;

        /// <summary>
        /// 服务器IP
        /// </summary>
        public string ServerIP { get; set; }

        /// <summary>
        /// 服务器端口
        /// </summary>
        public int ServerPort { get; set; }

        /// <summary>
        /// 是否存在登录报文
        /// </summary>
        public bool HasPackage { get; set; }

        /// <summary>
        /// 上行报文数量控制，每次上行报文数量
        /// </summary>
        public int MaxUpload { get; set; }

        /// <summary>
        /// 消息超时时间
        /// </summary>
        public int Timeout
        {
            // Reads and writes go straight to the connection object, which the constructor
            // creates, so this value is not kept on the communicator.
            get { return ClientConnection.PackageTimeout; }
            set { ClientConnection.PackageTimeout = value; }
        }

        /// <summary>
        /// 是否需要登录?
        /// </summary>
        public bool NeedLogin { get; set; }

        /// <summary>
        /// 是否需要心跳检查?
        /// </summary>
        public bool NeedHealthCheck { get; set; }

        /// <summary>
        /// 启动状态
        /// </summary>
        public CommunicatorStatus Status { get; protected set; }

        public LogListView LogListView { get; set; }

        /// <summary>
        /// 报文接收超时时是否重连
        /// </summary>
        public bool ReconnectOnClosed {
            // Both reconnect settings are read-only here and come from the static ServerConfig.
            get { return ServerConfig.ReconnectOnClosed; }
        }

        /// <summary>
        /// 报文接收超时重连的时间间隔(单位秒) 秒
        /// </summary>
        public int ReconnectIntervalOnClosed {
            get { return ServerConfig.ReconnectIntervalOnClosed; }
        }

        /// <summary>
        /// CheckCloseStatus holds back the Closed event while this set has entries, and removes
        /// empty names from it.
        /// </summary>
        protected HashSet<String> RunningProcesses =  new HashSet<string>(); // 记录正在运行中的任务
        /// <summary>
        /// If the configured port is not numeric, Convert.ToInt32 throws and no communicator is
        /// built. Handlers are attached here, before any Open, so events from the first connect
        /// attempt are already handled.
        /// </summary>
        public ClientCommunicatorMQ(ONSNormalMsgConfig normalConfig)
        {
            ServerPort = Convert.ToInt32(Config.Get("config.server.port"));

            _normalConfig = normalConfig;
            ServerIP = Config.Get("config.server.ip");
            Status = CommunicatorStatus.Close;
            ClientConnection = new ClientConnectionOnsMq(this,normalConfig);
            ClientConnection.Received += ClientConnection_Received;
            ClientConnection.Sended += ClientConnection_Sended;
            ClientConnection.ResponseTimeouted += ClientConnection_ResponseTimeouted;
            ClientConnection.HealthCheck += HealthChecker_Checked;
            ClientConnection.GenericReceived += ClientConnection_GenericReceived;
        }

        /// <summary>
        /// Forwards every health-check result to HealthCheck subscribers first; that call sits
        /// outside the try, so an exception from a subscriber is not caught here.
        /// </summary>
        private void HealthChecker_Checked(object sender, HealthCheckEventArgs e)
        {
            // Skips both forwarding and reconnecting after a deliberate Close, so a closed
            // communicator is not reopened by a late health-check event.
            if (Status == CommunicatorStatus.Close)
                return;
            if (HealthCheck != null)
                HealthCheck(sender, e);

            try
            {
                switch (e.Status)
                {
                    case HealthCheckStatus.Starting:

                        break;
                    case HealthCheckStatus.WaitingResponse:

                        break;
                    case HealthCheckStatus.Responsed:

                        break;
                    case HealthCheckStatus.Timeout:

                        // A HealthCheckTryNumber of 0 reconnects on the first timeout; with 3, the
                        // reconnect runs only once e.TryNumber reaches 3, and earlier timeouts are
                        // ignored.
                        if (ServerConfig.HealthCheckTryNumber == 0 || e.TryNumber >= ServerConfig.HealthCheckTryNumber)
                        {
                            Logger.GetRoot().Info(string.Format("心跳检查超时，断开主机[{0}]连接......", ServerIP));
                            // Close sets Status to Close and starts a close-check thread;
                            // CloseMqConenction closes the connection again and starts another.
                            // The 5 second sleep blocks the calling thread, then Open sets Status
                            // to Connecting so the Status guards let the new connection's events
                            // through.
                            Close();

                            CloseMqConenction();

                            Thread.Sleep(5000);
                            Logger.GetRoot().Info(string.Format("正在重新连接主机[{0}]......", ServerIP));
                            Open(true);
                        }
                        break;
                    case HealthCheckStatus.Fatal:
                        // A Fatal result reconnects unconditionally, without consulting the try
                        // count.
                        Logger.GetRoot().Info(string.Format("心跳检查失败，断开主机[{0}]连接......", ServerIP));
                        Close();

                        CloseMqConenction();

                        Thread.Sleep(5000);
                        Logger.GetRoot().Info(string.Format("心跳检查失败，正在重新连接主机[{0}]......", ServerIP));
                        Open(true);

                        break;
                    case HealthCheckStatus.Retry:
                        break;
                    case HealthCheckStatus.Closed:
                        break;
                    default:
                        break;
                }
            }
            catch (Exception err)
            {
                Logger.GetRoot().Error(string.Format("心跳检查失败[{0}]。", ServerIP), err);
            }
        }

        /// <summary>
        /// Reports the timed-out package to Sended subscribers as a one-item list with
        /// SendStatus.Timeout and retry number 0.
        /// </summary>
        private void ClientConnection_ResponseTimeouted(object sender, ConnectionResponseTimeoutedEventArgs e)
        {
            if (Status == CommunicatorStatus.Close)
                return;
            Logger.GetRoot().Error(string.Format("报文[{0}]应答超时。", e.Package.GetPackageName()));

            List<Package> packages = new List<Package>();
            packages.Add(e.Package);

            if (Sended != null)
                Sended(sender, new PackageSendedEventArgs(packages, SendStatus.Timeout, 0));

            // Building a login package only to compare CommandID has side effects: if
            // LoginReqPackage.Create throws, CreateLoginReqPackage closes the connection and
            // raises LoginFailed. A timed-out login request is answered by logging in again.
            Package loginPackage = CreateLoginReqPackage();
            if (loginPackage != null && e.Package.CommandID == loginPackage.CommandID) {
                // 处理第一个报文响应超时的问题
                Login();
            }
        }

        private void ClientConnection_Sended(object sender, ConnectionSendedEventArgs e)
        {
            if (Status == CommunicatorStatus.Close)
                return;

            // Events from a null sender or from a connection that is not Connected are dropped
            // without logging or forwarding; a sender of another type would make the cast throw.
            if (sender == null || ((ClientConnectionOnsMq)sender).Status != ConnectionStatus.Connected) {
            } else {
                foreach (var package in e.Packages) {
                    switch (e.SendStatus) {
                        case SendStatus.Success:
                            Logger.GetRoot().Error(string.Format("报文[{0}]发送成功。", package.GetPackageName()));
                            break;

                        case SendStatus.Retry:
                            Logger.GetRoot().Error(string.Format("报文[{0}]重试发送[{1}]。", package.GetPackageName(), e.RetryNumber));
                            break;

                        case SendStatus.Failed:
                            Logger.GetRoot().Error(string.Format("报文[{0}]发送失败。", package.GetPackageName()));
                            break;

                        case SendStatus.Timeout:
                            Logger.GetRoot().Error(string.Format("报文[{0}]应答超时。", package.GetPackageName()));
                            break;
                    }
                }
                // Subscribers are told once per batch, after each package in it has been logged.
                if (Sended != null)
                    Sended(sender, new PackageSendedEventArgs(e.Packages, e.SendStatus, e.RetryNumber));

                // Only Failed reaches DoSendFailure, after subscribers have been notified; Retry
                // and Timeout are only logged and forwarded.
                if (e.SendStatus == SendStatus.Failed) {
                    DoSendFailure(e.Packages);
                }
            }
        }

        /// <summary>
        /// Empty by default; override to act on packages whose send finally failed.
        /// </summary>
        protected virtual void DoSendFailure(List<Package> packages)
        {
        }

        /// <summary>
        /// 连接收到数据时
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        protected void ClientConnection_Received(object sender, ConnectionReceivedEventArgs e)
        {
            if (Status == CommunicatorStatus.Close)
                return;
            try {
                // Subscribers see every batch before it is dispatched, including failure and
                // connection-state notifications.
                if (Received != null)
                    Received(sender, new PackageReceivedEventArgs(e.Packages, e.RecievedStatus));
                switch (e.RecievedStatus) {
                    case RecievedStatus.Success:
                        foreach (var package in e.Packages) {
                            // IsRequest decides the cast; a package that is not the matching
                            // ServerReqPackageMq or ServerResPackage type throws, the catch below
                            // logs it, and the rest of the batch is skipped.
                            if (package.IsRequest) {
                                DoServerRequest((ServerReqPackageMq)package);
                            } else {
                                DoServerResponse((ServerResPackage)package);
                            }
                        }
                        break;

                    case RecievedStatus.Failed:
                        // The failed batch is returned as-is on topic "ERROR", tag "ERROR",
                        // message type 2.
                        Send(e.Packages, "ERROR", "ERROR", 2); // 如果是错误的请求，需发应答;
                        break;

                    case RecievedStatus.ConnectClosed:
                        // Status is checked before and after the wait so a Close during the pause
                        // cancels the reconnect. With ReconnectIntervalOnClosed at 10, the thread
                        // sleeps 10000 ms before Open.
                        if (Status == CommunicatorStatus.Close)
                            break;
                        Thread.Sleep(ReconnectIntervalOnClosed * 1000);
                        if (Status == CommunicatorStatus.Close)
                            break;
                        Open(true);
                        break;

                    case RecievedStatus.ConnectFailed:
                        if (Status == CommunicatorStatus.Close)
                            break;
                        Thread.Sleep(ReconnectIntervalOnClosed * 1000);
                        if (Status == CommunicatorStatus.Close)
                            break;
                        Open(true);
                        break;
                     case RecievedStatus.ConnectSuccess:

                        Logger.GetRoot().Info(string.Format("已经成功连接到主机[{0}]。", ServerIP));
                        // With login, Status becomes Open only when the login response arrives in
                        // DoServerResponse; without it, Status becomes Open and StartProcess runs
                        // right away.
                        if (NeedLogin) {
                            Login();
                        } else {
                            DoServerResponseLogin(PackageStatus.Success);
                        }
                        break;
                }
            }
            catch (Exception err) {
                Logger.GetRoot().Error(string.Format("接收到来自服务器的报文的处理事件失败[{0}]。", ServerIP), err);
            }
        }

        private void ClientConnection_GenericReceived(object sender, ConnectionReceivedEventArgs e)
        {
            try
            {
                if (GenericReceived != null) GenericReceived(this, e);
            }
            catch (Exception err)
            {
                Logger.GetRoot().Error(string.Format("通用的未加密的数据接收.错误:{0}", err.Message), err);
            }
        }
        /// <summary>
        /// 对请求报文进行应答
        /// </summary>
        /// <param name="reqPackage"></param>
        protected void DoServerRequest(ServerReqPackageMq reqPackage)
        {
            try {
                Logger.GetRoot().Info(string.Format("正在对报文[{0},{1}]进行应答......", reqPackage.PackageKeyValue, reqPackage.GetPackageName()));
                if (Responsing != null)
                    Responsing(ClientConnection, new PackageResponsingEventArgs(reqPackage));
                reqPackage.Response(this);
                Logger.GetRoot().Info(string.Format("对报文[{0},{1}]进行应答完成。", reqPackage.PackageKeyValue, reqPackage.GetPackageName()));
                if (Responsed != null)
                    Responsed(ClientConnection, new PackageResponsedEventArgs(reqPackage, true));
            }
            catch (PackageException pex)
            {
                // A PackageException means the request's data is bad: subscribers get
                // Responsed(false) and the request itself is sent back on the ERROR topic with
                // message type 2.
                Logger.GetRoot().Error(string.Format("报文[{0},{1}]存在错误数据，无法应答。", reqPackage.PackageKeyValue, reqPackage.GetPackageName()));
                if (Responsed != null)
                    Responsed(ClientConnection, new PackageResponsedEventArgs(reqPackage, false));
                Logger.GetRoot().Info(string.Format("把收到的错误报文[{0},{1}]发回主机。", reqPackage.PackageKeyValue, reqPackage.GetPackageName()));
                Send(reqPackage, "ERROR", "ERROR", 2); // 如果是错误的请求，需发应答;
            } 
            catch (Exception ex)
            {
                // Any other failure reports Responsed(false) but sends nothing back to the server.
                Logger.GetRoot().Error(string.Format("对报文[{0},{1}]进行应答时发生错误。", reqPackage.PackageKeyValue, reqPackage.GetPackageName()), ex);
                if (Responsed != null)
                    Responsed(ClientConnection, new PackageResponsedEventArgs(reqPackage, false));
            }
        }

        /// <summary>
        /// 对应答报文进行处理
        /// </summary>
        /// <param name="resPackage"></param>
        protected void DoServerResponse(ServerResPackage resPackage)
        {
            // Only packages whose IsRequest is false are handled.
            // Others fall through with nothing done.
            if (!resPackage.IsRequest)
            {
                // TakeRequest runs before the type checks, so the matched request is taken even
                // for login and health-check responses. A response with no matching request is
                // logged and dropped.
                Package reqPackage = ClientConnection.TakeRequest(resPackage);
                if (reqPackage == null)
                {
                    Logger.GetRoot().Error(string.Format("未找到报文[{0},{1}]的请求报文。", resPackage.PackageKeyValue, resPackage.GetPackageName()));
                    return;
                }

                // Any login response is treated as success here; its content is not inspected.
                if (resPackage.CommandID == GetLoginResPackageType())
                {
                    DoServerResponseLogin(PackageStatus.Success);
                    return;
                }
                else if (resPackage.CommandID == GetHealthCheckResPackageType())
                {
                    return;
                }

                // Only responses that are neither login nor health check reach the overridable
                // two-argument hook.
                DoServerResponse(reqPackage, resPackage);
            }
        }

        /// <summary>
        /// Empty by default; override to handle a server response together with the request it
        /// answers.
        /// </summary>
        protected virtual void DoServerResponse(Package reqPackage, ServerResPackage resPackage)
        {

        }

        /// <summary>
        /// 对登录进行应答
        /// </summary>
        void DoServerResponseLogin(PackageStatus status)
        {
            if (status == PackageStatus.Success)
            {
                Status = CommunicatorStatus.Open;
                Logger.GetRoot().Info(string.Format("已经成功登录到主机[{0}]。", ServerIP));
                if (Connecting != null)
                    Connecting(ClientConnection, new CommunicatorConnectingEventArgs(CommunicatorConnectingType.LoginSuccess));
                StartProcess();
                return;
            }

            Status = CommunicatorStatus.Close;
            PackageException ex = new PackageException(status);
            Logger.GetRoot().Error(string.Format("无法登录到主机[{0}]：{1}" ,ServerIP , ex.Message));
            if (Connecting != null)
                Connecting(ClientConnection, new CommunicatorConnectingEventArgs(CommunicatorConnectingType.LoginFailed , ex));
        }


        /// <summary>
        /// Created in the constructor with this class's handlers attached to its events.
        /// </summary>
        public ClientConnectionOnsMq ClientConnection { get; protected set; }

        /// <summary>
        /// 打开连接
        /// </summary>
        public virtual void Open(bool tryOpen=false)
        {
            // Settings are copied on every Open, so a reconnect picks up current config. Both
            // intervals are multiplied by 1000, so a configured 3 becomes 3000.
            ClientConnection.NeedHealthCheck = NeedHealthCheck;
            ClientConnection.RetrySendInterval = ServerConfig.PackageConfig.PackageRetryInterval * 1000;
            ClientConnection.ReconnectIntervalOnTimeout = ServerConfig.PackageConfig.ReconnectIntervalOnTimeout * 1000;
            Status = CommunicatorStatus.Connecting;
            try {
                ClientConnection.Open();
            } catch (Exception ex) {
                // A failed Open leaves Status at Connecting and reports ConnectFailed; the outcome
                // of a successful Open arrives later as a ConnectSuccess or ConnectFailed receive
                // status.
                Logger.GetRoot().Error(string.Format("无法连接到主机[{0}]。", ServerIP), ex);
                if (Connecting != null)
                    Connecting(ClientConnection, new CommunicatorConnectingEventArgs(CommunicatorConnectingType.ConnectFailed, ex));
            }
        }

        /// <summary>
        /// 关闭连接
        /// </summary>
        public virtual void Close()
        {
            // Setting Status first makes the connection handlers ignore events raised while the
            // connection shuts down.
            Status = CommunicatorStatus.Close;
            if (ClientConnection != null) ClientConnection.Close();
            // 启动检查线程，等待资源关闭后再发送关闭事件
            Thread checkSign = new Thread(CheckCloseStatus);
            checkSign.Start();
        }

        /// <summary>
        /// Closes the connection and waits for it like Close, but leaves Status unchanged, so
        /// connection events are still handled.
        /// </summary>
        public void CloseMqConenction()
        {
            if (ClientConnection != null) ClientConnection.Close();
            // 启动检查线程，等待资源关闭后再发送关闭事件
            Thread checkSign = new Thread(CheckCloseStatus);
            checkSign.Start();
        }


        /// <summary>
        /// 发送报文
        /// </summary>
        /// <param name="package"></param>
        public void Send(Package package, string topic, string tag, int msgType)
        {
            // Wraps the single package in a list so every overload ends in the same batch send.
            List<Package> packages = new List<Package>();
            packages.Add(package);
            Send(packages, topic, tag, msgType);
        }

        /// <summary>
        /// 发送报文
        /// </summary>
        /// <param name="packageList"></param>
        public void Send(List<Package> packageList, string topic, string tag, int msgType)
        {
            // MaxUpload caps how many packages go per send; it is 0 until set.
            Send(packageList, topic, tag, msgType, MaxUpload);
        }

        /// <summary>
        /// 发送报文
        /// </summary>
        /// <param name="packageList"></param>
        public void Send(List<Package> packageList, string topic, string tag, int msgType, int maxCountOnEverySend)
        {
            ClientConnection.Send(packageList, topic, tag, msgType, maxCountOnEverySend);
        }

        /// <summary>
        /// 发送报文
        /// </summary>
        /// <param name="package"></param>
        public virtual Package SendSync(Package package, string topic, string tag, int msgType, int timeout = 6000)
        {
            // 发送
            return ClientConnection.SendSync(package, topic, tag, msgType, timeout);
        }

        /// <summary>
        /// 一次性发送所有消息
        /// </summary>
        /// <param name="packages"></param>
        /// <returns></returns>
        public int SendOnce(List<Package> packages, string topic, string tag, int msgType, int maxCountOnEverySend = 0)
        {
            // 发送
            return ClientConnection.SendOnce(packages, topic, tag, msgType, maxCountOnEverySend);
        }

        /// <summary>
        /// Sends a raw string message with a key, bypassing Package objects.
        /// </summary>
        public int SendExt(string topic, string tag, string msgKey, string message)
        {
            return ClientConnection.SendExt(topic, tag, msgKey, message);
        }

        #region 重载方法

        /// <summary>
        /// 获取报文分析器
        /// </summary>
        /// <returns></returns>
        public virtual PackageParser GetPackageParser() { return null; }

        /// <summary>
        /// 生成心跳检查请求报文。
        /// </summary>
        /// <returns></returns>
        public virtual Package CreateHealthCheckReqPackage()
        {
            return HealthCheckReqPackage.Create();
        }

        /// <summary>
        /// 登录应答报文
        /// </summary>
        /// <returns></returns>
        protected virtual int GetLoginResPackageType()
        {
            // The value is compared with a response's CommandID in DoServerResponse to spot the
            // login response; override to use another command.
            return 32769;
        }

        /// <summary>
        /// 心跳检查应答报文
        /// </summary>
        /// <returns></returns>
        protected virtual int GetHealthCheckResPackageType()
        {
            // Compared with a response's CommandID so health-check responses are consumed without
            // reaching the response hook.
            return 16056322;
        }

        #endregion

        /// <summary>
        /// Status becomes Login before the package is built; if building fails,
        /// CreateLoginReqPackage has already closed, which sets Status back to Close.
        /// </summary>
        protected void Login()
        {
            // 增加签到
            Logger.GetRoot().Info(string.Format("正在登录主机[{0}]......", ServerIP));
            Status = CommunicatorStatus.Login;
            Package package = CreateLoginReqPackage();
            if (package == null)
                return;
            // Login requests go on topic "Login", tag "lg", message type 1.
            Send(package, "Login", "lg", 1);
        }

        /// <summary>
        /// Returns null when LoginReqPackage.Create throws, after closing the connection, logging,
        /// and raising LoginFailed.
        /// </summary>
        protected virtual Package CreateLoginReqPackage()
        {
            Package package = null;
            try {
                package = LoginReqPackage.Create();
            } catch (Exception ex) {
                Close();
                CloseMqConenction();
                Logger.GetRoot().Error(string.Format("无法获取登录信息，断开与主机[{0}]的连接。" , ServerIP), ex);

                if (Connecting != null) {
                    Connecting(ClientConnection, new CommunicatorConnectingEventArgs(CommunicatorConnectingType.LoginFailed, ex));
                }
                return package;
            }

            return package;
        }

        /// <summary>
        /// Runs on its own thread and polls every 100 ms for up to 30000 ms, at most 300 checks.
        /// Closed is raised only when the connection reports Close and no tasks remain; if the
        /// deadline passes first, the method returns without raising it.
        /// </summary>
        void CheckCloseStatus()
        {
            int timeout = 30000; //30秒超时
            while (timeout > 0)
            {
                Thread.Sleep(100);
                timeout -= 100;
                // 检查通讯连接是否已经关闭
                if (ClientConnection.Status == ConnectionStatus.Close  && RunningProcesses.Count==0)
                {
                    if(Connecting!=null)
                        Connecting(this, new CommunicatorConnectingEventArgs(CommunicatorConnectingType.Closed));
                    break;
                }
                //已用任务
                else if (RunningProcesses.Count > 0)
                {
                    try
                    {
                        // A copy is enumerated, so removing an empty name does not make the
                        // enumerator throw, and tasks still running stay in the set.
                        foreach (String task in new List<String>(RunningProcesses))
                        {
                            if (string.IsNullOrEmpty(task))
                                RunningProcesses.Remove(task);
                        }
                    }
                    catch(Exception ex)
                    {
                        // Any error while pruning empties the set, so a later check can still
                        // raise Closed.
                        RunningProcesses.Clear(); //异常清空
                    }
                }
            }
        }
    }
}
