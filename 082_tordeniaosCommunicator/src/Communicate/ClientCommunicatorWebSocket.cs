/*
 * A client-side WebSocket communicator base class that wraps one ClientConnectionWebSocket and
 * relays its received, sent, timeout and health-check events to its own public events. It also
 * drives the connect, login and reconnect cycle. Open copies settings into the connection and
 * starts connecting. The ConnectSuccess receive status then calls Login, or goes straight to a
 * successful login when NeedLogin is false, and a login response sets Status to Open and calls the
 * subclass's StartProcess. Incoming requests answer themselves through their Response method,
 * while responses are paired with their pending request and passed to the overridable
 * DoServerResponse. Each connection handler returns early once Status is Close, so events that
 * arrive after Close are ignored.
 */
using tordenia.os.Communicator.HealthCheck;
using System;
using System.Collections.Generic;
using System.Threading;
using tordenia.os.Util;
using tordenia.os.Communicator.Packages;
using System.IO;

namespace tordenia.os.Communicator.Communicate
{
	/// <summary>
	/// 通讯管理类（客户端）。
	/// </summary>
	public abstract class ClientCommunicatorWebSocket
	{
		/// <summary>
		/// This event is also raised for connect retries, connect failure, login success or
		/// failure, and Closed; only the Closed raise passes the communicator itself as sender,
		/// while the others pass the connection.
		/// </summary>
		public event EventHandler<CommunicatorConnectingEventArgs> Connecting;//与主机的连接发生变化后引发的事件。
		public event EventHandler<HealthCheckEventArgs> HealthCheck;//心跳检查事件。
		public event EventHandler<PackageSendedEventArgs> Sended;//报文已发送到主机后引发的事件。
		public event EventHandler<PackageReceivedEventArgs> Received;//收到来自主机的请求或应答报文后引发的事件。
		public event EventHandler<PackageResponsingEventArgs> Responsing;//应答主机的请求报文前引发的事件。
		public event EventHandler<PackageResponsedEventArgs> Responsed;//应答主机的请求报文后引发的事件。

		/// <summary>
		/// 连接管理器实例。
		/// </summary>
		private ClientConnectionWebSocket _clientConnection;

		/// <summary>
		/// 通讯管理器的Websocket实例
		/// </summary>
		private static ClientCommunicatorWebSocket WebsocketInstance = null;
		/// <summary>
		/// 获取或设置连接管理器实例。
		/// </summary>
		public static ClientCommunicatorWebSocket WebSocketInstance
		{
			// This is a process-wide static slot shared by all instances, and it returns null
			// until some caller assigns it.
			get { return ClientCommunicatorWebSocket.WebsocketInstance; }
			set { ClientCommunicatorWebSocket.WebsocketInstance = value; }
		}

		/// <summary>
		/// 服务器的Url.
		/// </summary>
		public String ServerUri
		{
			get;
			set;
		}

		/// <summary>
		/// 是否存在报文.
		/// </summary>
		public bool HasPackage
		{
			// When true, Open skips the connection entirely and treats login as already
			// successful.
			get;
			set;
		}

		/// <summary>
		/// 是否需要登录。
		/// </summary>
		public bool NeedLogin
		{
			// This is read when the connection reports ConnectSuccess: false puts the communicator
			// straight into Open without sending a login request.
			get;
			set;
		}

		/// <summary>
		/// 是否需要进行心跳检查。
		/// </summary>
		public bool NeedHealthCheck
		{
			// This is copied into the connection at the start of every Open, so a change takes
			// effect on the next Open.
			get;
			set;
		}

		/// <summary>
		/// 通讯器当前状态。
		/// </summary>
		public CommunicatorStatus Status
		{
			// This moves Close → Connecting → Login → Open, and returns to Close on Close() or on
			// a failed login.
			get;
			private set;
		}

		#region 可配置属性。
		/// <summary>
		/// 获取或设置请求或响应报文的超时时间（及应答超时）。
		/// <remarks>单位：毫秒。</remarks>
		/// </summary>
		public int Timeout
		{
			get
			{
				// The property has no field of its own: reads and writes go straight to the
				// connection's PackageTimeout.
				return this._clientConnection.PackageTimeout;
			}
			set
			{
				this._clientConnection.PackageTimeout = value;
			}
		}

		/// <summary>
		/// 获取是否连接已关闭后重新连接。
		/// </summary>
		public bool ReconnectOnClosed
		{
			get
			{
				// This is read from ServerConfig on every access, so a config change is seen
				// without reopening.
				return ServerConfig.ReconnectOnClosed;
			}
		}

		/// <summary>
		/// 获取连接已关闭后重新连接的时间间隔。
		/// </summary>
		public int ReconnectIntervalOnClosed
		{
			get
			{
				// The value is in seconds; the receive handler multiplies it by 1000 before
				// sleeping, so 5 means a 5000 ms wait.
				return ServerConfig.ReconnectIntervalOnClosed;
			}
		}

		/// <summary>
		/// 每批发送时发送的最大报文包数量
		/// </summary>
		public int MaxUpload
		{
			// Send(List<Package>) uses this as the per-batch limit; as an unassigned int
			// auto-property it is 0.
			get;set;
		}

        /// <summary>
        /// 运行界面上面的日志列表控件
        /// </summary>
        public LogListView LogListView { get; set; }
		#endregion
		public ClientCommunicatorWebSocket(String serverUri)
		{
			// Starting in Close makes every connection handler ignore events until Open is called.
			this.Status = CommunicatorStatus.Close;
			this.ServerUri = serverUri;

			// The connection is created once here and reused across every Open/Close cycle, and it
			// is given this communicator.
			this._clientConnection = new ClientConnectionWebSocket(this);

			//绑定连接管理器的相关事件。
			this._clientConnection.Received += new EventHandler<ConnectionReceivedEventArgs>(this.ClientConnection_Received);
			this._clientConnection.Sended += new EventHandler<ConnectionSendedEventArgs>(this.ClientConnection_Sended);
			this._clientConnection.ResponseTimeouted += new EventHandler<ConnectionResponseTimeoutedEventArgs>(this.ClientConnection_ResponseTimeouted);
			this._clientConnection.HealthCheck += new EventHandler<HealthCheckEventArgs>(this.HealthChecker_Checked);
		}

		#region 事件处理方法。
		/// <summary>
		/// 处理心跳检查事件。
		/// </summary>
		/// <param name="sender">挑动事件的对象。</param>
		/// <param name="e">心跳检查事件参数对象。</param>
		private void HealthChecker_Checked(object sender, HealthCheckEventArgs e)
		{
			// Health-check events are dropped after Close so a closed communicator does not
			// reconnect itself.
			if (this.Status == CommunicatorStatus.Close)
				return;
			// Subscribers see every health-check status before any reconnect below happens.
			if (this.HealthCheck != null)
				this.HealthCheck(sender, e);

			try
			{
				switch (e.Status)
				{
					// These statuses are only forwarded; they need no action here.
					case HealthCheckStatus.Starting:
					case HealthCheckStatus.WaitingResponse:
					case HealthCheckStatus.Responsed:
					case HealthCheckStatus.Retry:
					case HealthCheckStatus.Closed:
						break;
					case HealthCheckStatus.Timeout:
						// A setting of 0 reconnects on the first timeout; with a setting of 3,
						// TryNumber 2 does nothing and TryNumber 3 closes and reopens.
						if (ServerConfig.HealthCheckTryNumber == 0 || e.TryNumber >= ServerConfig.HealthCheckTryNumber)
						{
							Logger.GetRoot().Info(string.Format("心跳检查超时，断开主机[{0}]连接......", this.ServerUri));
							this.Close();

							// The fixed 5 s pause blocks the thread that raised the health-check
							// event.
							Thread.Sleep(5 * 1000);

							Logger.GetRoot().Info(string.Format("正在重新连接主机[{0}]......", this.ServerUri));
							// Passing true forces a new connect even if the connection still
							// reports Connected.
							this.Open(true);
						}
						break;
					// Fatal reconnects at once, with no try-count check.
					case HealthCheckStatus.Fatal:
						Logger.GetRoot().Info(string.Format("心跳检查失败，断开主机[{0}]连接......", this.ServerUri));
						this.Close();

						Thread.Sleep(5 * 1000);

						Logger.GetRoot().Info(string.Format("心跳检查失败，正在重新连接主机[{0}]......", this.ServerUri));
						this.Open(true);
						break;

				}
			}
			catch (Exception ex)
			{
				// Errors from Close or Open are logged and not passed back to the event raiser.
				Logger.GetRoot().Error(string.Format("心跳检查失败[{0}]。", this.ServerUri), ex);
			}
		}

		/// <summary>
		/// 处理应答超时事件。
		/// </summary>
		/// <param name="sender">挑动事件的对象。</param>
		/// <param name="e">连接应答超时事件参数对象。</param>
		private void ClientConnection_ResponseTimeouted(object sender, ConnectionResponseTimeoutedEventArgs e)
		{
			if (this.Status == CommunicatorStatus.Close)
				return;

			Logger.GetRoot().Error(string.Format("报文[{0}]应答超时。", e.Package.GetPackageName()));

			//发送已超时的报文。
			List<Package> packages = new List<Package>();
			// The timed-out package is wrapped in a one-item list with SendStatus.Timeout and a
			// retry count of 0.
			packages.Add(e.Package);
			if (this.Sended != null)
				this.Sended(sender, new PackageSendedEventArgs(packages, SendStatus.Timeout, 0));

			//如果报文是登录请求报文，则重新登录。
			Package loginReqPackage = this.CreateLoginReqPackage();
			if (loginReqPackage != null && e.Package.CommandID == loginReqPackage.CommandID)
			{
				// A timed-out login request is simply sent again.
				this.Login();
			}
		}

		/// <summary>
		/// 处理已发送事件。
		/// </summary>
		/// <param name="sender">挑动事件的对象。</param>
		/// <param name="e">连接已发送事件参数对象。</param>
		private void ClientConnection_Sended(object sender, ConnectionSendedEventArgs e)
		{
			// Send events are also dropped when the sender is missing or the connection is no
			// longer Connected.
			if (this.Status == CommunicatorStatus.Close
				|| sender == null || ((ClientConnectionWebSocket)sender).Status != ConnectionStatus.Connected)
				return;

			foreach (Package package in e.Packages)
			{
				switch (e.SendStatus)
				{
					case SendStatus.Success:
						Logger.GetRoot().Error(string.Format("报文[{0},{1}]发送成功。", package.PackageKeyValue, package.GetPackageName()));
						break;
					case SendStatus.Retry:
						Logger.GetRoot().Error(string.Format("报文[{0},{1}]重试发送[{2}]。", package.PackageKeyValue, package.GetPackageName(), e.RetryNumber));
						break;
					case SendStatus.Failed:
						Logger.GetRoot().Error(string.Format("报文[{0},{1}]发送失败。", package.PackageKeyValue, package.GetPackageName()));
						break;
					case SendStatus.Timeout:
						Logger.GetRoot().Error(string.Format("报文[{0},{1}]应答超时。", package.PackageKeyValue, package.GetPackageName()));
						break;
				}
			}

			// Subscribers are notified once per batch, after every package has been logged.
			if (this.Sended != null)
				this.Sended(sender, new PackageSendedEventArgs(e.Packages, e.SendStatus, e.RetryNumber));

			// Only Failed reaches DoSendFailure; Retry and Timeout are only logged and forwarded.
			if (e.SendStatus == SendStatus.Failed)
			{
				this.DoSendFailure(e.Packages);
			}
		}

		/// <summary>
		/// 发送报文失败后处理数据。
		/// </summary>
		/// <param name="packages">发送失败的报文包列表对象。</param>
		protected virtual void DoSendFailure(List<Package> packages)
		{}

		/// <summary>
		/// 处理已接收事件。
		/// </summary>
		/// <param name="sender">挑动事件的对象。</param>
		/// <param name="e">连接已接收事件参数对象。</param>
		protected void ClientConnection_Received(object sender, ConnectionReceivedEventArgs e)
		{
			if (this.Status == CommunicatorStatus.Close)
				return;

			try
			{
				// Received is raised for every status, including the connection-state ones handled
				// below.
				if (this.Received != null)
					this.Received(sender, new PackageReceivedEventArgs(e.Packages, e.RecievedStatus));

				switch (e.RecievedStatus)
				{
					case RecievedStatus.Success:
						// Packages are routed by IsRequest; a package that is not of the expected
						// concrete type throws on the cast and ends in the catch below.
						foreach (Package package in e.Packages)
						{
							if (package.IsRequest)
							{
								this.DoServerRequest((ServerReqPackageWebSocket)package);
							}
							else
							{
								this.DoServerResponse((ServerResPackage)package);
							}
						}
						break;
					case RecievedStatus.Failed:
						//发送错误包数据到服务器
						if (ServerConfig.ErrDataCallBack)
						{
							// When ErrDataCallBack is set, packages that failed to parse are sent
							// back to the server as they are.
							this.Send(e.Packages);
						}
						break;
					case RecievedStatus.ConnectClosed:
						if (this.Status != CommunicatorStatus.Close)
						{
							// Status is checked again after the wait because Close may have been
							// called during the sleep, and a closed communicator must not reopen.
							Thread.Sleep(this.ReconnectIntervalOnClosed * 1000);
							if (this.Status == CommunicatorStatus.Close)
							{
								return;
							}
							this.Open(true);
						}
						break;
					case RecievedStatus.ConnectFailed:
						if (this.Status != CommunicatorStatus.Close)
						{
							// A failed connect retries on the same interval and with the same
							// Close re-check as a closed connection.
							Thread.Sleep(this.ReconnectIntervalOnClosed * 1000);
							if (this.Status == CommunicatorStatus.Close)
							{
								return;
							}
							this.Open(true);
						}
						break;
					case RecievedStatus.ConnectSuccess:
						Logger.GetRoot().Info(string.Format("已经成功连接到主机[{0}]。", this.ServerUri));
						// Without login, the success path runs directly, so Status becomes Open
						// and StartProcess starts.
						if (this.NeedLogin)
						{
							this.Login();
						}
						else
						{
							this.DoServerResponseLogin(PackageStatus.Success);
						}
						break;

				}
			}
			catch (Exception ex)
			{
				Logger.GetRoot().Error(string.Format("接收到来自服务器的报文的处理事件失败[{0}]。", this.ServerUri), ex);
			}
		}

		/// <summary>
		/// 处理来自主机的请求。
		/// </summary>
		/// <param name="reqPackage">来自主机的请求报文包。</param>
		protected void DoServerRequest(ServerReqPackageWebSocket reqPackage)
		{
			try
			{
				Logger.GetRoot().Info(string.Format("正在对报文[{0},{1}]进行应答......", reqPackage.PackageKeyValue, reqPackage.GetPackageName()));
				if (this.Responsing != null)
					this.Responsing(this._clientConnection, new PackageResponsingEventArgs(reqPackage));

				// The request builds and sends its own reply through this communicator, and it
				// throws PackageException when its data is bad.
				reqPackage.Response(this);

				Logger.GetRoot().Info(string.Format("对报文[{0},{1}]进行应答完成。", reqPackage.PackageKeyValue, reqPackage.GetPackageName()));
				if (this.Responsed != null)
					this.Responsed(this._clientConnection, new PackageResponsedEventArgs(reqPackage, true));
			}
			catch (PackageException)
			{
				Logger.GetRoot().Error(string.Format("报文[{0},{1}]存在错误数据，无法应答。", reqPackage.PackageKeyValue, reqPackage.GetPackageName()));

				if (this.Responsed != null)
					this.Responsed(this._clientConnection, new PackageResponsedEventArgs(reqPackage, false));

				//把错误的报文再发回服务器。
				Logger.GetRoot().Info(string.Format("把收到的错误报文[{0},{1}]发回主机。", reqPackage.PackageKeyValue, reqPackage.GetPackageName()));
				// The bad request is echoed back to the host after subscribers have been told the
				// response failed.
				this.Send(reqPackage);
			}
			catch (Exception ex)
			{
				// Other errors are only logged and reported, and nothing is sent back.
				Logger.GetRoot().Error(string.Format("对报文[{0},{1}]进行应答时发生错误。", reqPackage.PackageKeyValue, reqPackage.GetPackageName()), ex);

				if (this.Responsed != null)
					this.Responsed(this._clientConnection, new PackageResponsedEventArgs(reqPackage, false));
			}
		}

		/// <summary>
		/// 处理来自主机的应答。
		/// </summary>
		/// <param name="resPackage">来自主机的应答报文包。</param>
		protected void DoServerResponse(ServerResPackage resPackage)
		{
			// This finds the pending request that this response answers; a response with no match
			// is logged and dropped.
			Package reqPackage = this._clientConnection.TakeRequest(resPackage);
			if (reqPackage == null)
			{
				Logger.GetRoot().Error(string.Format("未找到报文[{0},{1}]的请求报文。", resPackage.PackageKeyValue, resPackage.GetPackageName()));
				return;
			}

			//登录应答。
			if (resPackage.CommandID == this.GetLoginResPackageType())
			{
				// Any response whose CommandID matches the login type counts as a successful
				// login; its content is not inspected.
				DoServerResponseLogin(PackageStatus.Success);
				return;
			}

			//心跳检查应答。
			if (resPackage.CommandID == this.GetHealthCheckResPackageType())
			{
				// Heartbeat responses are consumed here and never reach the subclass handler.
				return;
			}
			
			//除登录包和心跳检查包外的其它应答报文的处理方法。
			this.DoServerResponse(reqPackage, resPackage);
		}

		/// <summary>
		/// 处理除登录包和心跳检查包外的其它应答报文的处理方法。
		/// </summary>
		/// <param name="reqPackage">服务器应答对应的请求包。</param>
		/// <param name="resPackage">来自主机的应答报文包。</param>
		protected virtual void DoServerResponse(Package reqPackage,ServerResPackage resPackage)
		{}

		/// <summary>
		/// Within this class it is only called with Success; any other status sets Close and raises
		/// LoginFailed.
		/// </summary>
		private void DoServerResponseLogin(PackageStatus status)
		{
			if (status == PackageStatus.Success)
			{
				// Status is set to Open before StartProcess so the handlers accept events that the
				// started work triggers.
				this.Status = CommunicatorStatus.Open;

				Logger.GetRoot().Info(string.Format("已经成功登录到主机[{0}]。", this.ServerUri));
				if (this.Connecting != null)
					this.Connecting(_clientConnection, new CommunicatorConnectingEventArgs(CommunicatorConnectingType.LoginSuccess));

				//启动处理程序。
				this.StartProcess();
			}
			else
			{
				this.Status = CommunicatorStatus.Close;

				// The exception is built for its message and for the event argument; it is not
				// thrown.
				tordenia.os.Communicator.Packages.PackageException pex = new tordenia.os.Communicator.Packages.PackageException(status);
				Logger.GetRoot().Error(string.Format("无法登录到主机[{0}]：{1}", this.ServerUri, pex.Message));

				if (this.Connecting != null)
					this.Connecting(_clientConnection, new CommunicatorConnectingEventArgs(CommunicatorConnectingType.LoginFailed, pex));
			}
		}
		#endregion

        /// <summary>
        /// 程序启动的进程
        /// </summary>
        protected abstract void StartProcess();

		#region 通讯方法。
		/// <summary>
		/// 打开通讯器。
		/// </summary>
		/// <param name="tryOpen">是否重新连接主机，当连接已关闭并且需要重新登录时此参数设置为true。</param>
		public virtual void Open(bool tryOpen = false)
		{
			//设置属性。
			this._clientConnection.NeedHealthCheck = this.NeedHealthCheck;
			// The config values are in seconds and are converted to milliseconds for the
			// connection.
			this._clientConnection.RetrySendInterval = ServerConfig.PackageConfig.PackageRetryInterval * 1000;
			this._clientConnection.ReconnectIntervalOnTimeout = ServerConfig.PackageConfig.ReconnectIntervalOnTimeout * 1000;

			///模拟模式不发送登录请求/给出指示
			if (this.HasPackage)
			{
				// This shortcut never touches the connection, and Status goes straight to Open.
				this.DoServerResponseLogin(PackageStatus.Success);
				return;
			}

			//请求重新连接时如果连接已经正常建立则直接返回。
			if (!tryOpen && this._clientConnection.Status == ConnectionStatus.Connected)
				return;

			// Status stays Connecting if the connect throws, because the catch below leaves it
			// unchanged.
			this.Status = CommunicatorStatus.Connecting;

			try
			{
				//连接到主机。
				if (this.Connecting != null)
					this.Connecting(this._clientConnection, new CommunicatorConnectingEventArgs(tryOpen ? CommunicatorConnectingType.ConnectRetry : CommunicatorConnectingType.Connecting));

				this._clientConnection.Open();

				//异步接收处理事件中调用登录方法。
			}
			catch(Exception ex)
			{
                Logger.GetRoot().Error(string.Format("无法连接到主机[{0}]。", this.ServerUri), ex);
				if (this.Connecting != null)
					this.Connecting(this._clientConnection, new CommunicatorConnectingEventArgs(CommunicatorConnectingType.ConnectFailed, ex));
			}
		}

        /// <summary>
        /// 关闭通讯器。
        /// </summary>
        public virtual void Close()
		{
			// Status is set before the connection closes, so any event that arrives afterwards is
			// ignored by the handlers.
			this.Status = CommunicatorStatus.Close;

            if (this._clientConnection != null) this._clientConnection.Close();

            // Each Close starts a new background thread that waits for the shutdown to finish.
            Thread theThread = new Thread(CheckCloseStatus);
            theThread.Start();
		}

		/// <summary>
		/// 通过通讯器发放一个报文到主机。
		/// </summary>
		/// <param name="package">报文对象。</param>
		public void Send(Package package)
		{
			List<Package> packageList = new List<Package>();
			packageList.Add(package);
			this.Send(packageList);
		}

		/// <summary>
		/// 通过通讯器发送一个报文包列表到主机。
		/// 发送数据的最大包数由配置文件确定。
		/// </summary>
		/// <param name="packageList">报文包列表对象。</param>
		public void Send(List<Package> packageList)
		{
            // The batch limit comes from MaxUpload.
            Send(packageList, this.MaxUpload);
		}

		/// <summary>
		/// 通过通讯器发送一个报文包列表到主机。
		/// 发送数据的最大包数由用户自己控制
		/// </summary>
		/// <param name="packageList">报文包列表对象。</param>
		public void Send(List<Package> packageList, int maxCountOnEverySend)
		{
            this._clientConnection.Send(packageList, maxCountOnEverySend);
		}

		/// <summary>
		/// 通过通讯器发送一个报文到主机并同步等待应答。
		/// </summary>
		/// <param name="package">报文对象。</param>
		/// <param name="timeout">超时时间（毫秒）。</param>
		/// <returns>主机应答的报文对象，应答超时时返回null。</returns>
		public virtual Package SendSync(Package package, int timeout = 5000)
		{
            return this._clientConnection.SendSync(package, timeout);
		}
		#endregion

		#region 报文处理程序相关方法。
		/// <summary>
		/// 获取报文解析器。
		/// </summary>
		/// <returns></returns>
		public virtual PackageParser GetPackageParser()
		{
			// This base returns null; subclasses override it to supply a parser.
			return null;
		}

		/// <summary>
		/// 创建心跳检查请求报文。
		/// </summary>
		/// <returns>心跳检查报文对象。</returns>
		public virtual Package CreateHealthCheckReqPackage()
		{
			return HealthCheckReqPackage.Create();
		}

		/// <summary>
		/// 获取登录应答报文的类型。登录的应答报文通常与具体应用相关，
		/// 客户端在接收到此类型的报文时进入登录处理方式。
		/// </summary>
		/// <returns>登录的应答报文类型的整数值。</returns>
		protected virtual Int32 GetLoginResPackageType()
		{
			// DoServerResponse compares incoming CommandIDs with this value; override it for
			// another protocol.
			return 0x8001;
		}

		/// <summary>
		/// 获取心跳检查的应答报文的类型。心跳检查的应答报文
		/// 客户端在接收到此类型的报文时进入心跳检查处理方式。
		/// </summary>
		/// <returns>心跳检查的应答报文类型的整数值。</returns>
		protected virtual Int32 GetHealthCheckResPackageType()
		{
			return 0xF500F2;
		}

		/// <summary>
		/// 登录到连接的主机。
		/// </summary>
		protected void Login()
		{
			//登录到主机。
			Logger.GetRoot().Info(string.Format("正在登录主机[{0}]......", this.ServerUri));
			// Status becomes Login before the package is built; if building fails, Close resets it
			// to Close.
			this.Status = CommunicatorStatus.Login;

            Package package = this.CreateLoginReqPackage();
			// With no login package the method returns quietly, and Close has already been called
			// in that case.
			if (package == null)
				return;
			this.Send(package);
            
		}

		/// <summary>
		/// 创建登录请求报文。
		/// </summary>
		/// <returns>登录请求报文对象。</returns>
		protected virtual Package CreateLoginReqPackage()
		{
			tordenia.os.Communicator.Packages.Package package = null;
			try
			{
				package = LoginReqPackage.Create();
			}
			catch (Exception ex)
			{
				// The connection is closed before logging, and LoginFailed is raised with the
				// caught exception.
				this.Close();
				Logger.GetRoot().Error(string.Format("无法获取登录信息，断开与主机[{0}]的连接。", this.ServerUri), ex);

				if (this.Connecting != null)
				{
					this.Connecting(this._clientConnection, new CommunicatorConnectingEventArgs(CommunicatorConnectingType.LoginFailed, ex));
				}
			}

			return package;
		}

        private void CheckCloseStatus()
        {
            // The wait is at most 30 s, in 100 ms steps, which gives up to 300 checks before
            // giving up silently.
            int remainingMs = 30 * 1000;
            while (remainingMs > 0) 
            {
                Thread.Sleep(100);
                remainingMs = remainingMs - 100;
                // Closed is raised only when the connection is closed and no named process is
                // still running.
                if ((this._clientConnection.Status == ConnectionStatus.Close) && (RunningProcesses.Count == 0))
                {
                    if (this.Connecting != null) this.Connecting(this, new CommunicatorConnectingEventArgs(CommunicatorConnectingType.Closed));
                    break;
                }
                else if (RunningProcesses.Count > 0)
                {
                    /// 清除 RunningProcesses 中的垃圾
                    try
                    {
                        // The loop runs over a copy so that Remove does not break the enumeration.
                        foreach (String str in new List<String>(RunningProcesses))
                        {
                            if (String.IsNullOrEmpty(str))
                            {
                                RunningProcesses.Remove(str);
                            }
                        }
                    }
                    catch (Exception)
                    {
                        // Any error while pruning empties the whole set.
                        RunningProcesses.Clear();
                    }
                }
            }
        }
		#endregion
        /// <summary>
        /// Derived classes can fill this set; CheckCloseStatus waits for it to drain and discards
        /// null or empty entries.
        /// </summary>
        protected HashSet<String> RunningProcesses = new HashSet<String>();
    }
}
