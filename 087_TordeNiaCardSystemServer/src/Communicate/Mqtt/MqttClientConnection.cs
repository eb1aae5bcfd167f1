/*
 * Carries the package protocol over an MQTT broker through an M2Mqtt client. The constructor only
 * prepares state: a PackageStreamReader built from the communicator's parser, a PackageManager
 * with the configured timeout, and a health timer. Nothing connects until Open or OpenSync replace
 * the client and connect. Once the broker accepts, BeginReceive starts the package manager, the
 * health checker and the topic subscriptions. Each published message is parsed under a lock into
 * packages, which are reported through Received along with connect, close and subscribe events.
 * Outgoing packages are written onto the current client, and Close undoes the setup.
 */
using System;
using System.Collections.Generic;
using System.Text;
using TordeNia.Common.Log;
using TordeNia.CardSystem.Server.Packages;
using TordeNia.CardSystem.Server.HealthCheck;
using uPLibrary.Networking.M2Mqtt.Messages;

namespace TordeNia.CardSystem.Server.Communicate.Mqtt
{
    public class MqttClientConnection :ClientConnection
    {
        /// <summary>
        /// Shared by every incoming message; its MsgBuffer keeps bytes that could not yet be turned
        /// into packages.
        /// </summary>
        private IPackageStreamReader _reader = null;
        private IHealthChecker _healthChecker = null;
        private uPLibrary.Networking.M2Mqtt.MqttClient _mqttClient = null;
        private ICommunicate _communicator = null;
        /// <summary>
        /// Serialises the parsing in ReceiveCallBack, so two messages never work on the reader's
        /// buffer at the same time.
        /// </summary>
        private object _lockReadPackage = new object();

        public MqttConfig Config { get; protected set; }

        #region ConnectionConfig
        public override string ServerIP
        {
            get
            {
                return Config.ServerUri;
            }
        }

        public override int ServerPort
        {
            get
            {
                return Config.ServerPort;
            }
        }

        public override string ID
        {
            get
            {
                return Config.ClientId;
            }
        }

        public override string RemoteAddress
        {
            // For ServerUri "broker" and ServerPort 1883 this gives "broker:1883".
            get { return string.Format("{0}:{1}", this.ServerIP, this.ServerPort); }
        }
        #endregion

        public override IPackageStreamReader Reader
        {
            get
            {
                return _reader;
            }
        }
        public override event EventHandler<ConnectionReceivedEventArgs> Received;
        #region constructor

        public MqttClientConnection(
            ICommunicate communicator,
            string serverUri,
            int port,
            string userName,
            string password,
            string clientId,
            string[] topics)
        {
            Config = new MqttConfig(serverUri, port, userName, password, clientId);
            // Topics are kept in order; QoSLevels is left null, so every topic is subscribed at
            // QoS 0 unless it is set later.
            Config.Topics = topics;
            _communicator = communicator;
            _reader = new PackageStreamReader(_communicator.CreatePackageParser());
            this.PackageManager = new PackageManager(this);
            this.PackageManager.Timeout = ServerConfig.PackageConfig.PackageTimeout;
            this.PackageManager.Timeouted += new EventHandler<PackageTimeoutedEventArgs>(PackageManager_Timeouted);
            // The interval is cast to int before the multiplication, so 2.5 becomes 2 and the
            // timer gets 2000.
            this._healthChecker = new HealthTimer((int)ServerConfig.HealthCheckInterval * 1000);
            this._healthChecker.Checked += new EventHandler<HealthCheckEventArgs>(this.HealthChecker_Checked);
        }
        #endregion

        #region Open/Close

        public override bool Open()
        {
            // An already connected client is only marked Open: no new connection, no subscriptions
            // and no events.
            if (_mqttClient != null && _mqttClient.IsConnected)
            {
                this.Status = ConnectionStatus.Open;
                return true;
            }
            var result = OpenSync();
            if (!result)
            {
                // ConnectFailed is raised only on this path; calling OpenSync directly reports
                // failure only through its return value.
                if (Received != null) Received(this, new ConnectionReceivedEventArgs(RecievedStatus.ConnectFailed));
            }
            return result;
        }

        public override bool OpenSync()
        {
            Status = ConnectionStatus.Opening;
            // Starts as a refused code, since MQTT accepts only code 0, so an exception before
            // Connect makes the method return false.
            int result = 1;
            try
            {
                if (_mqttClient != null && _mqttClient.IsConnected)
                {
                    // A connected client is dropped before a fresh one replaces it, so every
                    // OpenSync uses a new client with the current TLS settings.
                    _mqttClient.Disconnect();
                }
                _mqttClient = new uPLibrary.Networking.M2Mqtt.MqttClient(
                    Config.ServerUri,
                    Config.ServerPort,
                    Config.Secure,
                    Config.CACert,
                    Config.ClientCert,
                    Config.SSLProtocol);
                _mqttClient.MqttMsgPublishReceived += new uPLibrary.Networking.M2Mqtt.MqttClient.MqttMsgPublishEventHandler(MqttClient_MqttMsgPublishReceived);
                _mqttClient.ConnectionClosed += new uPLibrary.Networking.M2Mqtt.MqttClient.ConnectionClosedEventHandler(MqttClient_ConnectionClosed);
                _mqttClient.MqttMsgSubscribed += new uPLibrary.Networking.M2Mqtt.MqttClient.MqttMsgSubscribedEventHandler(MqttClient_MqttMsgSubscribed);
                _mqttClient.MqttMsgUnsubscribed += new uPLibrary.Networking.M2Mqtt.MqttClient.MqttMsgUnsubscribedEventHandler(MqttClient_MqttMsgUnsubscribed);
                // cleanSession is false, so the broker keeps the client's session between
                // connections, and the keep-alive period is 30 seconds.
                result = _mqttClient.Connect(Config.ClientId, Config.ServerUserName, Config.ServerPassword, false, 30);
                if (result == uPLibrary.Networking.M2Mqtt.Messages.MqttMsgConnack.CONN_ACCEPTED)
                {
                    BeginReceive();
                }
            }
            catch (Exception ex)
            {
                // After an exception Status stays Opening and no receive setup runs.
                Logger.Error(string.Format("启动Mqtt服务时发生错误[{0}:{1}]：", ServerIP, ServerPort), ex);
            }
            return result == uPLibrary.Networking.M2Mqtt.Messages.MqttMsgConnack.CONN_ACCEPTED;
        }

        public override void Close()
        {
            // A second Close while Closing returns at once; Close never moves Status past Closing.
            if (Status == ConnectionStatus.Closing) return;
            Status = ConnectionStatus.Closing;

            if (_mqttClient != null)
            {
                try
                {
                    // The handlers are detached so a dropped client can no longer raise events
                    // here; any error in this block is ignored.
                    if (_mqttClient.IsConnected)
                        _mqttClient.Disconnect();
                    _mqttClient.MqttMsgPublishReceived -= MqttClient_MqttMsgPublishReceived;
                    _mqttClient.ConnectionClosed -= MqttClient_ConnectionClosed;
                    _mqttClient.MqttMsgSubscribed -= MqttClient_MqttMsgSubscribed;
                    _mqttClient.MqttMsgUnsubscribed -= MqttClient_MqttMsgUnsubscribed;
                }
                catch
                { 
                }
            }
            // The package manager and health checker are closed even when no client was ever
            // created.
            if (this.PackageManager != null)
            {
                this.PackageManager.Close();
            }
            if (NeedHealthCheck && _healthChecker != null)
            {
                _healthChecker.Close();
            }
        }

        public override void Dispose()
        {
            Close();
        }
        #endregion

        #region mqtt client事件

        void MqttClient_ConnectionClosed(object sender, EventArgs e)
        {
            Logger.Error(string.Format("[{0}:{1}]连接关闭", ServerIP, ServerPort));
            // Only reported as ConnectClosed; Status is left unchanged here.
            if (Received != null) Received(this, new ConnectionReceivedEventArgs(RecievedStatus.ConnectClosed));
        }

        void MqttClient_MqttMsgSubscribed(object sender, MqttMsgSubscribedEventArgs e)
        {
            if (Received != null) Received(this, new ConnectionReceivedEventArgs("订阅主题成功.MessageId=" + e.MessageId, RecievedStatus.SubscribeSuccess));
        }

        private void MqttClient_MqttMsgPublishReceived(object sender, MqttMsgPublishEventArgs e)
        {
            ReceiveCallBack(sender, e);
        }

        void MqttClient_MqttMsgUnsubscribed(object sender, MqttMsgUnsubscribedEventArgs e)
        {
            // Unsubscribe acknowledgements are only logged and never passed to Received.
            Logger.Warn(string.Format("[{0}:{1}]解除订阅主题.MessageId={2}", ServerIP, ServerPort, e.MessageId));
        }
        #endregion


        #region receive
        private void BeginReceive()
        {
            // Status turns Open before subscribing, so it is Open even if some subscriptions later
            // fail.
            Status = ConnectionStatus.Open;
            //开启包管理器
            this.PackageManager.Start();

            if (NeedHealthCheck && _healthChecker != null)
            {
                _healthChecker.Start();
            }
            var topicCount = Config.Topics == null ? 0 : Config.Topics.Length;
            for (var i = 0; i < topicCount; i++)
            {
                try
                {
                    // QoS is matched by index: Topics {"a","b"} with QoSLevels {1} subscribe "a"
                    // at QoS 1 and "b" at QoS 0, since new byte[1] holds a single 0.
                    var qos = Config.QoSLevels == null || Config.QoSLevels.Length <= i ? new byte[1] : new byte[] { Config.QoSLevels[i] };
                    // Each topic is subscribed separately, so one failure is logged without
                    // stopping the rest.
                    if (_mqttClient.IsConnected)
                        _mqttClient.Subscribe(new string[] { Config.Topics[i] }, qos);

                }
                catch (Exception ex)
                {
                    Logger.Error(string.Format("订阅主题【{0}】时发生错误。", Config.Topics[i]), ex);
                }
            }
            // ConnectSuccess is raised after the loop whether or not every subscription worked.
            if (Received != null) Received(this, new ConnectionReceivedEventArgs(RecievedStatus.ConnectSuccess));
        }

        private void ReceiveCallBack(object sender, MqttMsgPublishEventArgs e)
        {
            RecievedStatus status = RecievedStatus.Success;
            // Any incoming message counts as a sign of life and resets the health checker.
            if (NeedHealthCheck && _healthChecker != null)
            {
                _healthChecker.Reset();
            }
            List<Package> packages = null;
            lock (_lockReadPackage)
            {
                var buffer = e.Message;
                var topic = e.Topic;
                try
                {
                    // A null result with bytes left in MsgBuffer means no complete package was
                    // found; the leftover is logged below.
                    packages = Reader.ReadPackage(buffer, buffer.Length);
                    if (packages != null)
                    {
                        foreach (var pkg in packages)
                        {
                            pkg.Sender = this;
                            // Only non-request packages are saved in PackageManager; every
                            // package, request or not, still goes out through Received.
                            if (!pkg.IsRequest)
                            {
                                this.PackageManager.Save(pkg);
                            }
                        }
                    }
                    else if (Reader.MsgBuffer != null && Reader.MsgBuffer.Length > 0)
                    {
                        var waitMsg=Encoding.UTF8.GetString(Reader.MsgBuffer);
                        // The logged text is cut to 1024 characters, with a marker appended.
                        Logger.Warn(string.Format("【{0}】剩余无法解析的报文：\r\n{1}", topic, waitMsg.Length > 1024 ? (waitMsg.Substring(0, 1024) + "......（报文太长被截断）") : waitMsg));
                    }
                }
                catch (PackageException pe)
                {
                    status = RecievedStatus.Failed;
                    // The reader's buffer is dropped so the next message starts parsing from
                    // scratch.
                    Reader.MsgBuffer = null;
                    var recievedMsg = Encoding.UTF8.GetString(buffer); 
                    Logger.Error(string.Format("接收到【{0}】的异常报文：\r\n{1}", topic, recievedMsg.Length > 1024 ? (recievedMsg.Substring(0, 1024) + "......（报文太长被截断）") : recievedMsg), pe);
                    packages = new List<Package>();
                    // An SKExceptionPackage with the error code, the raw bytes and the topic
                    // stands in for the unreadable message, so listeners get a Failed event
                    // carrying it.
                    packages.Add(new Packages.SK.SKExceptionPackage(pe.ErrorCode, buffer, topic));
                }
                catch (Exception ex)
                {
                    // If ReadPackage itself threw, packages is still null and no event is raised.
                    Reader.MsgBuffer = null;
                    Logger.Error(string.Format("解析接收到【{0}】的报文时发生错误。", topic), ex);
                }
            }
            // Raised after the lock is released, so handlers run without holding it.
            if (packages != null && Received != null)
            {
                Received(this, new ConnectionReceivedEventArgs(packages, status));
            }
        }


        #endregion
        protected override void WritePackage(PackageStreamWriter sw)
        {
            // The writer receives the client made by the latest OpenSync, which is null before the
            // first Open.
            sw.WritePackage(this._mqttClient);
        }
    }
}
