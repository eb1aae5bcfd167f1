/*
 * Client connection over WebSocket: it opens a socket to the server URI, turns each received text
 * message into bytes, parses them into packages and raises Received. Responses are stored in the
 * PackageManager, where SendSync polls for them and where sent requests are timed out. Sending
 * goes through PackageStreamWriter in batches, with retries while Status stays Connected. The
 * IHealthChecker is started when the socket opens, reset on every message and closed by Close.
 * Open or OpenSync must run before Send, because Send returns at once unless Status is Connected.
 */
using System;
using System.Collections.Generic;
using System.Net.Sockets;
using System.Threading;
using log4net;
using tordenia.os.Communicator.Communicate;
using WebSocket4Net;
using SuperSocket.SocketBase;
using SuperWebSocket;
using tordenia.os.Communicator.HealthCheck;
using System.Text;
using tordenia.os.Communicator.Packages;
using tordenia.os.Util;
namespace tordenia.os.Communicator.Communicate
{
	/// <summary>
	/// 基于WebSocket通信方式的客户端连接类
	/// </summary>
	public class ClientConnectionWebSocket : IDisposable, IConnection
	{

        #region 属性

        private PackageStreamReader _reader = null;

        private PackageManager _packageManager = null;

        private IHealthChecker _healthChecker = null;

        private ClientCommunicatorWebSocket _clientCommunicator = null;
        /// <summary>
        /// 当收到消息时发生
        /// </summary>
        public event System.EventHandler<ConnectionReceivedEventArgs> Received;

		/// <summary>
		/// 当发送消息发生
		/// </summary>
		public event System.EventHandler<ConnectionSendedEventArgs> Sended;

		/// <summary>
		/// 当请求响应超时时发生
		/// </summary>
		public event System.EventHandler<ConnectionResponseTimeoutedEventArgs> ResponseTimeouted;

		/// <summary>
		/// 当健康检查时发生
		/// </summary>
		public event System.EventHandler<HealthCheckEventArgs> HealthCheck;

		/// <summary>
		/// 服务端的URI
		/// </summary>
		private string _serverUri;

		/// <summary>
		/// 当前的WebSocket连接
		/// </summary>
		private WebSocket _socket;

		/// <summary>
		/// 接收缓冲区，保证能接收最大包长度的数据
		/// </summary>
		private byte[] _msgBuffer;

		/// <summary>
		/// 连接标识
		/// </summary>
		private string _id;

		/// <summary>
		/// 连接ID
		/// </summary>
		public string ID
		{
			get
			{
				return _id;
			}
			set
			{
				_id = value;
			}
		}

		/// <summary>
		/// 连接的状态
		/// </summary>
		private ConnectionStatus _status;

		/// <summary>
		/// 连接的状态
		/// </summary>
		public ConnectionStatus Status
		{
			get
			{
				return _status;
			}
			set
			{
				_status = value;
			}
		}

		/// <summary>
		/// 消息重新发送时的间隔时间
		/// </summary>
		private int _retrySendInterval;

		/// <summary>
		/// 消息重新发送时的间隔时间
		/// </summary>
		public int RetrySendInterval
		{
			get
			{
				return _retrySendInterval;
			}
			set
			{
				_retrySendInterval = value;
			}
		}

		/// <summary>
		/// 报文应答超时
		/// </summary>
		public int PackageTimeout
		{
			get
			{
				// Reads and writes the PackageManager's timeout directly; Send only queues
				// requests for timeout tracking when this value is above 0.
				return _packageManager.Timeout;
			}
			set
			{
				_packageManager.Timeout = value;
			}
		}

		/// <summary>
		/// 当超时后重新连接的时间(毫秒)
		/// </summary>
		private int _reconnectIntervalOnTimeout;

		/// <summary>
		/// 当超时后重新连接的时间(毫秒)
		/// </summary>
		public int ReconnectIntervalOnTimeout
		{
			get
			{
				return _reconnectIntervalOnTimeout;
			}
			set
			{
				_reconnectIntervalOnTimeout = value;
			}
		}

		/// <summary>
		/// 远程服务端的URI
		/// </summary>
		public string RemoteAddress
		{
			get
			{
				return _serverUri;
			}
		}

		/// <summary>
		/// 是否检查健康状态
		/// </summary>
		private bool _needHealthCheck;

		/// <summary>
		/// 是否检查健康状态
		/// </summary>
		public bool NeedHealthCheck
		{
			get
			{
				return _needHealthCheck;
			}
			set
			{
				_needHealthCheck = value;
			}
		}

		/// <summary>
		/// 是否已登录
		/// </summary>
		private bool _hasLogin;

		/// <summary>
		/// 登录尝试失败的次数
		/// </summary>
		private int _retriedLoginNum;

		/// <summary>
		/// 登录尝试失败的次数
		/// </summary>
		public int RetriedLoginNum
		{
			get
			{
				return _retriedLoginNum;
			}
			set
			{
				_retriedLoginNum = value;
			}
		}

		/// <summary>
		/// 是否已登录
		/// </summary>
		public bool HasLogin
		{
			get
			{
				return _hasLogin;
			}
			set
			{
				_hasLogin = value;
			}
		}

		/// <summary>
		/// 服务器是否有登录应答
		/// </summary>
		private bool HasLoginResponse
		{
			get
			{
				// Any failure, such as a missing key or a value that is not "true"/"false", makes
				// the property return true.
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



		#region 构造方法


		/// <summary>
		/// 构造方法
		/// <para>服务器的会话连接，自动创建的连接</para>
		/// </summary>
		/// <param name="serverCommunicator">服务端通信类</param>
		/// <param name="socket">连接</param>
		public ClientConnectionWebSocket(IServerCommunicator serverCommunicator, WebSocket socket, string serverUri)
		{
			// The socket is given by the caller and no handlers are attached here. If it is still
			// Connecting or Open, Open only marks this connection Connected.
			_socket = socket;
			_serverUri = serverUri;
			// This buffer is replaced with the encoded text of each message in
			// Websocket_MessageReceived, so its size matters only until the first message arrives.
			_msgBuffer = new byte[CommunicatorUtil.GetMaxReceivedBufferSize()];

			_reader = new PackageStreamReader(serverCommunicator.GetPackageParser());

			_packageManager = new PackageManager();
			_packageManager.Timeouted += new System.EventHandler<PackageTimeoutedEventArgs>(PackageManager_Timeouted);

			// HealthCheckInterval is multiplied by 1000, so it is read as seconds here, while the
			// client constructor passes it to HealthChecker unchanged.
			_healthChecker = new HealthTimer(ServerConfig.HealthCheckInterval * 1000);
			_healthChecker.Checked += new System.EventHandler<HealthCheckEventArgs>(HealthChecker_Checked);
		}


		/// <summary>
		/// 构造方法
		/// <para>由客户端手动创建的连接</para>
		/// </summary>
		/// <param name="clientCommunicator">客户端通信类</param>
		public ClientConnectionWebSocket(ClientCommunicatorWebSocket clientCommunicator)
		{
			// _socket stays null until Open or OpenSync creates it from the communicator's
			// ServerUri.
			_clientCommunicator = clientCommunicator;

			_msgBuffer = new byte[CommunicatorUtil.GetMaxReceivedBufferSize()];

			_serverUri = clientCommunicator.ServerUri;

			_reader = new PackageStreamReader(_clientCommunicator.GetPackageParser());

			_packageManager = new PackageManager();
			_packageManager.Timeouted += new System.EventHandler<PackageTimeoutedEventArgs>(PackageManager_Timeouted);

			_healthChecker = new HealthChecker(_clientCommunicator, ServerConfig.HealthCheckInterval, ServerConfig.HealthCheckTimeout, ServerConfig.HealthCheckTryNumber);
			_healthChecker.Checked += new System.EventHandler<HealthCheckEventArgs>(HealthChecker_Checked);
		}

		#endregion



		#region 连接打开、关闭方法


		/// <summary>
		/// 开始连接引擎
		/// </summary>
		/// <exception cref="System.Exception">连接时发生异常。</exception>
		public void Open()
		{
			try
			{
				// An existing socket that is connecting or open is reused. In that case the
				// package manager is not started again and no new handlers are attached.
				if (_socket != null && _socket.State.Equals(WebSocketState.Connecting) || _socket != null && _socket.State.Equals(WebSocketState.Open))
				{
					Status = ConnectionStatus.Connected;
					return;
				}
				_socket = new WebSocket(_serverUri);
				_socket.Opened += WebSocket_Opened;
				_socket.Closed += WebSocket_Closed;
				_socket.MessageReceived += Websocket_MessageReceived;
				_socket.Open();
				// Open returns without waiting for the handshake. Status becomes Connected only
				// when WebSocket_Opened runs.
				_packageManager.Start();
			}
			catch (Exception e)
			{
				// Subscribers get ConnectFailed before the exception is rethrown to the caller.
				if (Received != null) Received(this, new ConnectionReceivedEventArgs(RecievedStatus.ConnectFailed));
				throw e;
			}


		}


		/// <summary>
		/// 开始连接（同步方式）
		/// </summary>
		/// <exception cref="System.Exception">连接时发生异常。</exception>
		public void OpenSync()
		{
			if (_socket != null && _socket.State.Equals(WebSocketState.Connecting))
			{
				Status = ConnectionStatus.Connecting;
			}
			else
			{
				Status = ConnectionStatus.Connecting;
				_socket = new WebSocket(_serverUri);
				_socket.Opened += WebSocket_Opened;
				_socket.Closed += WebSocket_Closed;
				_socket.MessageReceived += Websocket_MessageReceived;
				_socket.Open();
			}

			// Waits until the handshake has finished or failed. WebSocket_Opened sets the status
			// to Connected, reports success and starts the health check.
			while (_socket.State.Equals(WebSocketState.Connecting) || (_socket.State.Equals(WebSocketState.Open) && Status != ConnectionStatus.Connected))
			{
				Thread.Sleep(10);
			}
			// The package manager starts after the wait whether the handshake succeeded or the
			// socket closed.
			_packageManager.Start();
		}


		/// <summary>
		/// 关闭连接
		/// </summary>
		public void Close()
		{
			// Status is set first so that a running Send loop stops at its next batch and
			// PackageManager_Timeouted ignores later timeouts.
			Status = ConnectionStatus.Close;

			if (_socket != null && !_socket.State.Equals(WebSocketState.Closed))
			{
				try
				{
					// Errors from closing the socket are swallowed so that the package manager and
					// health checker are still closed.
					Dispose();
				}
				catch
				{
                }
			}

			if (_packageManager != null)
			{
				_packageManager.Close();
			}

			// The health checker is closed only when NeedHealthCheck is set, the same condition
			// that starts it in WebSocket_Opened.
			if (NeedHealthCheck && _healthChecker != null)
			{
				_healthChecker.Close();
			}
		}

		/// <summary>
		/// 释放连接
		/// </summary>
		public void Dispose()
		{
			if (_socket == null) return;
			lock (_socket)
			{
				// The socket is closed and released. Its handlers are detached first, so a Closed
				// event it raises later cannot mark a newer connection closed.
				if (_socket != null)
				{
					_socket.Opened -= WebSocket_Opened;
					_socket.Closed -= WebSocket_Closed;
					_socket.MessageReceived -= Websocket_MessageReceived;
					_socket.Close();
					_socket.Dispose();
				}
			}
		}


		#endregion



		#region 连接打开、关闭事件

		/// <summary>
		/// 当连接打开时执行
		/// </summary>
		private void WebSocket_Opened(object sender, System.EventArgs e)
		{
			Status = ConnectionStatus.Connected;
			if (Received != null) Received(this, new ConnectionReceivedEventArgs(RecievedStatus.ConnectSuccess));
			// 心跳检测
			if (NeedHealthCheck && _healthChecker != null)
			{
				_healthChecker.Start();
			}
		}

		/// <summary>
		/// 当连接关闭时执行
		/// </summary>
		private void WebSocket_Closed(object sender, System.EventArgs e)
		{
			Status = ConnectionStatus.Close;

			// Closing by the remote side and failing to connect are both reported to subscribers
			// as ConnectFailed.
			if (Received != null) Received(this, new ConnectionReceivedEventArgs(RecievedStatus.ConnectFailed));
			// Close is only called while the socket is not yet Closed. This stops the handler from
			// repeating shutdown work on a socket that has already finished closing.
			if (_socket != null && !_socket.State.Equals(WebSocketState.Closed))
			{
				Close();
			}
		}

		#endregion



		#region 接收数据方法


		/// <summary>
		/// 连接接收到数据后执行的方法
		/// </summary>
		/// <param name="sender">事件发生者</param>
		/// <param name="e">事件参数</param>
		private void Websocket_MessageReceived(object sender, MessageReceivedEventArgs e)
		{
			byte[] msgBuffer1 = null;
			try
			{
                // The text message is encoded with the encoding named by config.server.Encoding,
                // so packages are parsed from bytes in that encoding.
                _msgBuffer = Encoding.GetEncoding(Config.Get("config.server.Encoding")).GetBytes(e.Message);
                // Any incoming message marks the connection Connected and (re)starts the package
                // manager.
                Status = ConnectionStatus.Connected;
                _packageManager.Start();
                if (_socket.State.Equals(WebSocketState.Closed))
                {
                    Logger.GetRoot().Error("由于监测到远程主机已经关闭，所以关闭当前连接。");
                    Close();
                    return;
                }
                // 获取消息流
                msgBuffer1 = new byte[_msgBuffer.Length];
                Array.Copy(_msgBuffer, 0, msgBuffer1, 0, msgBuffer1.Length);
                if (!ServerConfig.PackFlag)
                {
                    Logger.GetRoot().Debug($"接收到报文【字节】：\r\n{BitConverter.ToString(msgBuffer1).Replace("-", " ")}");
                    Logger.GetRoot().Debug($"接收到报文【文本】：\r\n{Encoding.UTF8.GetString(msgBuffer1)}");
                }
                else
                {
                    Logger.GetRoot().Debug($"接收到报文【文本】：\r\n{Encoding.GetEncoding(ServerConfig.EncodingFlag).GetString(msgBuffer1)}");
                }
            }
			catch (Exception e1)
			{
				Logger.GetRoot().Error("接收报文时发生错误：", e1);
				if (Status == ConnectionStatus.Connected)
				{
					// Failed is raised only when the connection counts as Connected. An error
					// before Status is set, such as an unknown encoding name, keeps the earlier
					// status.
					if (Received != null) Received(this, new ConnectionReceivedEventArgs(RecievedStatus.Failed));
				}
				return;
			}

			List<Package> obtainedPackages = null;
			RecievedStatus receivedStatus = RecievedStatus.Success;
			if (NeedHealthCheck && _healthChecker != null)
			{
				// Each received message counts as proof that the link is alive, so the health
				// check timer starts over.
				_healthChecker.Reset();
			}
			try
			{
				obtainedPackages = _reader.ReadPackage(msgBuffer1, msgBuffer1.Length);

				if (obtainedPackages != null)
				{
					foreach (Package package in obtainedPackages)
					{
						// Only responses are saved. This lets SendSync and the timeout handling
						// match them to the requests queued by Send. Incoming requests are only
						// passed on through Received.
						if (!package.IsRequest)
						{
							_packageManager.Save(package);
						}
					}
				}
			}
			catch (PackageException ex)
			{
                if (ServerConfig.PackFlag)
                    Logger.GetRoot().Error($"接收到异常报文：\r\n{Encoding.GetEncoding(Config.Get("config.server.Encoding") ).GetString(msgBuffer1)}");
                else
                Logger.GetRoot().Error($"接收到异常报文：\r\n{BitConverter.ToString(msgBuffer1).Replace("-", " ")}");
                // The reader's _msgBuffer is cleared on both failure paths, so bytes kept from a
                // failed parse are not passed into the next ReadPackage call.
                _reader._msgBuffer = null;
				// Subscribers get the raw bytes wrapped in an ExceptionPackage with status Failed
				// instead of nothing. With PackFlag set, the error code is left out.
				obtainedPackages = new List<Package>();
                // 生成异常报文
                if (ServerConfig.PackFlag)
                    obtainedPackages.Add(new ExceptionPackage(msgBuffer1));
                else
				obtainedPackages.Add(new ExceptionPackage(ex.ErrorCode, msgBuffer1, 0));
				// 接收异常，设置接收结果为失败
				receivedStatus = RecievedStatus.Failed;
				Logger.GetRoot().Error(ex);
			}
			catch (Exception ex)
			{
				_reader._msgBuffer = null;
				Logger.GetRoot().Error("解析接收到的报文时发生错误。", ex);
			}

			// After a non-package exception, obtainedPackages is usually still null and no
			// Received event is raised. If Save threw after parsing succeeded, the parsed packages
			// are still delivered with status Success.
			if (obtainedPackages != null && Received != null)
			{
				Received(this, new ConnectionReceivedEventArgs(obtainedPackages, receivedStatus));
			}
		}


		#endregion



		#region 发送数据

		/// <summary>
		/// 发送一个报文
		/// </summary>
		/// <param name="package">报文</param>
		public void Send(Package package)
		{
			List<Package> packages = new List<Package>();
			packages.Add(package);
			// A count of 0 is passed for the batch limit, the same as the default of the list
			// overload.
			this.Send(packages, 0);
		}

		/// <summary>
		/// 发送报文列表
		/// </summary>
		/// <param name="packages">报文列表</param>
		/// <param name="maxCountOnEverySend">每次发送的最大报文个数</param>
		public void Send(List<Package> packages, int maxCountOnEverySend = 0)
		{
			PackageStreamWriter streamWriter = new PackageStreamWriter(packages, maxCountOnEverySend);
			int retriedNumber = 0;
			while (streamWriter.Next())
			{
				// Losing the connection ends the send silently. Batches that have not been written
				// get neither a Sended event nor a failure.
				if (Status != ConnectionStatus.Connected)
				{
					return;
				}

				try
				{
					streamWriter.WritePackage(_socket);
					// 会话模式中的回复消息不需要在超时队列中等待
					if (PackageTimeout > 0 && streamWriter.SendedPackages[0].IsRequest)
					{
						// Only batches whose first package is a request are queued, and only when
						// PackageTimeout is above 0, so responses sent back in session mode never
						// time out.
						_packageManager.Add(streamWriter.SendedPackages);
					}
					if (Sended != null) Sended(this, new ConnectionSendedEventArgs(streamWriter.SendedPackages, SendStatus.Success));
				}
				catch (Exception e)
				{
					// retriedNumber counts failures across the whole list and is never reset per
					// batch. With PackageRetryNumber 3, the first three failures are retried and
					// the fourth raises Failed.
					retriedNumber++;
					Logger.GetRoot().Error("发送报文时发生错误：", e);

					if (ServerConfig.PackageConfig.PackageRetryNumber <= 0
						|| retriedNumber > ServerConfig.PackageConfig.PackageRetryNumber)
					{
						if (Sended != null) Sended(this, new ConnectionSendedEventArgs(streamWriter.SendedPackages, SendStatus.Failed));
					}
					else
					{
						// 每500毫秒检查一次断开命令
						int timer = 0;
						// The wait rounds up to whole 500 ms steps. A RetrySendInterval of 1200
						// sleeps at timer 0, 500 and 1000, which is 1500 ms in total. The wait
						// ends early if Status leaves Connected.
						while (RetrySendInterval > 0 && RetrySendInterval > timer && Status == ConnectionStatus.Connected)
						{
							System.Threading.Thread.Sleep(500);
							timer += 500;
						}
						if (Sended != null) Sended(this, new ConnectionSendedEventArgs(streamWriter.SendedPackages, SendStatus.Retry, retriedNumber));
						streamWriter.NeedRetry = true;
					}
				}
			}
        }

        /// <summary>
        /// 以同步方式发送
        /// </summary>
        /// <param name="reqPackage">请求报文</param>
        /// <param name="timeout">超时</param>
        /// <returns>接收到的响应报文</returns>
        public Package SendSync(Package reqPackage, int timeout = 5000)
		{
			List<Package> packages = new List<Package>
				{
					reqPackage
				};
			Package responsePackage = null;
			try
			{
				int timer = 0;
				// If the connection is not Connected, Send returns without writing and the loop
				// below never runs, so null is returned.
				this.Send(packages, 0);
				// Polls every 10 ms. The default timeout of 5000 allows at most 500 checks. Null
				// is returned on timeout, on disconnect or after an exception.
				while (Status == ConnectionStatus.Connected && timer < timeout)
				{
					Thread.Sleep(10);
					timer += 10;
					responsePackage = _packageManager.TakeResponse(reqPackage);
					if (responsePackage != null)
					{
						break;
					}
				}
			}
			catch (Exception e)
			{
				Logger.GetRoot().Error("发送报文时发生错误：" + e.Message);
			}
			return responsePackage;
		}

		#endregion

		#region 接收数据

		/// <summary>
		/// 获取接收到的请求报文
		/// <para>由服务端使用,由特定的客户端连接对象来处理。例如：当需要同步返回查询数据库的结果时</para>
		/// </summary>
		/// <param name="resPackage">响应报文</param>
		/// <returns></returns>
		public Package TakeRequest(Package resPackage)
		{
			return _packageManager.TakeRequest(resPackage);
		}

		#endregion



		#region 报文超时事件

		/// <summary>
		/// 当发送的报文超时后执行
		/// </summary>
		private void PackageManager_Timeouted(object sender, PackageTimeoutedEventArgs e)
		{
			// Timeouts that arrive after Close are dropped without logging or events.
			if (Status == ConnectionStatus.Close) return;
			Logger.GetRoot().Error($"报文[{e.Package.GetPackageName()}]应答超时。");
			// The timed-out package is removed by its key before ResponseTimeouted is raised.
			_packageManager.Remove(e.Package.PackageKeyValue);
			if (ResponseTimeouted != null) ResponseTimeouted(this, new ConnectionResponseTimeoutedEventArgs(e.Package));
		}
		#endregion


		#region 健康检查事件

		/// <summary>
		/// 执行健康检查时发生
		/// </summary>
		private void HealthChecker_Checked(object sender, HealthCheckEventArgs e)
		{
			// The health check event is forwarded with this connection as the sender instead of
			// the checker.
			if (HealthCheck != null) HealthCheck(this, e);
		}
		#endregion
	}
}
