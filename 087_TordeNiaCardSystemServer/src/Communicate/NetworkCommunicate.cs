/*
 * Treats a set of server connections as one communicator. It opens them, sends outgoing packages
 * to every connection or to the one whose IP matches, and passes each connection's Received,
 * Sended, ResponseTimeouted and HealthCheck events on as its own events, logging along the way. A
 * private status field is read by every connection handler: once Close sets it to Close, each
 * handler returns early, so closing stops further forwarding and reconnects. Each connection must
 * go through InitConnection before it is opened so these handlers are attached; AddClient does
 * this itself. A lost connection or a failed heartbeat closes that connection, sleeps five seconds
 * on the thread that raised the event, then reopens it asynchronously.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Net.Sockets;
using System.Threading;

using TordeNia.CardSystem.Server.HealthCheck;
using TordeNia.CardSystem.Server.Packages;
using TordeNia.Common.Log;

namespace TordeNia.CardSystem.Server.Communicate
{
    /// <summary>
    /// 网络通讯器
    /// </summary>
    public abstract class NetworkCommunicate : ICommunicate, IDisposable
    {
        /// <summary>
        /// Starts as Close. Open(bool) moves it to Connecting and then Open, and Close moves it
        /// back; all four connection handlers check it before doing any work.
        /// </summary>
        private CommunicatorStatus _status = CommunicatorStatus.Close;
        /// <summary>
        /// Ensures Dispose(bool) calls Close at most once, however often Dispose runs.
        /// </summary>
        private bool _disposed = false;

        /// <summary>
        /// Set only through the write-only Logger property and used only by Log for replies
        /// collected in MultiSendReply; while it is null, replies are simply not logged.
        /// </summary>
        private ILogPackage _logger;

        #region 虚成员

        public abstract IPack CreatePackageParser();

        /// <summary>
        /// 创建心跳包 (a communicator with a heartbeat package overrides this)
        /// </summary>
        public virtual Package CreateHealthCheckReqPackage()
        {
            throw new NotSupportedException();
        }

        /// <summary>
        /// Packages arrive through the Received event; there is no pull receive here.
        /// </summary>
        public virtual Package Receive()
        {
            throw new NotSupportedException();
        }

        #endregion

        #region IClient 成员

        /// <summary>
        /// 是否关闭后马上重连
        /// </summary>
        public bool ReconnectOnClosed
        {
            // Read only by ClientConnection_Received when a connection reports ConnectFailed or
            // ConnectClosed, to decide whether to reopen it after the five-second pause.
            get;
            protected set;
        }

        /// <summary>
        /// 是否需要进行连接心跳检查
        /// </summary>
        public bool NeedHealthCheck
        {
            // InitConnection copies this value into each connection as it is set up, so changing
            // it later does not affect connections that are already initialized.
            get;
            set;
        }

        /// <summary>
        /// 通讯器的状态
        /// </summary>
        public int Status
        {
            get { return (int)_status; }
        }

        /// <summary>
        /// 是否已经关闭
        /// </summary>
        public virtual bool IsClose
        {
            // Only the Close state counts as closed, so a communicator that is still Connecting is
            // treated as open and Open(bool) returns true for it at once.
            get { return _status == CommunicatorStatus.Close; }
        }

        /// <summary>
        /// 发包后接收应答时的超时时间，单位为毫秒
        /// </summary>
        public int Timeout { get; set; }

        public ILogPackage Logger
        {
            set { _logger = value; }
        }

        #endregion

        #region 连接

        /// <summary>
        /// 连接主机
        /// </summary>
        public IEnumerable<IConnection> Connections
        {
            // AddClient replaces this with a new list instead of adding to the current one, so a
            // sequence already being enumerated elsewhere is left unchanged.
            get;
            protected set;
        }

        /// <summary>
        /// 打开通讯器
        /// </summary>
        /// <param name="isSync">是否同步打开</param>
        /// <returns>打开成功返回true，否则返回false</returns>
        private bool Open(bool isSync)
        {
            // A null sequence means there is nothing to open, which counts as failure. A status
            // other than Close means the communicator is open or opening, which counts as success,
            // and the connections are left alone.
            if (Connections == null)
            {
                return false;
            }

            if (!IsClose)
            {
                return true;
            }

            // The status changes before any connection is tried, so a second Open call made during
            // the loop sees IsClose false and returns true at once.
            _status = CommunicatorStatus.Connecting;

            List<IConnection> list = new List<IConnection>();

            // Connections are opened in order. In sync mode the first failure closes those already
            // opened, resets the status and stops. With three connections where the second fails,
            // sync closes the first and never tries the third; async opens the first and third and
            // still returns true.
            foreach (var conn in Connections)
            {
                if (Open(conn, isSync))
                {
                    list.Add(conn);
                }
                else
                {
                    if (isSync)
                    {
                        foreach (var connn in list)
                        {
                            connn.Close();
                        }
                        _status = CommunicatorStatus.Close;

                        return false;
                    }
                }
            }

            // Also reached when Connections is empty, so an empty set opens successfully.
            _status = CommunicatorStatus.Open;

            return true;
        }

        /// <summary>
        /// 打开通讯器
        /// </summary>
        /// <returns>打开成功返回true，否则返回false</returns>
        public virtual bool Open()
        {
            return Open(false);
        }

        /// <summary>
        /// 打开通讯器
        /// </summary>
        /// <returns>打开成功返回true，否则返回false</returns>
        public virtual bool OpenSync()
        {
            return Open(true);
        }

        /// <summary>
        /// 打开通讯器
        /// </summary>
        /// <param name="conn">连接</param>
        /// <param name="isSync">是否同步打开</param>
        /// <returns>打开成功返回true，否则返回false</returns>
        private bool Open(IConnection conn, bool isSync)
        {
            // A connection that returns false without throwing gives false here but raises no
            // ConnectFailed event; only an exception raises that event.
            bool ok = false;

            try
            {
                // Subscribers see Connecting before every attempt, including the reconnects
                // started by the receive and heartbeat handlers.
                if (Connecting != null)
                    Connecting(conn, new CommunicatorConnectingEventArgs(CommunicatorConnectingType.Connecting));
                if (isSync)
                {
                    TordeNia.Common.Log.Logger.Info(string.Format("正在同步连接主机[{0}:{1}]。", conn.ServerIP, conn.ServerPort));
                    ok = conn.OpenSync();
                }
                else
                {
                    TordeNia.Common.Log.Logger.Info(string.Format("正在异步连接主机[{0}:{1}]。", conn.ServerIP, conn.ServerPort));
                    ok = conn.Open();
                }
            }
            catch (Exception ex)
            {
                TordeNia.Common.Log.Logger.Error(string.Format("无法连接到主机[{0}:{1}]。", conn.ServerIP, conn.ServerPort), ex);
                if (Connecting != null)
                    Connecting(conn, new CommunicatorConnectingEventArgs(CommunicatorConnectingType.ConnectFailed, ex));
            }

            return ok;
        }

        /// <summary>
        /// Builds a client connection, attaches the handlers and opens it synchronously; it is
        /// merged into Connections only after a successful open. Returns null if the open fails or
        /// the merge throws; if Connections is null, the lock throws, the new connection is closed
        /// and null is returned.
        /// </summary>
        public virtual IConnection AddClient(string ip, ushort port)
        {
            IConnection conn = new ClientConnection(this, ip, port);
            InitConnection(conn);
            if (Open(conn, true))
            {
                try
                {
                    lock (Connections)
                    {
                        // Hosts are matched by IP alone, so a second host on the same IP with a
                        // different port is never added. The existing connection is returned, and
                        // the new one is unhooked and closed without being added to the list.
                        IConnection oldConn = Connections.FirstOrDefault(i => (i.ServerIP == ip));
                        if (oldConn == null)
                        {
                            List<IConnection> newConns = Connections.ToList();
                            newConns.Add(conn);
                            Connections = newConns;
                        }
                        else
                        {
                            // The handlers are detached before the duplicate is closed, so events
                            // from closing it cannot reach this communicator, for example a
                            // ConnectClosed that would start a reconnect.
                            conn.Received -= ClientConnection_Received;
                            conn.Sended -= ClientConnection_Sended;
                            conn.ResponseTimeouted -= ClientConnection_ResponseTimeouted;
                            conn.HealthCheck -= HealthChecker_Checked;
                            conn.Close();
                            conn = oldConn;
                        }
                    }
                }
                catch (Exception)
                {
                    conn.Close();
                    conn = null;
                }
            }
            else
            {
                conn = null;
            }
            return conn;
        }

        #endregion

        #region 发包

        /// <summary>
        /// 向所有服务器发送项目内码为1业务类型为“请求”的一个报文
        /// </summary>
        /// <param name="package">要发送的包</param>
        /// <returns></returns>
        public int Send(Package package)
        {
            // Returns -1 when there is no connection and 0 otherwise. It sends to every connection
            // using the shared Timeout, and exceptions from a connection's Send are not caught
            // here.
            if (Connections == null || Connections.Count() == 0)
            {
                return -1;
            }
            foreach (var conn in Connections)
                conn.Send(package, Timeout);
            return 0;
        }

        /// <summary>
        /// 向指定的服务器发送项目内码为1业务类型为“请求”的一个报文
        /// </summary>
        /// <param name="package">要发送的包</param>
        /// <param name="destIP">目标IP地址</param>
        /// <returns></returns>
        public int Send(Package package, string destIP)
        {
            // The return codes are: -2 when there is no connection or no connection has exactly
            // this ServerIP, -1 only when the lookup or the send throws, and 0 once the first
            // connection with a matching IP has sent.
            if (Connections == null || Connections.Count() == 0)
            {
                return -2;
            }

            int ret = -1;
            try
            {
                var conn = Connections.FirstOrDefault(i => (i.ServerIP == destIP));
                if (conn != null)
                {
                    conn.Send(package, Timeout);
                    ret = 0;
                }
                else
                {
                    ret = -2;
                }
            }
            catch (Exception ex)
            {
              TordeNia.Common.Log.Logger.Error(string.Format("发包到主机[{0}]时出现错误：", destIP), ex);
            }
            return ret;
        }

        public int Send(Package package, int timeout)
        {
            // Wraps the single package in a one-element sequence so it takes the same path as a
            // batch send, including the return codes -1 and 0.
            IEnumerable<Package> pkgs = Enumerable.Repeat(package, 1);
            return Send(pkgs, timeout);
        }

        /// <summary>
        /// 向所有服务器发送若干项目内码为1业务类型为“请求”的报文
        /// </summary>
        /// <param name="packages">要发送的包</param>
        /// <returns></returns>
        public int Send(IEnumerable<Package> packages)
        {
            return Send(packages, Timeout);
        }

        public int Send(IEnumerable<Package> packages, int timeout)
        {
            if (Connections == null || Connections.Count() == 0)
            {
                return -1;
            }
            // Every connection gets the whole batch, with 0 as the middle argument and the given
            // timeout.
            foreach (var conn in Connections)
                conn.Send(packages, 0, timeout);
            return 0;
        }

        /// <summary>
        /// 向所有服务器同步发送若干项目内码为1业务类型为“请求”的报文，返回这些报文的应答包的数组。
        /// 只返回成功的应答，不成功的应答不返回，超时也不返回。如果报文需要发送密码，则返回的报文中已被解密
        /// </summary>
        /// <param name="packages">要发送的报文</param>
        /// <param name="timeout">超时的时间（毫秒）</param>
        /// <returns></returns>
        public IEnumerable<Package> MultiSendReply(IEnumerable<Package> packages, int timeout)
        {
            // Replies from all connections are gathered in connection order; two connections each
            // returning one reply give a list of two. A null Connections or any exception makes
            // the result null, which callers must tell apart from an empty list that means no
            // replies.
            try
            {
                List<Package> replies = new List<Package>();
                foreach (var conn in Connections)
                {
                    var reps = conn.MultiSendReply(packages, timeout);
                    if (reps != null)
                    {
                        foreach (var reply in reps)
                        {
                            // Each reply goes to the optional package logger before being
                            // collected.
                            Log(reply);
                            replies.Add(reply);
                        }
                    }
                }
                return replies;
            }
            catch (Exception ex)
            {
               TordeNia.Common.Log.Logger.Error("一次发多个包并同步应答时出现错误：", ex);
                return null;
            }
        }

        /// <summary>
        /// 向所有服务器同步发送若干项目内码为1业务类型为“请求”的报文，返回这些报文的应答包的数组。
        /// 只返回成功的应答，不成功的应答不返回，超时也不返回。如果报文需要发送密码，则返回的报文中已被解密
        /// </summary>
        /// <param name="packages">要发送的报文</param>
        /// <returns></returns>
        public IEnumerable<Package> MultiSendReply(IEnumerable<Package> packages)
        {
            return MultiSendReply(packages, Timeout);
        }

        /// <summary>
        /// 向所有服务器同步发送一个项目内码为1业务类型为“请求”的报文，返回这此报文的应答包。
        /// 只返回成功的应答，不成功的应答不返回，超时也不返回。如果报文需要发送密码，则返回的报文中已被解密
        /// </summary>
        /// <param name="package">要发送的报文</param>
        /// <param name="timeout">超时的时间（毫秒）</param>
        /// <returns></returns>
        public Package SendReply(Package package, int timeout)
        {
            // Returns the first reply, which comes from the earliest connection in Connections
            // that answered. Null covers both an error and no reply at all.
            var replies = MultiSendReply(Enumerable.Repeat(package, 1), timeout);
            if (replies != null && replies.Count() > 0)
            {
                return replies.First();
            }
            return null;
        }

        /// <summary>
        /// 向所有服务器同步发送一个项目内码为1业务类型为“请求”的报文，返回这此报文的应答包。
        /// 只返回成功的应答，不成功的应答不返回，超时也不返回。如果报文需要发送密码，则返回的报文中已被解密
        /// </summary>
        /// <param name="package">要发送的报文</param>
        /// <returns></returns>
        public Package SendReply(Package package)
        {
            return SendReply(package, Timeout);
        }

        /// <summary>
        /// Turns a single response timeout into a Sended event with Timeout status and retry number
        /// 0. Unlike ClientConnection_Sended, it writes no log line here and does not call
        /// DoSendFailure.
        /// </summary>
        private void ClientConnection_ResponseTimeouted(object sender, ConnectionResponseTimeoutedEventArgs e)
        {
            if (_status == CommunicatorStatus.Close)
                return;

            var list = new List<Package>();
            list.Add(e.Package);
            if (Sended != null)
                Sended(sender, new PackageSendedEventArgs(list, SendStatus.Timeout, 0));
        }

        private void ClientConnection_Sended(object sender, ConnectionSendedEventArgs e)
        {
            // Nothing is logged or forwarded after the communicator is closed or when the event
            // has no sender.
            if (_status == CommunicatorStatus.Close || sender == null)
            {
                return;
            }

            var conn = sender as IConnection;

            // Only connections whose Status is 0 are handled. For any other value the event is
            // dropped entirely, including the Sended event and DoSendFailure.
            if (conn.Status != 0)
            {
                return;
            }

            foreach (var pkg in e.Packages)
            {
                // When DestAddr2 is empty, destIp stays null and string.Format writes it as an
                // empty string, so the log line just ends without a target host.
                string destIp = null;
                if (!string.IsNullOrEmpty(pkg.DestAddr2))
                {
                    destIp = string.Format("[目标主机={0}]", pkg.DestAddr2);
                }

                switch (e.SendStatus)
                {
                    case SendStatus.Success:
                        TordeNia.Common.Log.Logger.Info(string.Format("向主机[{0}]发送报文[{1},{2}]成功。{3}", conn.RemoteAddress, pkg.PackageKeyValue, pkg.GetPackageName(), destIp));
                        break;
                    case SendStatus.Retry:
                        TordeNia.Common.Log.Logger.Warn(string.Format("向主机[{0}]第{1}次重发报文[{2},{3}]。{4}", conn.RemoteAddress, e.RetryNumber, pkg.PackageKeyValue, pkg.GetPackageName(), destIp));
                        break;
                    case SendStatus.Failed:
                        TordeNia.Common.Log.Logger.Error(string.Format("向主机[{0}]发送报文[{1},{2}]失败。{3}", conn.RemoteAddress, pkg.PackageKeyValue, pkg.GetPackageName(), destIp));
                        break;
                    case SendStatus.Timeout:
                        TordeNia.Common.Log.Logger.Error(string.Format("主机[{0}]报文[{1},{2}]应答超时。{3}", conn.RemoteAddress, pkg.PackageKeyValue, pkg.GetPackageName(), destIp));
                        break;
                }
            }

            // Subscribers are notified after the log lines are written and receive the
            // connection's own package list and retry number.
            if (Sended != null)
                Sended(sender, new PackageSendedEventArgs(e.Packages, e.SendStatus, e.RetryNumber));

            // Only Failed status reaches the subclass hook, and only after subscribers have been
            // notified.
            if (e.SendStatus == SendStatus.Failed)
            {
                DoSendFailure(e.Packages);
            }
        }

        /// <summary>
        /// The default does nothing, so a send failure is only logged and raised as an event unless
        /// a subclass overrides this.
        /// </summary>
        protected virtual void DoSendFailure(List<Package> packages)
        {
        }

        #endregion

        #region 收包

        /// <summary>
        /// The Received event is raised first for every status, and only then does the
        /// status-specific handling run. Exceptions from subscribers or from that handling are
        /// caught and logged with the connection's IP.
        /// </summary>
        protected void ClientConnection_Received(object sender, ConnectionReceivedEventArgs e)
        {
            if (_status == CommunicatorStatus.Close)
                return;

            var conn = (IConnection)sender;
            try
            {
                if (Received != null)
                    Received(sender, new PackageReceivedEventArgs(e.Packages, e.RecievedStatus, e.TextMessage));

                switch (e.RecievedStatus)
                {
                    case RecievedStatus.Success:
                        break;
                    case RecievedStatus.Failed:
                        if (_status != CommunicatorStatus.Close)
                        {
                            // 错误的数据直接返回，validation failed
                            if (ServerConfig.ErrDataCallBack)
                            {
                                // Packages whose validation failed are sent straight back on the
                                // same connection, but only when ErrDataCallBack is enabled in the
                                // server configuration.
                                conn.Send(e.Packages);
                            }
                        }
                        break;
                    case RecievedStatus.ConnectFailed:
                    case RecievedStatus.ConnectClosed:
                        if (_status != CommunicatorStatus.Close)
                        {
                            // The connection is closed before any reconnect, so the later Open
                            // starts from a closed connection. Without ReconnectOnClosed it simply
                            // stays closed.
                            conn.Close();
                            // 断线后，是否马上重连
                            if (ReconnectOnClosed)
                            {
                                TordeNia.Common.Log.Logger.Info(string.Format("连接状态为{1}，准备重新连接主机[{0}]......", conn.ServerIP, e.RecievedStatus));
                                // 暂停重连，防止过快连接失败
                                Thread.Sleep(5000);
                                // The status is read again after the sleep, so a Close call made
                                // during the five-second pause cancels this reconnect.
                                if (_status == CommunicatorStatus.Close)
                                {
                                    return;
                                }
                                // The reconnect is asynchronous and its result is ignored; how it
                                // ends is reported through the Connecting event or a later receive
                                // event.
                                Open(conn, false);
                            }
                        }
                        break;

                    case RecievedStatus.ConnectSuccess:
                        TordeNia.Common.Log.Logger.Info(string.Format("已经成功连接到主机[{0}]。", conn.ServerIP));
                        // A successful connection is reported as a successful login right away, so
                        // subscribers receive LoginSuccess together with the connect.
                        DoServerResponseLogin(conn, PackageStatus.Success);
                        break;
                    case RecievedStatus.SubscribeSuccess:
                        break;
                }


            }
            catch (Exception ex)
            {
                TordeNia.Common.Log.Logger.Error(string.Format("接收到来自服务器的报文的处理事件失败[{0}]。", conn.ServerIP), ex);
            }
        }

        #endregion

        #region 登录/注册

        /// <summary>
        /// 执行客户端登录应答
        /// </summary>
        /// <param name="status">客户端登录状态</param>
        private void DoServerResponseLogin(IConnection conn, PackageStatus status)
        {
            // Success raises LoginSuccess. Any other status is wrapped in a PackageException whose
            // message is logged and passed with LoginFailed.
            if (status == PackageStatus.Success)
            {
                TordeNia.Common.Log.Logger.Info(string.Format("已经成功登录到主机[{0}]。", conn.ServerIP));
                if (Connecting != null)
                    Connecting(conn, new CommunicatorConnectingEventArgs(CommunicatorConnectingType.LoginSuccess));
            }
            else
            {
                var ex = new PackageException(status);
                TordeNia.Common.Log.Logger.Error(string.Format("无法登录到主机[{0}]：{1}", conn.ServerIP, ex.Message));
                if (Connecting != null)
                    Connecting(conn, new CommunicatorConnectingEventArgs(CommunicatorConnectingType.LoginFailed, ex));
            }
        }

        #endregion

        #region 心跳检查

        private void HealthChecker_Checked(object sender, HealthCheckEventArgs e)
        {
            if (_status == CommunicatorStatus.Close)
                return;

            // Subscribers see every heartbeat status before it is acted on, including the Timeout
            // and Fatal cases that lead to a reconnect.
            if (HealthCheck != null)
                this.HealthCheck(sender, e);

            var conn = (IConnection)sender;
            try
            {

                // 连接心跳检查超时
                switch (e.Status)
                {
                    case HealthCheckStatus.Starting:
                    case HealthCheckStatus.WaitingResponse:
                    case HealthCheckStatus.Responsed:
                    case HealthCheckStatus.Retry:
                    case HealthCheckStatus.Closed:
                        break;

                    // 超时
                    case HealthCheckStatus.Timeout:
                        // A try limit of 0 reconnects on the first timeout. With a limit of 3,
                        // timeouts with TryNumber 1 and 2 are ignored and TryNumber 3 closes and
                        // reopens the connection.
                        if ((ServerConfig.HealthCheckTryNumber == 0) || (e.TryNumber >= ServerConfig.HealthCheckTryNumber))
                        {
                            TordeNia.Common.Log.Logger.Info(string.Format("心跳检查超时，断开主机[{0}]连接......", conn.ServerIP));
                            // This closes only the affected connection; the communicator's status
                            // and the other connections are unchanged.
                            conn.Close();
                            // 暂停重连，防止过快连接失败
                            Thread.Sleep(5000);
                            TordeNia.Common.Log.Logger.Info(string.Format("正在重新连接主机[{0}]......", conn.ServerIP));
                            Open(conn, false);
                        }
                        break;

                    // 检查失败
                    case HealthCheckStatus.Fatal:
                        // A fatal heartbeat result reconnects at once, without regard to the try
                        // count or ReconnectOnClosed.
                        TordeNia.Common.Log.Logger.Info(string.Format("心跳检查失败，断开主机[{0}]连接......", conn.ServerIP));
                        conn.Close();
                        // 暂停重连，防止过快连接失败
                        Thread.Sleep(5000);
                        TordeNia.Common.Log.Logger.Info(string.Format("心跳检查失败，正在重新连接主机[{0}]......", conn.ServerIP));
                        Open(conn, false);
                        break;
                }
            }
            catch (Exception ex)
            {
                TordeNia.Common.Log.Logger.Error(string.Format("心跳检查失败[{0}]。", conn.ServerIP), ex);
            }
        }

        #endregion

        #region IDisposable 成员

        public void Dispose()
        {
            // Finalization is suppressed because Dispose(bool) has already closed all connections.
            Dispose(true);
            GC.SuppressFinalize(this);
        }
        protected virtual void Dispose(bool disposing)
        {
            // Both disposing and finalizer calls lead to Close; the flag keeps a second Dispose
            // from closing again.
            if (!_disposed)
            {
                Close();
                _disposed = true;
            }
        }

        #endregion

        #region ICommunicator 成员
        /// <summary>
        /// 关闭通讯器
        /// </summary>
        public virtual void Close()
        {
            // Returns early when already closed, so repeated Close calls log and close nothing.
            if (IsClose)
            {
                return;
            }

            // The status is set to Close before any connection is closed, so ConnectClosed events
            // raised by these closes reach handlers that return early instead of starting
            // reconnects.
            _status = CommunicatorStatus.Close;

            TordeNia.Common.Log.Logger.Info("正在关闭通讯器......");
            try
            {
                if (Connections != null)
                {
                    lock (Connections)
                    {
                        foreach (var conn in Connections)
                        {
                            // If one connection's Close throws, the loop stops, the error is
                            // logged and the remaining connections are not closed, while the
                            // status stays Close.
                            conn.Close();
                        }
                    }
                }

                TordeNia.Common.Log.Logger.Info("已关闭通讯器");
            }
            catch (Exception ex)
            {
                TordeNia.Common.Log.Logger.Error("关闭通讯器时出现错误：", ex);
            }
        }
        #endregion

        #region 事件
        public event EventHandler<CommunicatorConnectingEventArgs> Connecting;

        public event EventHandler<HealthCheckEventArgs> HealthCheck;

        /// <summary>
        /// 创建连接
        /// </summary>
        /// <param name="conn">连接</param>
        protected void InitConnection(IConnection conn)
        {
            // Attaches the four handlers that carry connection events into this communicator;
            // AddClient detaches the same four from a duplicate connection.
            conn.Received += ClientConnection_Received;
            conn.Sended += ClientConnection_Sended;
            conn.ResponseTimeouted += ClientConnection_ResponseTimeouted;
            conn.HealthCheck += HealthChecker_Checked;
            conn.NeedHealthCheck = NeedHealthCheck;
            // Both configured intervals are multiplied by 1000 before being passed to the
            // connection, so a configured 3 becomes 3000.
            conn.RetrySendInterval = (ServerConfig.PackageConfig.PackageRetryInterval * 1000);
            conn.ReconnectIntervalOnTimeout = (ServerConfig.PackageConfig.ReconnectIntervalOnTimeout * 1000);
        }

        public event EventHandler<PackageSendedEventArgs> Sended;

        public event EventHandler<PackageReceivedEventArgs> Received;

        public event EventHandler<PackageResponsingEventArgs> Responsing;

        public event EventHandler<PackageResponsedEventArgs> Responsed;

        #endregion

        private void Log(Package package)
        {
            if (_logger != null)
            {
                _logger.Log(package);
            }
        }
    }
}
