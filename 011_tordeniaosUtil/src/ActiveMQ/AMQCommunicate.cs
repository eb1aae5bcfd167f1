/*
 * Keeps a client connection to an ActiveMQ broker, listens on a set of named queues and sends text
 * messages to queues. Start builds the connection from ServerUri, ClientId and optional
 * credentials. It then opens one session for each entry of ListenDestinations and, for queue
 * entries, a consumer whose messages go to consumer_Listener and out through OnListening.
 * Interruptions, connection errors and failed starts turn on a 2-second timer that calls Restart
 * (Stop, then Start) until a start succeeds. Send and Response check the shared connection and
 * report failures as integer codes, and state changes go out through OnStatusChanged.
 */
using Apache.NMS;
using Apache.NMS.ActiveMQ;
using Apache.NMS.ActiveMQ.Commands;
using System;
using System.Collections.Generic;
using System.Timers;

namespace tordenia.os.Util.ActiveMQ
{
    /// <summary>
    /// ActiveMQ通信实现类
    /// </summary>
    public class AMQCommunicate : IMQServiceClient
    {
        /// <summary>
        /// Rebuilt on every Start from the current ServerUri and ClientId, so property changes take
        /// effect on the next Start or Restart.
        /// </summary>
        private IConnectionFactory _connectionFactory;
        /// <summary>
        /// Null until the first Start; Send and Response return 1 while it is null and 2 while it
        /// exists but is not started.
        /// </summary>
        private IConnection _connection;

        public delegate void DelegateReceiveMessage(ITextMessage message);
        /// <summary>
        /// Raised once for each received text message, with the destination name and the message
        /// itself.
        /// </summary>
        public event EventHandler<AMQCommunicateEventArgs> OnListening = null;
        /// <summary>
        /// Status codes passed with this event: 0 for a successful reconnect or a resumed
        /// connection, 1 for an interruption, 2 for a connection exception, 3 for an exception
        /// during Start.
        /// </summary>
        public event EventHandler<AMQCommunicateEventArgs> OnStatusChanged = null;

        /// <summary>
        /// ActiveMQ Broker链接地址
        /// </summary>
        public string ServerUri { get; set; }

        /// <summary>
        /// ActiveMQ 用户名,可为空，但默认的broker至少需要guest
        /// </summary>
        public string ServerUserName { get; set; }

        /// <summary>
        /// ActiveMQ 密码，可为空，但默认的broker至少需要guest
        /// </summary>
        public string ServerPassword { get; set; }

        /// <summary>
        /// ActiveMQ 客户端ID，可为空
        /// </summary>
        public string ClientId { get; set; }

        /// <summary>
        /// 监听的队列名称，及其对应会话对象
        /// </summary>
        public Dictionary<string, IDestination> ListenDestinations { get; protected set; }
        /// <summary>
        /// One session for each listened destination, keyed like ListenDestinations; filled by
        /// Start and emptied by Stop.
        /// </summary>
        public Dictionary<string, ISession> ConsumerSessions { get; protected set; }
        /// <summary>
        /// Holds consumers only for queue destinations, so it can have fewer entries than
        /// ConsumerSessions.
        /// </summary>
        public Dictionary<string, IMessageConsumer> Consumers { get; protected set; }
        private Timer _restartTimer = null;
        /// <summary>
        /// 构造无参
        /// </summary>
        public AMQCommunicate()
        {
            ConsumerSessions = new Dictionary<string, ISession>();
            ListenDestinations = new Dictionary<string, IDestination>();
            Consumers = new Dictionary<string, IMessageConsumer>();
            // System.Timers.Timer repeats by default, so while enabled it calls Restart every 2000
            // ms until Start succeeds and disables it.
            _restartTimer = new Timer(2000);
            _restartTimer.Enabled = false;
            // Runs on a thread-pool thread. Only success is reported here; a failed restart that
            // threw has already raised code 3 inside Start.
            _restartTimer.Elapsed += (s, e) =>
            {
                int iResult = this.Restart();

                if (this.OnStatusChanged != null)
                    if (this.OnStatusChanged != null && iResult == 0)
                        this.OnStatusChanged(this, new AMQCommunicateEventArgs(0, "重连ActiveMQ服务成功"));
            };
        }

        /// <summary>
        /// 构造使用服务器地址，不使用用户名与密码
        /// </summary>
        /// <param name="serverUri">ActiveMQ Broker链接地址</param>
        public AMQCommunicate(string serverUri)
            : this()
        {
            this.ServerUri = serverUri;
        }

        /// <summary>
        /// 构造使用服务器地址与监听的目标，不使用用户名与密码
        /// </summary>
        /// <param name="serverUri">ActiveMQ Broker链接地址</param>
        /// <param name="destinations">监听的目标</param>
        public AMQCommunicate(string serverUri, Dictionary<string, IDestination> destinations)
            : this(serverUri)
        {
            this.ServerUri = serverUri;
            // Entries are copied into this instance's own dictionary, so the caller's dictionary
            // is not kept. Keys cannot clash because the target starts empty.
            foreach (KeyValuePair<string, IDestination> dest in destinations)
            {
                this.ListenDestinations.Add(dest.Key, dest.Value);
            }
        }

        /// <summary>
        /// 构造使用服务器地址与监听的目标，使用用户名与密码
        /// </summary>
        /// <param name="serverUri">ActiveMQ Broker链接地址</param>
        /// <param name="userName"></param>
        /// <param name="password"></param>
        /// <param name="destinations">监听的目标</param>
        public AMQCommunicate(string serverUri, string userName, string password, Dictionary<string, IDestination> destinations)
            : this(serverUri, destinations)
        {
            this.ServerUserName = userName;
            this.ServerPassword = password;
        }

        /// <summary>
        /// 构造使用服务器地址与监听的目标，使用用户名与密码
        /// </summary>
        /// <param name="serverUri">ActiveMQ Broker链接地址</param>
        /// <param name="userName"></param>
        /// <param name="password"></param>
        /// <param name="clientId">客户端ID，可为空</param>
        /// <param name="destinations">监听的目标</param>
        public AMQCommunicate(string serverUri, string userName, string password, string clientId, Dictionary<string, IDestination> destinations)
            : this(serverUri, destinations)
        {
            // This overload chains to the two-argument constructor, not the four-argument one, so
            // it sets the credentials itself.
            this.ServerUserName = userName;
            this.ServerPassword = password;
            this.ClientId = clientId;
        }

        /// <summary>
        /// 启动
        /// </summary>
        /// <returns>执行的状态，0 表示正常执行，大于0表示出错，包含了错误信息</returns>
        public int Start()
        {
            int iResult = 0;
            try
            {
                _connectionFactory = new ConnectionFactory(this.ServerUri, this.ClientId);

                // With no user name the connection is opened without credentials; the password is
                // then ignored even if set.
                if (string.IsNullOrEmpty(this.ServerUserName))
                {
                    _connection = _connectionFactory.CreateConnection();
                }
                else
                {
                    _connection = _connectionFactory.CreateConnection(ServerUserName, ServerPassword);
                }

                //添加连接状态监听
                _connection.ConnectionInterruptedListener += _connection_ConnectionInterruptedListener;
                // The listeners are attached before Start so that events raised while the
                // connection starts already reach the handlers.
                _connection.ConnectionResumedListener += _connection_ConnectionResumedListener;
                _connection.ExceptionListener += _connection_ExceptionListener;

                _connection.Start();

                if (_connection.IsStarted)
                {
                    // A successful start stops any pending retries.
                    _restartTimer.Enabled = false;
                    iResult = 0;
                    //绑定队列监听
                    foreach (KeyValuePair<string, IDestination> dest in this.ListenDestinations)
                    {
                        // Every destination gets a session, including non-queue ones that never
                        // get a consumer.
                        ISession session = _connection.CreateSession();
                        this.ConsumerSessions.Add(dest.Key, session);
                        // The consumer's queue name comes from the dictionary key, not from the
                        // IDestination value. For example, the key "A" with any queue destination
                        // listens on queue "A".
                        if (dest.Value.IsQueue)
                        {
                            IMessageConsumer queueConsumer = session.CreateConsumer(new ActiveMQQueue(dest.Key));
                            this.Consumers.Add(dest.Key, queueConsumer);
                            queueConsumer.Listener += consumer_Listener;
                        }
                    }
                }
                else
                {
                    // Not started without an exception: no event is raised, but the timer will
                    // retry.
                    iResult = 1;
                    _restartTimer.Enabled = true;
                }
            }
            catch (Exception ex)
            {
                // Sessions or consumers added before the exception stay in the dictionaries;
                // Restart clears them through Stop before the next Start adds them again.
                iResult = 1;
                if (this.OnStatusChanged != null)
                    this.OnStatusChanged(this, new AMQCommunicateEventArgs(3, "启动ActiveMQ客户端服务错误:" + ex.Message));
                _restartTimer.Enabled = true;
            }
            return iResult;
        }

        /// <summary>
        /// 重启，一般用于系统监测到ActiveMQ服务断开后调用
        /// </summary>
        /// <returns>执行的状态，0 表示正常执行，大于0表示出错，包含了错误信息</returns>
        public int Restart()
        {
            // Stop must run first because Start fills the dictionaries with Add, which throws if a
            // key is already present.
            Stop();
            return Start();
        }

        /// <summary>
        /// 停止
        /// </summary>
        public void Stop()
        {
            try
            {
                // Each close has its own try so that one failing consumer or session does not keep
                // the rest from closing.
                foreach (KeyValuePair<string, IMessageConsumer> consumer in this.Consumers)
                {
                    try { consumer.Value.Close(); }
                    catch (Exception) { }
                }
                foreach (KeyValuePair<string, ISession> session in this.ConsumerSessions)
                {
                    try { session.Value.Close(); }
                    catch (Exception) { }
                }
                // Stop disables the timer. When Restart runs from the timer, the following Start
                // turns it back on if it fails.
                _restartTimer.Enabled = false;
                if (_connection != null)
                    _connection.Close();
            }
            catch (Exception)
            { }

            // Cleared outside the try so the dictionaries are empty even when closing throws.
            this.Consumers.Clear();
            this.ConsumerSessions.Clear();
        }

        /// <summary>
        /// 用于发送消息到指定队列
        /// </summary>
        /// <param name="queueName">要监听的队列名称</param>
        /// <param name="msgJsonText">消息序列化后的文本</param>
        /// <param name="mdMode">消息的响应及保存模式,目前可设，请保存默认为好</param>
        /// <returns>执行的状态，0 表示正常执行，大于0表示出错，包含了错误信息</returns>
        public int Send(string queueName, string msgJsonText, MsgDeliveryMode mdMode = MsgDeliveryMode.NonPersistent)
        {
            // Codes: 0 sent, 1 no connection yet, 2 connection not started, 3 exception while
            // creating the session or sending.
            int iResult = 0;
            if (_connection == null)
            {
                iResult = 1;
                return iResult;
            }
            if (!_connection.IsStarted)
            {
                iResult = 2;
                return iResult;
            }

            ISession session = null;
            try
            {
                // Each call opens its own short-lived session and closes it in finally, even if
                // the send fails.
                session = _connection.CreateSession();
                iResult = Send(queueName, msgJsonText, session, mdMode);
            }
            catch (Exception)
            {
                iResult = 3;
            }
            finally
            {
                if (session != null)
                    session.Close();
            }

            return iResult;
        }

        /// <summary>
        /// 用于发送消息到指定队列
        /// </summary>
        /// <param name="queueName">要监听的队列名称</param>
        /// <param name="msgJsonText">消息序列化后的文本</param>
        /// <param name="session">绑定的消息会话</param>
        /// <param name="mdMode">消息的响应及保存模式,目前可设，请保存默认为好</param>
        /// <returns>执行的状态，0 表示正常执行，大于0表示出错，包含了错误信息</returns>
        public int Send(string queueName, string msgJsonText, ISession session, MsgDeliveryMode mdMode = MsgDeliveryMode.NonPersistent)
        {
            int iResult = 0;
            if (_connection == null)
            {
                iResult = 1;
                return iResult;
            }
            if (!_connection.IsStarted)
            {
                iResult = 2;
                return iResult;
            }
            if (session == null)
            {
                // Code 4 is returned only by the overloads that take a caller-supplied session.
                iResult = 4;
                return iResult;
            }

            try
            {
                // A new producer is created for each message and disposed right after the send.
                using (IMessageProducer producer = session.CreateProducer(new ActiveMQQueue(queueName)))
                {
                    ITextMessage textMessage1 = producer.CreateTextMessage();
                    textMessage1.Text = msgJsonText;
                    // Sent with Normal priority, the given delivery mode (non-persistent by
                    // default) and TimeSpan.MinValue as the time to live.
                    producer.Send(textMessage1, mdMode, MsgPriority.Normal, TimeSpan.MinValue);
                }
                iResult = 0;
            }
            catch (Exception)
            {
                iResult = 3;
            }
            return iResult;
        }

        /// <summary>
        /// 指定会话响应消息请求
        /// </summary>
        /// <param name="queueName">要监听的队列名称</param>
        /// <param name="msgJsonText">消息序列化后的文本</param>
        /// <param name="session">绑定的消息会话</param>
        /// <param name="mdMode">消息的响应及保存模式,目前可设，请保存默认为好</param>
        /// <returns>执行的状态，0 表示正常执行，大于0表示出错，包含了错误信息</returns>
        public int Response(string queueName, string msgJsonText, ISession session, MsgDeliveryMode mdMode = MsgDeliveryMode.NonPersistent)
        {
            // Uses the same checks, return codes and send settings as the matching Send overload.
            int iResult = 0;
            if (_connection == null)
            {
                iResult = 1;
                return iResult;
            }
            if (!_connection.IsStarted)
            {
                iResult = 2;
                return iResult;
            }
            if (session == null)
            {
                iResult = 4;
                return iResult;
            }

            try
            {
                using (IMessageProducer producer = session.CreateProducer(new ActiveMQQueue(queueName)))
                {
                    ITextMessage textMessage1 = producer.CreateTextMessage();
                    textMessage1.Text = msgJsonText;
                    producer.Send(textMessage1, mdMode, MsgPriority.Normal, TimeSpan.MinValue);
                }
                iResult = 0;
            }
            catch (Exception)
            {
                iResult = 3;
            }
            return iResult;
        }

        /// <summary>
        /// 响应消息请求
        /// </summary>
        /// <param name="queueName">要监听的队列名称</param>
        /// <param name="msgJsonText">消息序列化后的文本</param>
        /// <param name="mdMode">消息的响应及保存模式,目前可设，请保存默认为好</param>
        /// <returns>执行的状态，0 表示正常执行，大于0表示出错，包含了错误信息</returns>
        public int Response(string queueName, string msgJsonText, MsgDeliveryMode mdMode = MsgDeliveryMode.NonPersistent)
        {
            int iResult = 0;
            if (_connection == null)
            {
                iResult = 1;
                return iResult;
            }
            if (!_connection.IsStarted)
            {
                iResult = 2;
                return iResult;
            }

            ISession session = null;
            try
            {
                session = _connection.CreateSession();
                iResult = Response(queueName, msgJsonText, session, mdMode);
            }
            catch (Exception)
            {
                iResult = 3;
            }
            finally
            {
                if (session != null)
                    session.Close();
            }
            return iResult;
        }

        /// <summary>
        /// A connection exception is reported with code 2 and starts the retry timer if it is not
        /// already running.
        /// </summary>
        private void _connection_ExceptionListener(Exception exception)
        {
            if (this.OnStatusChanged != null)
                this.OnStatusChanged(this, new AMQCommunicateEventArgs(2, "监听ActiveMQ服务异常:" + exception.Message));

            if (!_restartTimer.Enabled)
            {
                this._restartTimer.Enabled = true;
            }
        }

        private void _connection_ConnectionResumedListener()
        {
            // A running restart timer is switched off once the connection resumes.
            if (_restartTimer.Enabled)
            {
                this._restartTimer.Enabled = false;
            }

            if (this.OnStatusChanged != null)
                this.OnStatusChanged(this, new AMQCommunicateEventArgs(0, "恢复连接ActiveMQ服务"));
        }

        /// <summary>
        /// An interruption is reported with code 1 and starts the retry timer, which keeps calling
        /// Restart until the connection is rebuilt.
        /// </summary>
        private void _connection_ConnectionInterruptedListener()
        {
            if (this.OnStatusChanged != null)
                this.OnStatusChanged(this, new AMQCommunicateEventArgs(1, "连接ActiveMQ服务中断"));

            if (!_restartTimer.Enabled)
            {
                this._restartTimer.Enabled = true;
            }
        }

        private void consumer_Listener(IMessage message)
        {
            try
            {
                // A message that is not a text message fails this cast; the catch below swallows
                // it, so OnListening is not raised for such messages.
                ITextMessage textMessage = (ITextMessage)message;
                IDestination dest = message.NMSDestination;
                string destName = "";
                // The name is taken by destination type. For example, a message from the queue "A"
                // gives destName "A", and unknown types fall back to ToString.
                switch (dest.DestinationType)
                {
                    case DestinationType.TemporaryQueue:
                        destName = ((ActiveMQTempQueue)dest).QueueName;
                        break;
                    case DestinationType.Queue:
                        destName = ((ActiveMQQueue)dest).QueueName;
                        break;
                    case DestinationType.TemporaryTopic:
                        destName = ((ActiveMQTempTopic)dest).TopicName;
                        break;
                    case DestinationType.Topic:
                        destName = ((ActiveMQTopic)dest).TopicName;
                        break;
                    default:
                        destName = dest.ToString();
                        break;
                }

                if (OnListening != null)
                    OnListening(this, new AMQCommunicateEventArgs(destName, "接收到来自" + destName + "的消息", textMessage));
            }
            catch (Exception)
            { }
        }
    }
}
