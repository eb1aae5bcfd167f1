/*
 * Wraps one M2Mqtt client. Start builds a fresh plain-TCP client, hooks its receive and close
 * events, connects, subscribes every configured topic, reports the outcome through OnStatusChanged
 * and returns 0 or 1. Received payloads are decoded as UTF-8 and raised through OnListening
 * together with their topic. Stop unhooks the handlers before disconnecting. Publish needs a
 * connected client, and every event goes through Raise, which swallows subscriber exceptions.
 */
using System;
using uPLibrary.Networking.M2Mqtt;
using uPLibrary.Networking.M2Mqtt.Messages;

namespace tordenia.os.Util.EMQ
{
    /// <summary>
    /// The customers' MQ processors' connection to their platform's MQTT broker (EMQ): connects with
    /// the EMQConfig settings, subscribes its Topics, and reports status and received messages
    /// through OnStatusChanged and OnListening (status 0 = ok, 1 = failed).
    /// </summary>
    public class EMQCommunicate
    {
        public event EventHandler<EMQCommunicateArgs> OnListening;

        public event EventHandler<EMQCommunicateArgs> OnStatusChanged;

        private MqttClient _mqttClient = null;

        public EMQConfig Config { get; protected set; }

        public EMQCommunicate(EMQConfig config)
        {
            Config = config;
        }

        public int Start()
        {
            int iResult;
            string sMsg;
            try
            {
                // The client connects without TLS, passing no certificates.
                _mqttClient = new MqttClient(Config.ServerUri, Config.ServerPort, false, null, null, MqttSslProtocols.None);
                _mqttClient.MqttMsgPublishReceived += _mqttClient_MqttMsgPublishReceived;
                _mqttClient.ConnectionClosed += _mqttClient_ConnectionClosed;
                // Passing false for clean session asks the broker to keep this ClientId's session
                // and subscriptions across reconnects. The 30 is the keep-alive period in seconds.
                byte code = _mqttClient.Connect(Config.ClientId, Config.ServerUserName, Config.ServerPassword, false, 30);
                if (code == MqttMsgConnack.CONN_ACCEPTED)
                {
                    // With no topics, the client connects without subscribing and still reports
                    // success.
                    if (Config.Topics != null && Config.Topics.Length > 0)
                    {
                        // A new byte array is all zeros, so every topic is subscribed at QoS 0,
                        // one entry per topic.
                        byte[] qos = new byte[Config.Topics.Length];
                        _mqttClient.Subscribe(Config.Topics, qos);
                    }
                    iResult = 0;
                    sMsg = "启动MQ服务成功";
                }
                else
                {
                    iResult = 1;
                    sMsg = "启动MQ服务失败";
                }
            }
            catch (Exception exp)
            {
                iResult = 1;
                // Network errors thrown by Connect end up here and are reported as status 1 with
                // the exception message.
                sMsg = "启动MQ服务异常:" + exp.Message;
            }
            Raise(OnStatusChanged, new EMQCommunicateArgs(iResult, sMsg));
            return iResult;
        }

        public void Stop()
        {
            try
            {
                if (_mqttClient != null)
                {
                    // The handlers are unhooked first, so a closure caused by Stop does not raise
                    // the status-1 lost-connection message.
                    _mqttClient.MqttMsgPublishReceived -= _mqttClient_MqttMsgPublishReceived;
                    _mqttClient.ConnectionClosed -= _mqttClient_ConnectionClosed;
                    if (_mqttClient.IsConnected)
                        _mqttClient.Disconnect();
                }
            }
            catch (Exception) { }
            // Stop always reports status 0, even when Start never ran or Disconnect threw.
            Raise(OnStatusChanged, new EMQCommunicateArgs(0, "停止连接MQ中间件服务"));
        }

        public ushort Publish(string topic, byte[] message)
        {
            // Returns the message id from M2Mqtt, or 0 when there is no connected client and
            // nothing was sent.
            return _mqttClient != null && _mqttClient.IsConnected ? _mqttClient.Publish(topic, message) : (ushort)0;
        }

        private void _mqttClient_ConnectionClosed(object sender, EventArgs e)
        {
            // Only the status is reported; no reconnect is attempted here.
            Raise(OnStatusChanged, new EMQCommunicateArgs(1, "与消息中间件服务连接已断开"));
        }

        private void _mqttClient_MqttMsgPublishReceived(object sender, MqttMsgPublishEventArgs e)
        {
            Raise(OnListening, new EMQCommunicateArgs(0, "接收到订阅消息.", System.Text.Encoding.UTF8.GetString(e.Message), e.Topic));
        }

        private void Raise(EventHandler<EMQCommunicateArgs> handler, EMQCommunicateArgs args)
        {
            try
            {
                // Subscriber exceptions are swallowed, so a failing handler cannot break the
                // client's receive thread or the return of Start and Stop.
                if (handler != null) handler(this, args);
            }
            catch (Exception) { }
        }
    }
}
