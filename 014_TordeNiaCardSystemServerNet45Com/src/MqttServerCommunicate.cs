using TordeNia.CardSystem.Server.Communicate;
using TordeNia.CardSystem.Server.Communicate.Mqtt;
using TordeNia.Common.Log;
using MQTTnet;
using MQTTnet.Server;
using System;
using System.Net;
using MqttApplicationMessage = TordeNia.CardSystem.Server.Communicate.Mqtt.MqttApplicationMessage;
using MqttApplicationMessageReceivedEventArgs = TordeNia.CardSystem.Server.Communicate.Mqtt.MqttApplicationMessageReceivedEventArgs;
using MqttApplicationMessageReceivedReasonCode = TordeNia.CardSystem.Server.Communicate.Mqtt.MqttApplicationMessageReceivedReasonCode;
using MqttServerClientConnectedEventArgs = TordeNia.CardSystem.Server.Communicate.Mqtt.MqttServerClientConnectedEventArgs;
using MqttServerClientDisconnectedEventArgs = TordeNia.CardSystem.Server.Communicate.Mqtt.MqttServerClientDisconnectedEventArgs;
using MqttServerClientSubscribedTopicEventArgs = TordeNia.CardSystem.Server.Communicate.Mqtt.MqttServerClientSubscribedTopicEventArgs;
using MqttServerClientUnsubscribedTopicEventArgs = TordeNia.CardSystem.Server.Communicate.Mqtt.MqttServerClientUnsubscribedTopicEventArgs;
using MqttTopicFilter = TordeNia.CardSystem.Server.Communicate.Mqtt.MqttTopicFilter;

namespace TordeNia.CardSystem.Server.Net45.Communicate.Mqtt
{
    public class MqttServerCommunicate : IMqttServerCommunicate, IDisposable
    {
        #region ... Variables  ...

        private IMqttServer _mqttServer = null;

        #endregion
        #region ... Events     ...
        /// <summary>
        /// Event for notifying that the mqtt server has been started.
        /// </summary>
        public event EventHandler<MqttServerStartedEventArgs> StartedHandler = null;

        /// <summary>
        /// Event for notifying that the mqtt server has been stopped.
        /// </summary>
        public event EventHandler<MqttServerStoppedEventArgs> StoppedHandler = null;

        /// <summary>
        /// Event for notifying that the mqtt server has accepted a new client connection.
        /// </summary>
        public event EventHandler<MqttServerClientConnectedEventArgs> ClientConnectedHandler = null;

        /// <summary>
        /// Event for notifying that  the mqtt server has encountered a client disconnection.
        /// </summary>
        public event EventHandler<MqttServerClientDisconnectedEventArgs> ClientDisconnectedHandler = null;

        /// <summary>
        /// Event for notifying that a client has subscribed to topic on the mqtt server.
        /// </summary>
        public event EventHandler<MqttServerClientSubscribedTopicEventArgs> ClientSubscribedTopicHandler = null;

        /// <summary>
        /// Event for notifying that  a client has unsubscribed to topic on the mqtt server.
        /// </summary>
        public event EventHandler<MqttServerClientUnsubscribedTopicEventArgs> ClientUnsubscribedTopicHandler = null;

        /// <summary>
        /// Event for notifying that a client has published an application message on the mqtt server.
        /// </summary>
        public event EventHandler<MqttApplicationMessageReceivedEventArgs> ApplicationMessageReceivedHandler = null;

        /// <summary>
        /// Event for notifying that an application message has been published to the mqtt server.
        /// </summary>
        public event EventHandler<MqttApplicationMessagePublishedEventArgs> ApplicationMessagePublishedHandler = null;

        #endregion
        #region ... Interfaces ...

        
        public CommunicatorStatus Status { get; private set; }

        public virtual string ServerUri { get; private set; }

        public virtual int Port { get; private set; }

        public virtual string UserName { get; private set; }

        public virtual string Password { get; private set; }

        #endregion

        /// <summary>
        /// Holds the ids of connected clients, added on connect and removed on disconnect;
        /// Hashtable allows one writer with many readers at a time.
        /// </summary>
        private System.Collections.Hashtable _clientIdList = new System.Collections.Hashtable();
        /// <summary>
        /// serverUri must be an IP address literal, since Open parses it with IPAddress.Parse.
        /// </summary>
        public MqttServerCommunicate(string serverUri, int port, string userName, string password)
        {
            ServerUri = serverUri;
            Port = port;
            UserName = userName;
            Password = password;
        }

        public bool Open()
        {
            // Each state change is logged with the address and port so lines from several servers
            // can be told apart.
            Logger.Info(string.Format("[{0}:{1}]MQTT服务 - 启动中......", ServerUri, Port));
            Status = CommunicatorStatus.Connecting;
            // StartedHandler fires twice per Open: first here with Connecting, then from
            // OnServerStarted with Open.
            if (StartedHandler != null)
                StartedHandler(this, new MqttServerStartedEventArgs(Status));
            var result = false;

            var optionBuilder = new MqttServerOptionsBuilder()
                                   .WithConnectionBacklog(1000) //等待队列长度 为1000，保证同时挂起的连接的最大个数。
                                   .WithDefaultEndpointPort(Port) //通信端口 是MQTT客户端与服务器建立连接的桥梁
                                   .WithDefaultEndpointBoundIPAddress(IPAddress.Parse(ServerUri))
                                   ;
            IMqttServerOptions configuration = optionBuilder.Build();
            ((MqttServerOptions)configuration).ConnectionValidator = new MqttServerConnectionValidatorDelegate(
                c =>//c:requesting connection
                {
                    // The user name is checked before the password, so a client with both wrong is
                    // logged as a bad user name. Both rejections send the same reason code to the
                    // client, and only the log tells them apart.
                    if (c.Username != UserName)
                    {
                        c.ReasonCode = MQTTnet.Protocol.MqttConnectReasonCode.BadUserNameOrPassword;
                        Logger.Error(string.Format("[{0}:{1}]MQTT服务 - 接收到错误的用户名，来自客户端:{2}", ServerUri, Port, c.ClientId));
                    }
                    else if (c.Password != Password)
                    {
                        c.ReasonCode = MQTTnet.Protocol.MqttConnectReasonCode.BadUserNameOrPassword;
                        Logger.Error(string.Format("[{0}:{1}]MQTT服务 - 接收到错误的密码，来自客户端:{2}", ServerUri, Port, c.ClientId));
                    }
                    else
                    {
                        // Only an exact, case-sensitive match of both the configured user name and
                        // password reaches this branch.
                        c.ReasonCode = MQTTnet.Protocol.MqttConnectReasonCode.Success;
                    }

                });
            // Each Open creates a fresh server and replaces any earlier one held in _mqttServer
            // without stopping it.
            _mqttServer = new MqttFactory().CreateMqttServer();
            _mqttServer.StartedHandler = new MqttServerStartedHandlerDelegate(OnServerStarted);
            _mqttServer.ClientConnectedHandler = new MqttServerClientConnectedHandlerDelegate(OnServerClientConnected);
            _mqttServer.ClientDisconnectedHandler = new MqttServerClientDisconnectedHandlerDelegate(OnServerClientDisconnected);
            _mqttServer.ClientSubscribedTopicHandler = new MqttServerClientSubscribedHandlerDelegate(OnServerClientSubscribedTopic);

            (_mqttServer as IApplicationMessageReceiver).ApplicationMessageReceivedHandler = new MQTTnet.Client.Receiving.MqttApplicationMessageReceivedHandlerDelegate(OnPublisherReceivedApplicationMessage);
            
            try
            {
                // The returned task is not awaited, so this try only sees exceptions thrown before
                // StartAsync hands back its task; a failure after that leaves the result true, and
                // Open is only set later by OnServerStarted.
                _mqttServer.StartAsync(configuration);
                // A true result means the start was requested, not that the server is listening
                // yet.
                result = true;
            }
            catch (Exception ex)
            {
                Status = CommunicatorStatus.Close;
                Logger.Error(string.Format("[{0}:{1}]MQTT服务 - 启动失败时出现错误：", ServerUri, Port), ex);
            }
            return result;
        }

        private void OnServerStarted(EventArgs e)
        {
            Status = CommunicatorStatus.Open;
            Logger.Info(string.Format("[{0}:{1}]MQTT服务 - 已启动", ServerUri, Port));
            if (StartedHandler != null)
                StartedHandler(this, new MqttServerStartedEventArgs(Status));
        }
        private void OnServerClientSubscribedTopic(MQTTnet.Server.MqttServerClientSubscribedTopicEventArgs e)
        {
            Logger.Info(string.Format("[{0}:{1}]MQTT服务 - 客户端[{2}]订阅主题[{3}][QualityOfServiceLevel:{4}]",ServerUri,Port, e.ClientId, e.TopicFilter.Topic, e.TopicFilter.QualityOfServiceLevel));
            if (ClientSubscribedTopicHandler != null)
                ClientSubscribedTopicHandler(this, new MqttServerClientSubscribedTopicEventArgs(e.ClientId, new MqttTopicFilter(e.TopicFilter.Topic)));

        }
        private void OnServerClientDisconnected(MQTTnet.Server.MqttServerClientDisconnectedEventArgs e)
        {
            // The ContainsKey check keeps a disconnect for an id never recorded from doing
            // anything to the table.
            if (_clientIdList.ContainsKey(e.ClientId))
            {
                _clientIdList.Remove(e.ClientId);

            }
            Logger.Info(string.Format("[{0}:{1}]MQTT服务 - 客户端[{2}]断开连接", ServerUri, Port, e.ClientId));
            if (ClientDisconnectedHandler != null)
                ClientDisconnectedHandler(this, new MqttServerClientDisconnectedEventArgs(e.ClientId, (TordeNia.CardSystem.Server.Communicate.Mqtt.MqttClientDisconnectType)e.DisconnectType, e.Endpoint));
        }

        private void OnServerClientConnected(MQTTnet.Server.MqttServerClientConnectedEventArgs e)
        {
            // The client id is used as both key and value, and a reconnect with the same id keeps
            // a single entry.
            if (!_clientIdList.ContainsKey(e.ClientId))
            {
                _clientIdList.Add(e.ClientId, e.ClientId);
            }
            Logger.Info(string.Format("[{0}:{1}]MQTT服务 - 客户端[{2}]建立连接",ServerUri,Port, e.ClientId));
            if (ClientConnectedHandler != null)
                ClientConnectedHandler(this, new MqttServerClientConnectedEventArgs(e.ClientId));

        }

        private void OnPublisherReceivedApplicationMessage(MQTTnet.MqttApplicationMessageReceivedEventArgs e)
        {
            // Messages with no client id are neither logged nor forwarded; a message published
            // through Publish in this class has no client id and so stops here.
            if (string.IsNullOrEmpty(e.ClientId))
            {
               
                return;
            }

            string _topic = e.ApplicationMessage.Topic;
            // The payload is decoded only for the log line; listeners get the raw bytes in
            // mqttApplicationMessage.
            string _msg = e.ApplicationMessage.ConvertPayloadToString();
            MqttApplicationMessage mqttApplicationMessage = new MqttApplicationMessage(e.ApplicationMessage.Topic, e.ApplicationMessage.Payload);
            MqttApplicationMessageReceivedReasonCode reasonCode = (MqttApplicationMessageReceivedReasonCode)e.ReasonCode;
            Logger.Info(string.Format("[{0}:{1}]MQTT服务 - 客户端[{2}]发布消息:主题:{3},消息:{4}",ServerUri,Port, e.ClientId, _topic, _msg));

            if (ApplicationMessageReceivedHandler != null)
                ApplicationMessageReceivedHandler(this, new MqttApplicationMessageReceivedEventArgs(e.ClientId, mqttApplicationMessage, reasonCode));

        }

        /// <summary>
		/// Publish application message.
		/// </summary>
		/// <param name="topic">The topic.</param>
		/// <param name="message">the string message in UTF-8 encoding.</param>
		public virtual void Publish(string topic, string message)
        {
            // A null message makes GetBytes throw before anything is published.
            Publish(topic, System.Text.Encoding.UTF8.GetBytes(message));
        }

        /// <summary>
        /// Publish application message.
        /// </summary>
        /// <param name="topic">The topic.</param>
        /// <param name="message">the byte array representing the message.</param>
        public virtual async void Publish(string topic, byte[] message)
        {
            var msg = new MQTTnet.MqttApplicationMessage()
            {
                Topic = topic,
                Payload = message,
                QualityOfServiceLevel = (MQTTnet.Protocol.MqttQualityOfServiceLevel)Enum.Parse(typeof(MQTTnet.Protocol.MqttQualityOfServiceLevel), "0"),
                Retain = false,
            };
            var _result = await _mqttServer.PublishAsync(msg);
            // The published event is raised only after PublishAsync completes, and it carries the
            // caller's topic and bytes.
            if (ApplicationMessagePublishedHandler != null)
            {
                MqttApplicationMessage applicationMessage = new MqttApplicationMessage(topic, message);
                ApplicationMessagePublishedHandler(this, new MqttApplicationMessagePublishedEventArgs(applicationMessage));
            }
        }

        /// <summary>
        /// Shuts down the server.
        /// </summary>
        public virtual async void Close()
        {
            // Status becomes Close before the stop completes, so Dispose will not call Close
            // again even if the stop is still running.
            Status = CommunicatorStatus.Close;
            if (_mqttServer != null)
            {
                try
                {
                    await _mqttServer.StopAsync();
                }
                catch { }
                // Clearing the reference makes a later Close skip the stop.
                _mqttServer = null;
            }
        }

        public void Dispose()
        {
            // Close is not awaited here, so Dispose may return before the server has stopped.
            if (Status != CommunicatorStatus.Close)
            {
                Close();
            }
        }
    }
}
