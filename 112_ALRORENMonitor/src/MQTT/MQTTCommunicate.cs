/*
 * Wraps an M2Mqtt client that connects to a broker, subscribes to the configured topics and
 * publishes messages. It reports connection state and received messages through two events. Start
 * builds a new client, hooks its four events and connects. When the broker accepts, a background
 * thread subscribes to the topics; otherwise a 10-second timer calls Restart, which is Stop
 * followed by Start, until a connection is accepted. A closed connection re-enables the same
 * timer, and Stop disables it. Every event raise sits in a try block, so exceptions thrown by
 * subscribers do not propagate into the client or the caller.
 */
using System;
using System.Text;
using uPLibrary.Networking.M2Mqtt;
using uPLibrary.Networking.M2Mqtt.Messages;
using System.Threading;
using ALROREN.AM.Unity;
using System.Timers;
using System.Configuration;

namespace ALROREN.Monitor.MQTT
{
    public class MQTTCommunicate
    {

        /// <summary>
        /// Raised for each received publish, carrying the UTF-8 decoded payload text and the topic
        /// it arrived on.
        /// </summary>
        public event EventHandler<MQTTCommunicateArgs> OnListening;

        /// <summary>
        /// Raised with code 0 for success or informational changes and code 1 for failed starts or
        /// a closed connection, together with a message.
        /// </summary>
        public event EventHandler<MQTTCommunicateArgs> OnStatusChanged;

        /// <summary>
        /// Null until the first Start; each Start replaces it with a new client.
        /// </summary>
        private MqttClient _mqttClient = null;

        /// <summary>
        /// Start reads every connection setting from here, so it must be set first. The
        /// parameterless constructor leaves it null, and the protected setter means only this class
        /// or a subclass can fill it in.
        /// </summary>
        public MQTTConfig Config { get; protected set; }

        private static MQTTCommunicate _singletonInstance = null;
        /// <summary>
        /// Uses double-checked locking: the outer null test skips the lock once the instance
        /// exists, and the inner test stops two threads that both passed the outer test from each
        /// building an instance. Settings come from appSettings. Topics are split on commas with
        /// empty entries dropped, so "a,,b" gives two topics, "a" and "b".
        /// </summary>
        public static MQTTCommunicate SingletonInstance
        {
            get
            {
                if (_singletonInstance == null)
                {
                    lock (_lockSingleton)
                    {
                        if (_singletonInstance == null)
                        {
                            string[] settings = ConfigurationManager.AppSettings.AllKeys;
                            string serverUri = ConfigurationManager.AppSettings["mqttServerUri"];
                            int port = Convert.ToInt32(ConfigurationManager.AppSettings["mqttServerPort"]);
                            string userName = ConfigurationManager.AppSettings["mqttUserName"];
                            string password = ConfigurationManager.AppSettings["mqttPassword"];
                            string clientId = ConfigurationManager.AppSettings["mqttClientId"];
                            string topics = ConfigurationManager.AppSettings["mqttTopics"];
                            _singletonInstance = new MQTTCommunicate(new MQTTConfig(serverUri, port, userName, password, clientId)
                                                                    { Topics = topics.Split(new string[]{","}, StringSplitOptions.RemoveEmptyEntries) });
                        }
                    }
                }
                return _singletonInstance;
            }
        }

        private static object _lockSingleton = new object();

        /// <summary>
        /// Retry timer that is enabled after a failed Start, after an exception in Start, or after
        /// ConnectionClosed. Stop and a successful Start disable it.
        /// </summary>
        private readonly System.Timers.Timer _restartTimer = null;

        public MQTTCommunicate()
        {
            // The interval is 10 * 1000 ms, or 10 s. The timer starts disabled so that no
            // reconnect runs before Start.
            _restartTimer = new System.Timers.Timer(10 * 1000);
            _restartTimer.Enabled = false;
            // Runs on a timer thread. Only a restart result of 0 raises the reconnect-success
            // status. A failure has already been reported by Start, which also re-enabled the
            // timer for another attempt 10 s later.
            _restartTimer.Elapsed += (s, e) =>
                {
                    int iResult = Restart();
                    try
                    {
                        if (OnStatusChanged != null)
                            if (OnStatusChanged != null && iResult == 0)
                                OnStatusChanged(this, new MQTTCommunicateArgs(0, "重连MQ中间件服务成功"));
                    }
                    catch (Exception) { }
                };
        }

        /// <summary>
        /// Builds the configuration from separate values; Secure, the certificates and the SSL
        /// protocol keep the MQTTConfig defaults.
        /// </summary>
        public MQTTCommunicate(string serverUri, int port, string userName, string password, string clientId,string[] topics)
            :this()
        {
            var config = new MQTTConfig(serverUri, port, userName, password, clientId);
            config.Topics = topics;
            Config = config;
        }

        public MQTTCommunicate(MQTTConfig config):this()
        {
            Config = config;
        }

        /// <summary>
        /// 启动服务
        /// </summary>
        /// <returns></returns>
        public int Start()
        {
            // Returns 0 when the broker accepts the connection and 1 on refusal or exception; sMsg
            // becomes the status text.
            int iResult = 0;
            string sMsg = "";
            try
            {
                // Disconnects a client from an earlier Start before building its replacement.
                if (_mqttClient != null && _mqttClient.IsConnected)
                {
                    _mqttClient.Disconnect();
                }
                _mqttClient = new MqttClient(Config.ServerUri, Config.ServerPort,
                                            Config.Secure, Config.CACert, Config.ClientCert, Config.SSLProtocol);
                _mqttClient.MqttMsgPublishReceived += new MqttClient.MqttMsgPublishEventHandler(_mqttClient_MqttMsgPublishReceived);
                _mqttClient.ConnectionClosed += new MqttClient.ConnectionClosedEventHandler(_mqttClient_ConnectionClosed);
                _mqttClient.MqttMsgSubscribed += new MqttClient.MqttMsgSubscribedEventHandler(_mqttClient_MqttMsgSubscribed);
                _mqttClient.MqttMsgUnsubscribed += new MqttClient.MqttMsgUnsubscribedEventHandler(_mqttClient_MqttMsgUnsubscribed);
                // Connects with cleanSession false and a 30-second keep-alive period; the broker's
                // CONNACK return code comes back in iResult.
                iResult = _mqttClient.Connect(Config.ClientId, Config.ServerUserName, Config.ServerPassword, false, 30);
                if (iResult == (int)MqttMsgConnack.CONN_ACCEPTED)
                {
                    _restartTimer.Enabled = false;
                    iResult = 0;
                    sMsg = "启动MQ服务成功";
                    // Subscribing on a background thread lets Start return as soon as the
                    // connection is accepted. Each topic is subscribed on its own, and a failure
                    // on one topic is swallowed so the loop moves on to the next.
                    Thread t = new Thread((status) =>
                        {
                            int topicNum = Config.Topics == null ? 0 : Config.Topics.Length;
                            for (int i = 0; i < topicNum; i++)
                            {
                                try
                                {
                                    // The QoS is taken from QoSLevels by the same index as the
                                    // topic. For example, with three topics and a single QoS
                                    // entry, topic 0 uses QoSLevels[0] and topics 1 and 2 fall
                                    // back to at-most-once.
                                    byte[] qosLevel = Config.QoSLevels == null || Config.QoSLevels.Length <= i ?
                                   new byte[] { MqttMsgBase.QOS_LEVEL_AT_MOST_ONCE } :
                                   new byte[] { Config.QoSLevels[i] };
                                    // Skips the remaining subscriptions if the connection dropped
                                    // partway through the loop.
                                    if (_mqttClient.IsConnected)
                                        _mqttClient.Subscribe(new string[] { Config.Topics[i] }, qosLevel);
                                }
                                catch
                                {
                                }
                            }
                        });
                    // As a background thread it does not keep the process alive at shutdown.
                    t.IsBackground = true;
                    t.Start(iResult);
                }
                else
                {
                    iResult = 1;
                    // Schedules the next connection attempt through the timer, 10 s from now.
                    _restartTimer.Enabled = true;
                    sMsg = "启动MQ服务失败";
                }
               
            }
            catch (Exception exp)
            {
                iResult = 1;
                // The status message includes the exception's stack trace.
                sMsg = "启动MQ服务异常:" + exp.StackTrace;
                _restartTimer.Enabled = true;
            }
            try
            {
                // Status is raised on both the success and the failure path, after the connection
                // attempt has finished.
                if (OnStatusChanged != null)
                    OnStatusChanged(this, new MQTTCommunicateArgs(iResult, sMsg));
            }
            catch (Exception) { }
            return iResult;
        }

        /// <summary>
        /// 重新启动服务
        /// </summary>
        /// <returns></returns>
        public int Restart()
        {
            // Stop raises its own "stopped" status before Start reports its result, so each
            // restart produces two status events.
            Stop();
            return Start();
        }

        /// <summary>
        /// 停止服务
        /// </summary>
        public void Stop()
        {
            try
            {
                // The timer is disabled first; if the following Start fails, Start enables it
                // again.
                _restartTimer.Enabled = false;
                if (_mqttClient != null)
                {
                    if (_mqttClient.IsConnected)
                        _mqttClient.Disconnect();
                    // Removal works with new delegate instances because delegates that share the
                    // same target and method compare equal.
                    _mqttClient.MqttMsgPublishReceived -= new MqttClient.MqttMsgPublishEventHandler(_mqttClient_MqttMsgPublishReceived);
                    _mqttClient.ConnectionClosed -= new MqttClient.ConnectionClosedEventHandler(_mqttClient_ConnectionClosed);
                    _mqttClient.MqttMsgSubscribed -= new MqttClient.MqttMsgSubscribedEventHandler(_mqttClient_MqttMsgSubscribed);
                    _mqttClient.MqttMsgUnsubscribed -= new MqttClient.MqttMsgUnsubscribedEventHandler(_mqttClient_MqttMsgUnsubscribed);
                }
            }
            catch (Exception) { }
            try
            {
                if (OnStatusChanged != null)
                    OnStatusChanged(this, new MQTTCommunicateArgs(0, "停止连接MQ中间件服务"));
            }
            catch (Exception) { }
        }

        /// <summary>
        /// 发布消息
        /// </summary>
        /// <param name="topic"></param>
        /// <param name="message"></param>
        /// <returns>消息的messageId</returns>
        public ushort Publish(string topic, byte[] message)
        {
            // Publishes with the library's default QoS and returns the message id. When the client
            // is not connected it returns 0 and sends nothing.
            if (_mqttClient.IsConnected)
            {
                return _mqttClient.Publish(topic, message);
            }
            return 0;
        }

        /// <summary>
        /// 发布消息
        /// </summary>
        /// <param name="topic"></param>
        /// <param name="message"></param>
        /// <param name="qosLevel"></param>
        /// <param name="retain"></param>
        /// <returns>消息的messageId</returns>
        public ushort Publish(string topic, byte[] message, byte qosLevel, bool retain)
        {
            // Same as the overload above, but with an explicit QoS level and retain flag.
            if (_mqttClient.IsConnected)
            {
                return _mqttClient.Publish(topic, message, qosLevel, retain);
            }
            return 0;
        }

        /// <summary>
        /// Reports the loss with code 1 and turns on the retry timer, so Restart is attempted every
        /// 10 s until a connection is accepted.
        /// </summary>
        void _mqttClient_ConnectionClosed(object sender, EventArgs e)
        {
            try
            {
                if (OnStatusChanged != null)
                    OnStatusChanged(this, new MQTTCommunicateArgs(1, "与消息中间件服务连接已断开.尝试重连..."));
                _restartTimer.Enabled = true;
            }
            catch (Exception) { }
        }

        void _mqttClient_MqttMsgSubscribed(object sender, uPLibrary.Networking.M2Mqtt.Messages.MqttMsgSubscribedEventArgs e)
        {
            try
            {
                if (OnStatusChanged != null)
                    OnStatusChanged(this, new MQTTCommunicateArgs(0, "订阅主题成功.MessageId=" + e.MessageId));
            }
            catch (Exception) { }
        }

        void _mqttClient_MqttMsgPublishReceived(object sender, uPLibrary.Networking.M2Mqtt.Messages.MqttMsgPublishEventArgs e)
        {
            try
            {
                // The payload is decoded as UTF-8 before it is handed to listeners.
                string strValue = System.Text.Encoding.UTF8.GetString(e.Message);
                if (OnListening != null)
                {
                    OnListening(this, new MQTTCommunicateArgs(0, "接收到订阅消息.", strValue, e.Topic));
                }
            }
            catch (Exception) { }
        }

        void _mqttClient_MqttMsgUnsubscribed(object sender, uPLibrary.Networking.M2Mqtt.Messages.MqttMsgUnsubscribedEventArgs e)
        {
            try
            {
                if (OnStatusChanged != null)
                    OnStatusChanged(this, new MQTTCommunicateArgs(0, "解除订阅主题"));
            }
            catch (Exception) { }
        }
    }
}
