/*
 * Relays packages between local TCP clients and an upstream communicator. Open binds a listener on
 * all IPv4 addresses, runs an accept loop on its own thread, and then opens the upstream and MQTT
 * communicators. Each accepted ClientConnection is registered in ServerManager and wired to the
 * handlers here. A request that a client sends is queued in ServerManager, converted by the
 * subclass and sent to the host in its DestAddr2. Packages coming back from upstream either answer
 * queued requests for their senders or are broadcast to every client as new requests. Upstream
 * connect changes are broadcast as device-status packages, and most events from all three sides
 * are re-raised through this class's own events.
 */
using TordeNia.CardSystem.Server.Communicate.Mqtt;
using TordeNia.CardSystem.Server.HealthCheck;
using TordeNia.CardSystem.Server.Packages;
using TordeNia.Common.Log;
using System;
using System.Collections.Generic;
using System.Net;
using System.Net.Sockets;
using System.Threading;

namespace TordeNia.CardSystem.Server.Communicate
{
  /// <summary>
  /// Subclasses define the package format and every conversion between local and upstream packages;
  /// StartProcess runs on its own thread once the listener is up.
  /// </summary>
  public abstract class ServerCommunicate : IDisposable, IServerCommunicate
  {
    /// <summary>
    /// Listener endpoint, socket and accept thread are created by Open and released by Close; Close
    /// checks each for null, so calling it before Open is harmless.
    /// </summary>
    private IPEndPoint _serverInfo;
    private Socket _serverSocket;
    private Thread _serverThread;
    public static ServerCommunicate Instance;

    /// <summary>
    /// Defaults to true in the constructor, but RecieveAccept sets each accepted client's own
    /// NeedHealthCheck to false whatever this holds.
    /// </summary>
    public bool NeedHealthCheck { get; set; }

    /// <summary>
    /// Becomes Open only after Open succeeds and Close as the first step of Close; every client
    /// handler checks it so that events arriving during shutdown are ignored.
    /// </summary>
    public CommunicatorStatus Status { get; private set; }

    public int ServerPort { get; set; }

    public int HealthCheckTimeout { get; set; }

    /// <summary>
    /// Stored in ServerManager rather than here; RecieveAccept copies it into each new client's
    /// PackageTimeout, so a change only affects connections accepted afterwards.
    /// </summary>
    public int Timeout
    {
      get
      {
        return this.ServerManager.Timeout;
      }
      set
      {
        this.ServerManager.Timeout = value;
      }
    }

    /// <summary>
    /// Batch size used by the list overload of SendToClient; it stays 0 unless set.
    /// </summary>
    public int MaxUpload { get; set; }

    public ServerManager ServerManager { get; private set; }

    public ICommunicate TopServerComm { get; private set; }

    public IMqttServerCommunicate MqttServerComm { get; private set; }

    public event EventHandler<CommunicatorConnectingEventArgs> Connecting;

    public event EventHandler<HealthCheckEventArgs> HealthCheck;

    public event EventHandler<PackageSendedEventArgs> Sended;

    public event EventHandler<PackageReceivedEventArgs> Received;

    public event EventHandler<PackageResponsingEventArgs> Responsing;

    public event EventHandler<PackageResponsedEventArgs> Responsed;

    public event EventHandler<ConnectionResponseTimeoutedEventArgs> ResponseTimeouted;

    public abstract IPack CreatePackageParser();

    protected abstract void StartProcess();

    /// <summary>
    /// Turns a request received from a local client into the package sent upstream.
    /// </summary>
    protected abstract Package ConvertToTopPackage(Package package);

    /// <summary>
    /// Builds the reply for a local client from its queued request and the upstream response that
    /// matched it.
    /// </summary>
    protected abstract Package ConvertToLocalResPackage(Package localReqPackage, Package topResPackage);

    /// <summary>
    /// Turns an upstream package that answers no queued request into a request broadcast to local
    /// clients.
    /// </summary>
    protected abstract Package ConvertToLocalReqPackage(Package topResPackage);

    /// <summary>
    /// Builds the status packet broadcast to local clients when an upstream connection comes up
    /// (true) or goes down (false).
    /// </summary>
    protected abstract Package CreateLocalDeviceStatusPackage(IConnection deviceConn, bool connectStatus);

    /// <summary>
    /// Upstream handlers are attached here, before any Open, so no upstream event is missed;
    /// ServerManager is created here as well, so Timeout can be read or set at once.
    /// </summary>
    public ServerCommunicate(int port, ICommunicate topServerComm)
    {
      this.TopServerComm = topServerComm;
      this.NeedHealthCheck = true;
      this.Status = CommunicatorStatus.Close;
      this.ServerPort = port;
      this.ServerManager = new ServerManager();
      this.InitTopCommunite();
    }

    public ServerCommunicate(
      int port,
      ICommunicate topServerComm,
      IMqttServerCommunicate mqttServerComm)
      : this(port, topServerComm)
    {
      this.MqttServerComm = mqttServerComm;
      // MQTT handlers are attached only after the base constructor has finished its own setup.
      this.InitMqttCommunite();
    }

    /// <summary>
    /// Returns false only when the listener cannot be set up, and in that case neither the upstream
    /// nor the MQTT side is opened. With no upstream communicator no socket is bound at all; Status
    /// is simply marked Open.
    /// </summary>
    public virtual bool Open()
    {
      if (this.TopServerComm != null)
      {
        try
        {
          this._serverSocket = new Socket(AddressFamily.InterNetwork, SocketType.Stream, System.Net.Sockets.ProtocolType.Tcp);
          this._serverInfo = new IPEndPoint(IPAddress.Any, this.ServerPort);
          this._serverSocket.Bind((EndPoint) this._serverInfo);
          this._serverSocket.Listen(10);
          // Status must be Open before the accept thread starts, because RecieveAccept loops only
          // while Status is Open.
          this.Status = CommunicatorStatus.Open;
          Logger.Info(string.Format("服务[端口＝{0}]开始运行。", (object) this.ServerPort));
          this._serverThread = new Thread(new ThreadStart(this.RecieveAccept));
          this._serverThread.Start();
          this.ServerManager.Start();
          new Thread(new ThreadStart(this.StartProcess)).Start();
          EventHandler<CommunicatorConnectingEventArgs> connecting = this.Connecting;
          if (connecting != null)
            connecting((object) this, new CommunicatorConnectingEventArgs(CommunicatorConnectingType.ConnectSuccess));
        }
        catch (Exception ex)
        {
          Logger.Error("打开服务时出现错误。", ex);
          EventHandler<CommunicatorConnectingEventArgs> connecting = this.Connecting;
          if (connecting != null)
            connecting((object) this, new CommunicatorConnectingEventArgs(CommunicatorConnectingType.ConnectFailed, ex));
          return false;
        }
        // The upstream side is opened only after the local listener and workers are running.
        this.TopServerComm.Open();
      }
      else
        this.Status = CommunicatorStatus.Open;
      if (this.MqttServerComm != null)
        this.MqttServerComm.Open();
      return true;
    }

    /// <summary>
    /// Status is cleared first so that the accept loop and the event handlers stop reacting. Each
    /// later step swallows its own errors, so a failure in one step does not prevent the remaining
    /// resources from being released.
    /// </summary>
    public virtual void Close()
    {
      this.Status = CommunicatorStatus.Close;
      if (this._serverSocket != null)
      {
        try
        {
          // Closing the socket makes a blocked Accept throw; RecieveAccept sees Status Close and
          // exits without logging an error.
          this._serverSocket.Close();
          this._serverSocket.Dispose();
          this._serverSocket = (Socket) null;
        }
        catch
        {
        }
      }
      if (this._serverThread != null)
      {
        try
        {
          this._serverThread.Abort();
          this._serverThread = (Thread) null;
        }
        catch
        {
        }
      }
      // ServerManager.Stop closes and forgets every registered client connection.
      if (this.ServerManager != null)
        this.ServerManager.Stop();
      if (this.TopServerComm != null)
        this.TopServerComm.Close();
      if (this.MqttServerComm == null)
        return;
      this.MqttServerComm.Close();
    }

    /// <summary>
    /// Does nothing when already closed, so calling Dispose more than once is harmless.
    /// </summary>
    public void Dispose()
    {
      if (this.Status == CommunicatorStatus.Close)
        return;
      try
      {
        this.Close();
      }
      catch
      {
      }
    }

    /// <summary>
    /// ServerManager throws ClientOfflineException when no client is registered under clientId.
    /// </summary>
    public virtual void SendToClient(string clientId, Package package)
    {
      this.ServerManager.Send(clientId, package);
    }

    public virtual void SendToClient(string clientId, List<Package> packageList)
    {
      // Uses MaxUpload as the per-send batch count; it is 0 when never set.
      this.SendToClient(clientId, packageList, this.MaxUpload);
    }

    public virtual void SendToClient(string clientId, List<Package> packageList, int maxCountOnEverySend)
    {
      this.ServerManager.Send(clientId, packageList, maxCountOnEverySend);
    }

    /// <summary>
    /// Blocks up to timeout milliseconds (5000 by default) for the reply; if the client turns out
    /// to be offline, ServerManager closes and removes it before rethrowing.
    /// </summary>
    public virtual Package SyncSendToClient(string clientId, Package reqPackage, int timeout = 5000)
    {
      return this.ServerManager.SendSync(clientId, reqPackage, timeout);
    }

    /// <summary>
    /// Factory hook called for every accepted socket, so a subclass can supply its own
    /// ClientConnection type.
    /// </summary>
    protected virtual ClientConnection NewClientConnection(
      ServerCommunicate serverCommunicator,
      Socket socket)
    {
      return new ClientConnection((IServerCommunicate) serverCommunicator, socket);
    }

    /// <summary>
    /// Only a Timeout status causes action: the sender, which must be a ClientConnection, is closed
    /// and dropped from the registry. Every status is then forwarded to HealthCheck subscribers.
    /// </summary>
    private void HealthChecker_Checked(object sender, HealthCheckEventArgs e)
    {
      if (this.Status == CommunicatorStatus.Close)
        return;
      switch (e.Status)
      {
        case HealthCheckStatus.Timeout:
          ClientConnection clientConnection = (ClientConnection) sender;
          Logger.Error(string.Format("心跳超时，客户端【{0},{1}】被移除。", (object) clientConnection.ID, (object) clientConnection.RemoteAddress));
          clientConnection.Close();
          this.ServerManager.RemoveClient(clientConnection.ID);
          break;
      }
      EventHandler<HealthCheckEventArgs> healthCheck = this.HealthCheck;
      if (healthCheck == null)
        return;
      healthCheck(sender, e);
    }

    private void ClientConnection_Sended(object sender, ConnectionSendedEventArgs e)
    {
      // Reports only for connections whose Status is Free; otherwise neither logging nor the
      // Sended event happens.
      if (this.Status == CommunicatorStatus.Close || sender == null || ((ClientConnection) sender).Status != ConnectionStatus.Free)
        return;
      ClientConnection clientConnection = (ClientConnection) sender;
      foreach (Package package in e.Packages)
      {
        switch (e.SendStatus)
        {
          case SendStatus.Success:
            Logger.Info(string.Format("向主机[{0}]发送报文[{1},{2}]成功。", (object) clientConnection.RemoteAddress, (object) package.PackageKeyValue, (object) package.GetPackageName()));
            continue;
          case SendStatus.Retry:
            Logger.Warn(string.Format("向主机[{0}]第{1}次重发报文[{2},{3}]。", (object) clientConnection.RemoteAddress, (object) e.RetryNumber, (object) package.PackageKeyValue, (object) package.GetPackageName()));
            continue;
          // The connection is closed and removed on the first failed package, but the loop still
          // logs the rest of the batch.
          case SendStatus.Failed:
            Logger.Error(string.Format("向主机[{0}]发送报文[{1},{2}]失败。", (object) clientConnection.RemoteAddress, (object) package.PackageKeyValue, (object) package.GetPackageName()));
            clientConnection.Close();
            this.ServerManager.RemoveClient(clientConnection.ID);
            continue;
          case SendStatus.Timeout:
            Logger.Error(string.Format("主机[{0}]报文[{1},{2}]应答超时。", (object) clientConnection.RemoteAddress, (object) package.PackageKeyValue, (object) package.GetPackageName()));
            continue;
          default:
            continue;
        }
      }
      EventHandler<PackageSendedEventArgs> sended = this.Sended;
      if (sended == null)
        return;
      sended(sender, new PackageSendedEventArgs(e.Packages, e.SendStatus, e.RetryNumber));
    }

    /// <summary>
    /// Presents a single timed-out package as a Sended event with SendStatus.Timeout and retry
    /// count 0, so subscribers see all timeouts through one event.
    /// </summary>
    private void ClientConnection_ResponseTimeouted(
      object sender,
      ConnectionResponseTimeoutedEventArgs e)
    {
      if (this.Status == CommunicatorStatus.Close)
        return;
      ClientConnection clientConnection = (ClientConnection) sender;
      Logger.Error(string.Format("[{2}]报文[{0},{1}]应答超时。", (object) e.Package.PackageKeyValue, (object) e.Package.GetPackageName(), (object) clientConnection.RemoteAddress));
      List<Package> packageList = new List<Package>();
      packageList.Add(e.Package);
      EventHandler<PackageSendedEventArgs> sended = this.Sended;
      if (sended == null)
        return;
      sended(sender, new PackageSendedEventArgs(packageList, SendStatus.Timeout, 0));
    }

    protected virtual void DoSendFailure(ClientConnection client, List<Package> packages)
    {
    }

    /// <summary>
    /// Runs on _serverThread. Each connection is handled in its own try block, so one bad client
    /// does not stop the loop. ThreadAbortException is rethrown so that it reaches the outer catch
    /// and ends the thread quietly.
    /// </summary>
    private void RecieveAccept()
    {
      try
      {
        while (this.Status == CommunicatorStatus.Open)
        {
          Socket socket = this._serverSocket.Accept();
          bool started = false;
          try
          {
            Logger.Debug(string.Format("[{0}]成功连接服务器。", (object) socket.RemoteEndPoint.ToString()));
            ClientConnection client = this.NewClientConnection(this, socket);
            client.NeedHealthCheck = false;
            // Config values are seconds, converted to milliseconds; for example, 3 gives 3000.
            client.RetrySendInterval = ServerConfig.PackageConfig.PackageRetryInterval * 1000;
            client.PackageTimeout = this.Timeout;
            client.ReconnectIntervalOnTimeout = ServerConfig.PackageConfig.ReconnectIntervalOnTimeout * 1000;
            client.Received += new EventHandler<ConnectionReceivedEventArgs>(this.ClientConnection_Received);
            client.Sended += new EventHandler<ConnectionSendedEventArgs>(this.ClientConnection_Sended);
            client.ResponseTimeouted += new EventHandler<ConnectionResponseTimeoutedEventArgs>(this.ClientConnection_ResponseTimeouted);
            client.HealthCheck += new EventHandler<HealthCheckEventArgs>(this.HealthChecker_Checked);
            client.HasLogin = true;
            // Registration happens before BeginReceive, so the client is already in the registry
            // when its first packages arrive. An existing client with the same ID is closed and
            // replaced.
            this.ServerManager.AddClient(client.ID, client);
            client.BeginReceive();
            // From here the connection owns the socket, so a later exception does not close the
            // socket directly.
            started = true;
            EventHandler<CommunicatorConnectingEventArgs> connecting = this.Connecting;
            if (connecting != null)
              connecting((object) client, new CommunicatorConnectingEventArgs(CommunicatorConnectingType.ConnectSuccess));
          }
          catch (ThreadAbortException)
          {
            throw;
          }
          catch (Exception ex)
          {
            Logger.Error("处理客户端连接时出现错误。", ex);
            // Only sockets whose connection never started receiving are closed here.
            if (!started)
              socket.Close();
          }
        }
        Logger.Info("停止接受客户端连接。");
      }
      catch (ThreadAbortException)
      {
      }
      catch (Exception ex)
      {
        if (this.Status == CommunicatorStatus.Close)
          return;
        Logger.Error("接受客户端连接时出现错误，停止接受客户端连接。", ex);
      }
    }

    /// <summary>
    /// Subscribers receive ConnectFailed reported as ConnectClosed. Any exception is caught and
    /// logged, and it also abandons the remaining packages of that batch.
    /// </summary>
    private void ClientConnection_Received(object sender, ConnectionReceivedEventArgs e)
    {
      if (this.Status == CommunicatorStatus.Close)
        return;
      IConnection connection = (IConnection) sender;
      try
      {
        EventHandler<PackageReceivedEventArgs> received = this.Received;
        if (received != null)
          received((object) connection, new PackageReceivedEventArgs(e.Packages, e.RecievedStatus == RecievedStatus.ConnectFailed ? RecievedStatus.ConnectClosed : e.RecievedStatus));
        switch (e.RecievedStatus)
        {
          case RecievedStatus.Success:
            foreach (Package package1 in e.Packages)
            {
              // A non-null result means the connection consumed the package itself; only a null
              // result causes the package to be queued and forwarded upstream.
              Package package2 = connection.TakeRequest(package1);
              if (package2 == null)
              {
                // Queued before sending, so that a fast upstream reply can already be matched by
                // ForwardPackageToClient, which looks it up by DestAddr2 and Command.
                this.ServerManager.AddReqPackage(package1);
                Package topPackage = this.ConvertToTopPackage(package1);
                topPackage.RelationPackage = package1;
                // A result of -2 is taken to mean the host is not connected. A connection to
                // DestAddr2 on ServerPort is then added and the package is sent on it directly.
                if (this.TopServerComm.Send(topPackage, package1.DestAddr2) == -2)
                {
                  Logger.Warn(string.Format("主机[{0}]不在线，准备连接该主机......", (object) package1.DestAddr2));
                  IConnection conn = this.TopServerComm.AddClient(package1.DestAddr2, (ushort) this.ServerPort);
                  if (conn != null)
                    conn.Send(topPackage);
                  else
                    Logger.Warn(string.Format("主机[{0}]无法连接，无法为其转发报文[{1},{2}]。", (object) package1.DestAddr2, (object) package1.PackageKeyValue, (object) package1.GetPackageName()));
                }
              }
            }
            break;
          case RecievedStatus.ConnectFailed:
            connection.Close();
            this.ServerManager.RemoveClient(connection.ID);
            break;
        }
      }
      catch (Exception ex)
      {
        Logger.Error(string.Format("处理接收到[{0}]的报文出现错误。", (object) (connection == null ? "未知" : connection.RemoteAddress)), ex);
      }
    }

    /// <summary>
    /// Upstream events are both re-raised and used to drive forwarding and reconnection; nothing is
    /// attached when there is no upstream communicator.
    /// </summary>
    private void InitTopCommunite()
    {
      if (this.TopServerComm == null)
        return;
      this.TopServerComm.Connecting += new EventHandler<CommunicatorConnectingEventArgs>(this.Communicator_OnConnecting);
      this.TopServerComm.HealthCheck += new EventHandler<HealthCheckEventArgs>(this.Communicator_OnHealthCheck);
      this.TopServerComm.Sended += new EventHandler<PackageSendedEventArgs>(this.Communicator_OnSended);
      this.TopServerComm.Received += new EventHandler<PackageReceivedEventArgs>(this.Communicator_OnReceived);
      this.TopServerComm.Responsing += new EventHandler<PackageResponsingEventArgs>(this.Communicator_OnResponsing);
      this.TopServerComm.Responsed += new EventHandler<PackageResponsedEventArgs>(this.Communicator_OnResponsed);
    }

    private void Communicator_OnConnecting(object sender, CommunicatorConnectingEventArgs e)
    {
      EventHandler<CommunicatorConnectingEventArgs> connecting = this.Connecting;
      if (connecting == null)
        return;
      connecting(sender, e);
    }

    private void Communicator_OnHealthCheck(object sender, HealthCheckEventArgs e)
    {
      EventHandler<HealthCheckEventArgs> healthCheck = this.HealthCheck;
      if (healthCheck == null)
        return;
      healthCheck(sender, e);
    }

    private void Communicator_OnSended(object sender, PackageSendedEventArgs e)
    {
      EventHandler<PackageSendedEventArgs> sended = this.Sended;
      if (sended != null)
        sended(sender, e);
      // A failed or timed-out upstream send recycles that upstream connection.
      switch (e.SendStatus)
      {
        case SendStatus.Success:
        case SendStatus.Retry:
          break;
        case SendStatus.Failed:
        case SendStatus.Timeout:
          this.ReOpenTopConnection(sender as IConnection);
          break;
        default:
          break;
      }
    }

    /// <summary>
    /// The lock on the connection makes concurrent reopen attempts for one host run one after
    /// another. Queued requests for that host are taken and discarded, so their clients never
    /// receive a reply. The 5 second sleep holds the lock and blocks the thread that raised the
    /// event.
    /// </summary>
    private void ReOpenTopConnection(IConnection topConn)
    {
      if (topConn == null)
        return;
      try
      {
        lock (topConn)
        {
          Logger.Info(string.Format("正在断开主机[{0}]连接......", (object) topConn.ServerIP));
          topConn.Close();
          this.ServerManager.TakePackages(topConn.ServerIP);
          Thread.Sleep(5000);
          Logger.Info(string.Format("正在重新连接主机[{0}]......", (object) topConn.ServerIP));
          topConn.Open();
        }
      }
      catch (Exception ex)
      {
        Logger.Error(string.Format("重新打开设备客户端连接【{0}】时出现错误：", (object) topConn.ServerIP), ex);
      }
    }

    /// <summary>
    /// Matches on the host address plus Command (or one of ServerManager's paired commands). When
    /// queued requests match, the package is a response: each original sender gets its converted
    /// reply, and the request entries are removed on both sides. When nothing matches, the package
    /// is treated as a new request and broadcast to every client.
    /// </summary>
    private void ForwardPackageToClient(IConnection topConn, Package topPackage)
    {
      if (topPackage == null)
        return;
      try
      {
        List<Package> packages = this.ServerManager.TakePackages(topConn.ServerIP, topPackage.Command);
        if (packages != null && packages.Count > 0)
        {
          Logger.Debug(string.Format("准备把主机[{0}]的应答报文[{1},{2}]转发到相应的客户端......(请求数={3})", (object) topConn.RemoteAddress, (object) topPackage.PackageKeyValue, (object) topPackage.GetPackageName(), (object) packages.Count));
          topConn.RemoveRequest(topPackage.PackageKeyValue);
          foreach (Package package in packages)
          {
            // Sender holds the local connection the request originally arrived on.
            IConnection connection = (IConnection) package.Sender;
            connection.RemoveRequest(package.PackageKeyValue);
            Package package1 = this.ConvertToLocalResPackage(package, topPackage);
            connection.Send(package1, 0);
          }
          topConn.RemoveResponse(topPackage.PackageKeyValue);
        }
        else if (this.ServerManager.ClientConnections != null && this.ServerManager.ClientConnections.Count > 0)
        {
          Logger.Debug(string.Format("准备把主机[{0}]的请求报文[{1},{2}]转发到相应的客户端......", (object) topConn.RemoteAddress, (object) topPackage.PackageKeyValue, (object) topPackage.GetPackageName()));
          Package package = this.ConvertToLocalReqPackage(topPackage);
          package.DestAddr2 = topConn.ServerIP;
          foreach (ClientConnection clientConnection in (IEnumerable<ClientConnection>) this.ServerManager.ClientConnections)
            clientConnection.Send(package, 0);
        }
        else
          Logger.Warn(string.Format("所有客户端都不在线，无法转发主机[{0}]的请求报文[{1},{2}]。", (object) topConn.RemoteAddress, (object) topPackage.PackageKeyValue, (object) topPackage.GetPackageName()));
      }
      catch (Exception ex)
      {
        Logger.Error(string.Format("把设备通讯服务器[{0}]的报文转发到客户端【command={1}】时出现错误：", (object) topPackage.DestAddr2, (object) topPackage.Command), ex);
      }
    }

    /// <summary>
    /// Does nothing when no clients are connected, because ClientConnections returns null for an
    /// empty registry.
    /// </summary>
    private void SendHealthCheckPackageToClient(IConnection deviceConn, bool connectStatus)
    {
      if (deviceConn == null)
        return;
      try
      {
        if (this.ServerManager.ClientConnections == null || this.ServerManager.ClientConnections.Count <= 0)
          return;
        Package package = this.CreateLocalDeviceStatusPackage(deviceConn, connectStatus);
        foreach (ClientConnection clientConnection in (IEnumerable<ClientConnection>) this.ServerManager.ClientConnections)
          clientConnection.Send(package, 0);
      }
      catch (Exception ex)
      {
        Logger.Error(string.Format("发送设备[{0},{1}]心跳报文到本地客户端时出现错误：", (object) deviceConn.ServerIP, connectStatus ? (object) "连接" : (object) "掉线"), ex);
      }
    }

    /// <summary>
    /// Subscribers see every upstream status first. After that, Success forwards the packages,
    /// Failed and ResponseTimeout reopen the connection, and the connect states become
    /// device-status broadcasts.
    /// </summary>
    protected void Communicator_OnReceived(object sender, PackageReceivedEventArgs e)
    {
      EventHandler<PackageReceivedEventArgs> received = this.Received;
      if (received != null)
        received(sender, e);
      IConnection conn = sender as IConnection;
      switch (e.RecievedStatus)
      {
        case RecievedStatus.Success:
          if (e.Packages == null || e.Packages.Count <= 0)
            break;
          foreach (Package topPackage in e.Packages)
            this.ForwardPackageToClient(conn, topPackage);
          break;
        case RecievedStatus.Failed:
          this.ReOpenTopConnection(conn);
          break;
        case RecievedStatus.ConnectFailed:
          this.SendHealthCheckPackageToClient(conn, false);
          break;
        case RecievedStatus.ConnectSuccess:
          this.SendHealthCheckPackageToClient(conn, true);
          break;
        case RecievedStatus.ConnectClosed:
          this.SendHealthCheckPackageToClient(conn, false);
          break;
        case RecievedStatus.ResponseTimeout:
          this.ReOpenTopConnection(conn);
          break;
      }
    }

    private void Communicator_OnResponsing(object sender, PackageResponsingEventArgs e)
    {
      EventHandler<PackageResponsingEventArgs> responsing = this.Responsing;
      if (responsing == null)
        return;
      responsing(sender, e);
    }

    private void Communicator_OnResponsed(object sender, PackageResponsedEventArgs e)
    {
      EventHandler<PackageResponsedEventArgs> responsed = this.Responsed;
      if (responsed == null)
        return;
      responsed(sender, e);
    }

    /// <summary>
    /// MQTT events carry no Package objects; they are mapped onto the generic Connecting, Received
    /// and Sended events, tagged with ProtocolType.Mqtt.
    /// </summary>
    private void InitMqttCommunite()
    {
      if (this.MqttServerComm == null)
        return;
      this.MqttServerComm.StartedHandler += new EventHandler<MqttServerStartedEventArgs>(this.OnServerStarted);
      this.MqttServerComm.ClientConnectedHandler += new EventHandler<MqttServerClientConnectedEventArgs>(this.OnServerClientConnected);
      this.MqttServerComm.ClientDisconnectedHandler += new EventHandler<MqttServerClientDisconnectedEventArgs>(this.OnServerClientDisconnected);
      this.MqttServerComm.ClientSubscribedTopicHandler += new EventHandler<MqttServerClientSubscribedTopicEventArgs>(this.OnServerClientSubscribedTopic);
      this.MqttServerComm.ApplicationMessageReceivedHandler += new EventHandler<MqttApplicationMessageReceivedEventArgs>(this.OnPublisherReceivedApplicationMessage);
      this.MqttServerComm.ApplicationMessagePublishedHandler += new EventHandler<MqttApplicationMessagePublishedEventArgs>(this.OnPublisherPublishedApplicationMessage);
    }

    private void OnServerStarted(object sender, MqttServerStartedEventArgs e)
    {
      EventHandler<CommunicatorConnectingEventArgs> connecting = this.Connecting;
      if (connecting == null)
        return;
      // A started event with Connecting status maps to Connecting; any other status maps to
      // Closed.
      connecting(sender, new CommunicatorConnectingEventArgs(e.Status == CommunicatorStatus.Connecting ? CommunicatorConnectingType.Connecting : CommunicatorConnectingType.Closed, ProtocolType.Mqtt));
    }

    private void OnServerClientConnected(
      object sender,
      MqttServerClientConnectedEventArgs e)
    {
      EventHandler<CommunicatorConnectingEventArgs> connecting = this.Connecting;
      if (connecting == null)
        return;
      connecting(sender, new CommunicatorConnectingEventArgs(CommunicatorConnectingType.ConnectSuccess, ProtocolType.Mqtt, e.ClientId));
    }

    private void OnServerClientDisconnected(
      object sender,
      MqttServerClientDisconnectedEventArgs e)
    {
      EventHandler<CommunicatorConnectingEventArgs> connecting = this.Connecting;
      if (connecting == null)
        return;
      connecting(sender, new CommunicatorConnectingEventArgs(CommunicatorConnectingType.Closed, ProtocolType.Mqtt, e.ClientId));
    }

    private void OnServerClientSubscribedTopic(
      object sender,
      MqttServerClientSubscribedTopicEventArgs e)
    {
      EventHandler<PackageReceivedEventArgs> received = this.Received;
      if (received == null)
        return;
      // A topic subscription is reported through Received with SubscribeSuccess and the subscribed
      // topic.
      received(sender, new PackageReceivedEventArgs(RecievedStatus.SubscribeSuccess, ProtocolType.Mqtt, e.ClientId, e.TopicFilter.Topic));
    }

    private void OnPublisherReceivedApplicationMessage(
      object sender,
      MqttApplicationMessageReceivedEventArgs e)
    {
      EventHandler<PackageReceivedEventArgs> received = this.Received;
      if (received == null)
        return;
      // The message payload is passed on as a string together with its topic and client ID.
      received(sender, new PackageReceivedEventArgs(RecievedStatus.Success, ProtocolType.Mqtt, e.ClientId, e.ApplicationMessage.Topic, e.ApplicationMessage.ConvertPayloadToString()));
    }

    private void OnPublisherPublishedApplicationMessage(
      object sender,
      MqttApplicationMessagePublishedEventArgs e)
    {
      EventHandler<PackageSendedEventArgs> sended = this.Sended;
      if (sended == null)
        return;
      // SendType 0 maps to Success; any other value maps to Retry.
      sended(sender, new PackageSendedEventArgs(e.SendType == 0 ? SendStatus.Success : SendStatus.Retry, ProtocolType.Mqtt, e.ClientId, e.ApplicationMessage.Topic, e.ApplicationMessage.ConvertPayloadToString()));
    }
  }
}
