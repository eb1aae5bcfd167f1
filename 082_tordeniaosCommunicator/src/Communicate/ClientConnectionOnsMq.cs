/*
 * Connects a client to an ONS message queue and passes traffic between it and the program's
 * package layer. Open builds a shared producer and push consumer from the normal-message config,
 * subscribes a listener for each configured topic, then marks the connection Connected, starts
 * PackageManager and, if enabled, the health checker, and raises Received with ConnectSuccess or
 * ConnectFailed. The send methods use PackageStreamWriter to write packages through the producer
 * and report results through Sended or OnStatusChanged. PackageManager stores incoming responses
 * and tracks requests, so SendSync can poll for a matching reply and timeouts come back as
 * ResponseTimeouted. Every send checks that Status is Connected, so Open must succeed first; Close
 * and Dispose shut the shared MQ objects down.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.Net.Sockets;
using tordenia.os.Util;
using tordenia.os.Communicator.Packages;
using tordenia.os.Util.ONSMQ;
using tordenia.os.Communicator.HealthCheck;
using System.Threading;
using System.Diagnostics;

namespace tordenia.os.Communicator.Communicate
{
    /// <summary>
    /// 客户端连接对象(基于ONS-MQ协议)
    /// </summary>
    public class ClientConnectionOnsMq : IDisposable, IConnection
    {
        #region 事件定义

        /// <summary>
        /// 数据接收完成事件。
        /// </summary>
        public event EventHandler<ConnectionReceivedEventArgs> Received;

        /// <summary>
        /// 数据发送完成事件。
        /// </summary>
        public event EventHandler<ConnectionSendedEventArgs> Sended;

        /// <summary>
        /// 数据应答超时事件。
        /// </summary>
        public event EventHandler<ConnectionResponseTimeoutedEventArgs> ResponseTimeouted;

        /// <summary>
        /// 连接监测心跳事件。
        /// </summary>
        public event EventHandler<HealthCheckEventArgs> HealthCheck;
        /// <summary>
        /// 普通消息心跳事件。
        /// </summary>
        public event EventHandler<ConnectionReceivedEventArgs> GenericReceived=null;
        /// <summary>
        /// 版本下载进度
        /// </summary>
        public event EventHandler<ConnectionReceivedEventArgs> OnStatusChanged=null;
        #endregion

        /// <summary>
        /// These fields are static, so all instances share them: a later Open on any instance
        /// replaces them, and Close or Dispose on any instance shuts down the same objects. The
        /// order producer and order consumer are only null-checked, shut down or passed on here.
        /// </summary>
        private static Producer _producer;
        private static OrderProducer _orderproducer;
        private static PushConsumer _consumer;
        private static OrderConsumer _orderconsumer;

        /// <summary>
        /// 接收缓冲区
        /// </summary>
        public byte[] MsgBuffer;

        private ONSNormalMsgConfig _normalConfig;
        private ONSFactoryProperty _factoryInfo;

        private static object s_SyncLock = new object();

        #region 属性定义

        /// <summary>
        /// 标识
        /// </summary>
        public string ID { get; set; }

        /// <summary>
        /// 连接状态
        /// </summary>
        public ConnectionStatus Status { get; set; }

        /// <summary>
        /// 重发间隔时间。（单位：毫秒，设置为0时将立即重发。）
        /// </summary>
        public int RetrySendInterval { get; set; }

        /// <summary>
        /// 报文应答超时时间。（设置为0时合并版本将永不超时，设置为大于0的数值时则在应答超时后触发相应事件。）
        /// </summary>
        public int PackageTimeout
        {
            // Holds no copy of its own: reads and writes go straight to PackageManager.Timeout, so
            // they follow whatever object the public PackageManager field holds.
            get { return PackageManager.Timeout; }
            set { PackageManager.Timeout = value; }
        }

        /// <summary>
        /// 应答超时后的重连间隔。（单位：毫秒，设置为0时将立即重连。）
        /// </summary>
        public int ReconnectIntervalOnTimeout { get; set; }

        // 获取远程终端IP地址
        public string RemoteAddress
        {
            get
            {
                // Returns an empty string in every case.
                return "";
            }

        }

        /// <summary>
        /// 健康检测标志
        /// </summary>
        public bool NeedHealthCheck { get; set; }

        /// <summary>
        /// 重试登录次数
        /// </summary>
        public int RetriedLoginNum { get; set; }

        /// <summary>
        /// 是否已登录
        /// </summary>
        public bool HasLogin { get; set; }

        /// <summary>
        /// 是否等待登录应答
        /// </summary>
        private bool HasLoginResponse
        {
            get
            {
                try
                {
                    // If the config lookup or Boolean.Parse throws, for example on text other than
                    // true/false (case ignored), the property yields true.
                    return System.Boolean.Parse(tordenia.os.Util.Config.Get("config.server.hasLoginResponse"));
                }
                catch (Exception)
                {
                    return true;
                }
            }
        }

        protected ONSFactoryProperty FactoryInfo
        {
            get
            {
                // Built once per instance on first read, so later changes to _normalConfig are not
                // seen. _normalConfig must be non-null at that point; Open checks this before
                // creating the producer and consumer. The send timeout of 10000 ms and 3 retries
                // are fixed.
                if (_factoryInfo == null)
                {
                    _factoryInfo = new ONSFactoryProperty();
                    _factoryInfo.setFactoryProperty(ONSFactoryProperty.NAMESRV_ADDR, _normalConfig.MqAddr);
                    _factoryInfo.setFactoryProperty(ONSFactoryProperty.AccessKey, _normalConfig.MqAccessKey);
                    _factoryInfo.setFactoryProperty(ONSFactoryProperty.SecretKey, _normalConfig.SecretKey);
                    _factoryInfo.setFactoryProperty(ONSFactoryProperty.ConsumerId, _normalConfig.UploadConsumerId);
                    _factoryInfo.setFactoryProperty(ONSFactoryProperty.ProducerId, _normalConfig.UploadProducerId);
                    _factoryInfo.setFactoryProperty(ONSFactoryProperty.SendMsgTimeoutMillis,"10000");
                    _factoryInfo.setFactoryProperty(ONSFactoryProperty.SendMsgRetryTimes,"3");
                    _factoryInfo.setFactoryProperty(ONSFactoryProperty.LogPath, tordenia.os.Util.Config.Get("config.server.MqLog"));
                }
                return _factoryInfo;
            }
        }

        private List<SubscribeInfo> _subscribeInfos;
        /// <summary>
        /// Open clears and refills this list, and Close and Dispose clear it; its Count decides
        /// whether Open marks the connection as connected.
        /// </summary>
        public List<SubscribeInfo> SubscribeInfos
        {
            get { return _subscribeInfos; }
            protected set { _subscribeInfos = value; }
        }


        #endregion

        /// <summary>
        /// 报文流读取对象。
        /// </summary>
        public PackageStreamReader Reader = null;

        /// <summary>
        /// 报文管理对象。
        /// </summary>
        public PackageManager PackageManager = null;

        /// <summary>
        /// 连接监测对象。
        /// </summary>
        private IHealthChecker _healthChecker = null;

        /// <summary>
        /// 客户端通讯对象。
        /// </summary>
        public ClientCommunicatorMQ ClientCommunicator = null;

        /// <summary>
        /// 客户端连接对象的构造方法。
        /// </summary>
        /// <param name="clientCommunicator">通讯对象</param>
        /// <param name="normalConfig">普通消息配置</param>
        public ClientConnectionOnsMq(ClientCommunicatorMQ clientCommunicator,ONSNormalMsgConfig normalConfig)
        {
            // ClientCommunicator must be assigned before Reader is built, because the reader takes
            // its parser from GetPackageParser. The Timeouted handler is attached here so request
            // timeouts reach PackageManager_Timeouted.
            this.ClientCommunicator = clientCommunicator;
            _normalConfig = normalConfig;
            MsgBuffer = new byte[CommunicatorUtil.GetMaxReceivedBufferSize()];
            Reader = new PackageStreamReader(ClientCommunicator.GetPackageParser());
            PackageManager = new PackageManager();
            PackageManager.Timeouted += new EventHandler<PackageTimeoutedEventArgs>(PackageManager_Timeouted);

            // Interval, timeout and try count come from ServerConfig; the checker only runs when
            // NeedHealthCheck is true at Open.
            _healthChecker = new HealthChecker(ClientCommunicator, ServerConfig.HealthCheckInterval, ServerConfig.HealthCheckTimeout,ServerConfig.HealthCheckTryNumber);
            _healthChecker.Checked += new EventHandler<HealthCheckEventArgs>(HealthChecker_Checked);
            // Created here so the Clear and Count calls in Open never meet a null list.
            _subscribeInfos = new List<SubscribeInfo>();
        }

        #region 启动连接

        private void StartProducer()
        {
            // Needs CreateProducer to have run first, otherwise _producer may be null.
            _producer.start();
        }

        public void StartPushConsumer(ClientConnectionOnsMq clientConnectionOnsMq, List<SubscribeInfo> subscribeInfos)
        {
            // Every subscription is registered before start is called; Open passes in its freshly
            // built SubscribeInfos.
            foreach (var info in subscribeInfos)
            {
                _consumer.subscribe(info.Topic, info.SubExpression, info.Listener);
            }
            _consumer.start();
        }

        #endregion

        public void ReceivedCallBack(List<Package> packs, RecievedStatus recievedStatus)
        {
            // Passes parsed packages to Received subscribers with this connection as sender; does
            // nothing when no handler is attached.
            if (Received != null) Received(this, new ConnectionReceivedEventArgs(packs, recievedStatus));
        }
        public void GenericReceivedCallBack(string textMessage, object tag, RecievedStatus recievedStatus)
        {
            // Text-message path: wraps the text, tag and status and raises GenericReceived if
            // anyone has subscribed.
            if (GenericReceived != null) GenericReceived(this, new ConnectionReceivedEventArgs(textMessage, tag, recievedStatus));
        }

        /// <summary>
        /// 创建[ONS-MQ]消息消费者对象
        /// </summary>
        private void CreatePushConsumer()
        {
            // The consumer and producer are built from the same FactoryInfo, so they share the
            // name server, keys, group ids and log path.
            _consumer = ONSFactory.getInstance().createPushConsumer(FactoryInfo);
        }

        private void CreateProducer()
        {
            _producer = ONSFactory.getInstance().createProducer(FactoryInfo);
        }

        private void ShutdownProducer()
        {
            // The null checks on these shutdown helpers let Close run even if Open never created
            // the objects.
            if (_producer != null)
                _producer.shutdown();
        }

        private void ShutdownOrderProducer()
        {
            if (_orderproducer != null)
                _orderproducer.shutdown();
        }


        private void shutdownPushConsumer()
        {
            if (_consumer != null)
                _consumer.shutdown();
        }


        private void shutdownOrderConsumer()
        {
            if (_orderconsumer != null)
                _orderconsumer.shutdown();
        }
        #region 连接处理

        /// <summary>
        /// 打开连接（非阻塞型）。
        /// </summary>
        public void Open()
        {
            try
            {
                // When _normalConfig is null nothing is created, and with an empty SubscribeInfos
                // the Count check below also skips, so no Received event is raised.
                if (_normalConfig != null)
                {
                    // The producer is created and started first; the consumer is created now but
                    // only started in StartPushConsumer, after all its subscriptions are in place.
                    CreateProducer();
                    CreatePushConsumer();
                    StartProducer();

                    // parkId sets the tag filters. With parkID "P01", channel sync uses tag
                    // "channel_P01", fee query "fee_P01" and paid notify "pass_P01". The download
                    // topic uses the configured Tag with MyMsgListener. A topic with an empty name
                    // is skipped.
                    string parkId = tordenia.os.Util.Config.Get("system.parkID");
                    SubscribeInfos.Clear();
                    if (!string.IsNullOrEmpty(_normalConfig.TopicDownLoad))
                        SubscribeInfos.Add(new SubscribeInfo() { Listener = new MyMsgListener(this), SubExpression = _normalConfig.Tag, Topic = _normalConfig.TopicDownLoad });
                    if (!string.IsNullOrEmpty(_normalConfig.TopicChannelSync))
                        SubscribeInfos.Add(new SubscribeInfo() { Listener = new GenericMessageListener(this), SubExpression = string.Format("channel_{0}", parkId), Topic = _normalConfig.TopicChannelSync });
                    if (!string.IsNullOrEmpty(_normalConfig.TopicFeeQuery))
                        SubscribeInfos.Add(new SubscribeInfo() { Listener = new GenericMessageListener(this), SubExpression = string.Format("fee_{0}", parkId), Topic = _normalConfig.TopicFeeQuery });
                    if (!string.IsNullOrEmpty(_normalConfig.TopicPaidNotify))
                        SubscribeInfos.Add(new SubscribeInfo() { Listener = new GenericMessageListener(this), SubExpression = string.Format("pass_{0}", parkId), Topic = _normalConfig.TopicPaidNotify });

                    StartPushConsumer(this, SubscribeInfos);
                }

                // Counts as connected only when at least one topic was subscribed. With none, the
                // consumer still starts, but Status is not changed and no event fires.
                if (SubscribeInfos.Count > 0)
                {
                    try
                    {
                        //登入
                        Status = ConnectionStatus.Connected;
                        // Status is already Connected here; the send loops and SendSync's polling
                        // loop all check it.
                        this.PackageManager.Start();
                        // ConnectSuccess is raised before the health checker starts.
                        // NeedHealthCheck must be set before Open for the checker to run.
                        if (Received != null) Received(this, new ConnectionReceivedEventArgs(RecievedStatus.ConnectSuccess));
                        if (NeedHealthCheck && _healthChecker != null)
                        {
                            _healthChecker.Start();
                        }
                    }
                    catch (Exception e)
                    {
                        Logger.GetRoot().Error("启动报文管理时发生错误：", e);
                        if (Received != null) Received(this, new ConnectionReceivedEventArgs(RecievedStatus.ConnectFailed));
                    }
                } 
            }
            catch (Exception e)
            {
                // Catches failures from creating, subscribing or starting the MQ objects and
                // reports them as ConnectFailed.
                Logger.GetRoot().Error("启动[ONS-MQ]连接对象时发生错误：", e);
                if (Received != null) Received(this, new ConnectionReceivedEventArgs(RecievedStatus.ConnectFailed));
            }
        }

        /// <summary>
        /// 以同步方式打开连接（阻塞型）。
        /// </summary>
        public void OpenSync()
        {
        }

        /// <summary>
        /// 关闭连接。
        /// </summary>
        public void Close()
        {
            // Status is set first, so running Send loops stop, late timeouts are ignored in
            // PackageManager_Timeouted and receive errors are no longer reported.
            Status = ConnectionStatus.Close;

            try
            {
                // Each shutdown has its own try, so a failure in the producer shutdown does not
                // stop the consumer shutdown.
                ShutdownProducer();
            }
            catch (Exception e)
            {
                tordenia.os.Util.Logger.GetRoot().Error("销毁[ONS-MQ]普通消息生产者对象时发生错误：", e);
            }
            try
            {
                shutdownPushConsumer();
            }
            catch (Exception e)
            {
                tordenia.os.Util.Logger.GetRoot().Error("销毁[ONS-MQ]普通消息消费者对象时发生错误：", e);
            }

            if (SubscribeInfos != null)
                SubscribeInfos.Clear();
            if (PackageManager != null)
            {
                PackageManager.Close();
            }

            // The checker is closed only if NeedHealthCheck is still true, the same flag that
            // decided whether Open started it.
            if (NeedHealthCheck && _healthChecker != null)
            {
                _healthChecker.Close();
            }
        }

        public void Dispose()
        {
            // Does nothing to the MQ objects unless _producer is set. Both shutdowns share one
            // try, so an exception from the producer skips the consumer shutdown and is logged.
            // Status, PackageManager and the health checker are left as they are.
            if (_producer != null)
            {
                try
                {
                    ShutdownProducer();

                    shutdownPushConsumer();
                }
                catch (Exception e)
                {
                    tordenia.os.Util.Logger.GetRoot().Error("销毁[ONS-MQ]普通消息收发对象时发生错误：", e);
                }
            }
            if (SubscribeInfos != null)
                SubscribeInfos.Clear();
        }
        #endregion

        #region 消息的接收

        /// <summary>
        /// 循环读取数据。
        /// </summary>
        /// <param name="asyncResult"></param>
        private void ReceiveCallBack(IAsyncResult asyncResult)
        {
            // Runs when an asynchronous socket receive finishes; the socket travels in AsyncState.
            // A read of zero bytes means the peer closed, so the connection is closed and no new
            // read is started.
            Socket socket = (Socket)asyncResult.AsyncState;
            int receiveNumber = 0;
            byte[] buffer;

            try
            {
                receiveNumber = socket.EndReceive(asyncResult);
                if (receiveNumber == 0)
                {
                    Logger.GetRoot().Error("由于监测到远程主机已经关闭，所以关闭当前连接。");
                    this.Close();
                    return;
                }

                // Copies the received bytes out because MsgBuffer is handed straight back to the
                // next BeginReceive.
                buffer = new byte[receiveNumber];
                Array.Copy(MsgBuffer, 0, buffer, 0, receiveNumber);

                // Debug logging: with PackFlag off the bytes are logged as spaced hex (0x41 0x42
                // gives "41 42") and as UTF-8; with it on, as text in ServerConfig.EncodingFlag.
                if (!ServerConfig.PackFlag)
                {
                    Logger.GetRoot().Debug(string.Format("接收到报文【字节】：\r\n{0}", BitConverter.ToString(buffer).Replace("-", " ")));
                    Logger.GetRoot().Debug(string.Format("接收到报文【文本】：\r\n{0}", Encoding.UTF8.GetString(buffer)));
                }
                else
                {
                    Logger.GetRoot().Debug(string.Format("接收到报文【文本】：\r\n{0}", Encoding.GetEncoding(ServerConfig.EncodingFlag).GetString(buffer)));
                }

                // The next read is started before this chunk is parsed, so receiving continues
                // while parsing runs.
                socket.BeginReceive(MsgBuffer, 0, MsgBuffer.Length, SocketFlags.None, new AsyncCallback(ReceiveCallBack), socket);
            }
            catch (Exception e)
            {
                // Errors are reported only while Connected, so failures caused by Close stay
                // silent.
                if (Status == ConnectionStatus.Connected)
                {
                    Logger.GetRoot().Error("接收报文时发生错误：", e);
                    if (Received != null) Received(this, new ConnectionReceivedEventArgs(RecievedStatus.Failed));
                }

                return;
            }

            List<Package> packages = null;
            RecievedStatus recievedStatus = RecievedStatus.Success;
            // Any data received counts as a sign of life and resets the health checker.
            if (NeedHealthCheck && _healthChecker != null)
            {
                _healthChecker.Reset();
            }

            try
            {
                // Responses (IsRequest false) are saved in PackageManager, where SendSync and
                // TakeRequest look them up; requests are passed on only through Received.
                packages = Reader.ReadPackage(buffer, buffer.Length);
                if (packages != null)
                {
                    foreach (Package p in packages)
                    {
                        if (!p.IsRequest)
                        {
                            PackageManager.Save(p);
                        }
                    }
                }
            }
            catch (PackageException pe)
            {
                if (ServerConfig.PackFlag)
                {
                    Logger.GetRoot().Error(string.Format("接收到异常报文：\r\n{0}", Encoding.GetEncoding(tordenia.os.Util.Config.Get("config.server.Encoding")).GetString(buffer)));
                }
                else
                    Logger.GetRoot().Error(string.Format("接收到异常报文：\r\n{0}", BitConverter.ToString(buffer).Replace("-", " ")));

                // Clears the reader's stored bytes so bad data is not joined to the next chunk.
                Reader._msgBuffer = null;
                packages = new List<Package>();
                // With PackFlag on, the raw bytes become an ExceptionPackage and nothing is sent
                // back. Otherwise an error package carrying pe.ErrorCode is also sent to topic
                // "ERROR", tag "ERROR", message type 2.
                if (ServerConfig.PackFlag)
                    packages.Add(new ExceptionPackage(buffer));
                else
                {
                    packages.Add(new ExceptionPackage(pe.ErrorCode, buffer, 0));
                    Send(packages, "ERROR", "ERROR",  2);
                }
                recievedStatus = RecievedStatus.Failed;

                Logger.GetRoot().Error(pe);
            }
            catch (Exception e)
            {
                // If ReadPackage itself threw, packages stays null and no Received event fires. If
                // the throw came later, while saving, the packages already read are still raised
                // with Success.
                Reader._msgBuffer = null;
                Logger.GetRoot().Error("解析接收到的报文时发生错误。", e);
            }

            if (packages != null && Received != null)
            {
                Received(this, new ConnectionReceivedEventArgs(packages, recievedStatus));
            }
        }
        #endregion

        #region 消息的发送

        /// <summary>
        /// 发送单个报文。
        /// </summary>
        /// <param name="package">报文</param>
        public void Send(Package package, string topic, string tag, int msgType)
        {
            // Wraps the single package in a list and uses the default batch size of 0.
            List<Package> packages = new List<Package>();
            packages.Add(package);
            Send(packages, topic, tag, msgType);
        }

        /// <summary>
        /// 发送多个报文。（不支持大报文拆分。）
        /// </summary>
        /// <param name="packages">报文</param>
        public void Send(List<Package> packages, int maxCountOnEverySend = 0)
        {

        }

        /// <summary>
        /// 以同步方式发送报文。
        /// </summary>
        /// <param name="package"></param>
        /// <param name="timeout"></param>
        /// <returns></returns>
        public Package SendSync(Package reqPackage, int timeout = 5000)
        {
            return null;
        }
        #endregion

        /// <summary>
        /// 发送多个报文。（不支持大报文的拆分发送）
        /// </summary>
        /// <param name="packages"></param>
        /// <param name="maxCountOnEverySend"></param>
        public void Send(List<Package> packages, string topic, string tag, int msgType, int maxCountOnEverySend = 0)
        {
            // Walks the writer's batches. Each batch is written through the shared producers; a
            // write status of 0 is success and any other value is a failure. The loop stops as
            // soon as Status leaves Connected.
            PackageStreamWriter writer = new PackageStreamWriter(packages, maxCountOnEverySend);
            int number = 0;
            while (writer.Next())
            {
                if (Status != ConnectionStatus.Connected)
                {
                    break;
                }
                int sendStatus = writer.WritePackage(_producer,_orderproducer,topic, tag, msgType);
                if (sendStatus != 0)
                {
                    // Request packages from a failed write are handed to PackageManager when
                    // PackageTimeout > 0, so an unanswered one later raises ResponseTimeouted.
                    if (PackageTimeout > 0 && writer.SendedPackages[0].IsRequest)
                    {
                        PackageManager.Add(writer.SendedPackages);
                    }

                    number++;
                    // number counts failures across the whole call. With PackageRetryNumber 2, the
                    // first two failures raise Retry with number 1 and 2, and the third raises
                    // Failed. A setting of 0 or less raises Failed on the first failure.
                    if (ServerConfig.PackageConfig.PackageRetryNumber <= 0 || number > ServerConfig.PackageConfig.PackageRetryNumber)
                    {
                        if (Sended != null) Sended(this, new ConnectionSendedEventArgs(writer.SendedPackages, SendStatus.Failed, 0));
                    }
                    else
                    {
                        int s = 0;
                        // Waits in 500 ms steps until RetrySendInterval is reached, so 1200 gives
                        // three sleeps, 1500 ms in all. The wait ends early if Status leaves
                        // Connected, and 0 skips it. NeedRetry is set before the loop calls Next
                        // again.
                        while (RetrySendInterval > 0 && RetrySendInterval > s && Status == ConnectionStatus.Connected)
                        {
                            Thread.Sleep(500);
                            s += 500;
                        }
                        if (Sended != null) Sended(this, new ConnectionSendedEventArgs(writer.SendedPackages, SendStatus.Retry, number));
                        writer.NeedRetry = true;
                    }
                }
                else
                {
                    if (Sended != null) Sended(this, new ConnectionSendedEventArgs(writer.SendedPackages, SendStatus.Success, 0));
                }
            }
        }

        /// <summary>
        /// 发送多个报文（不压入报文等待符合列表，不重试）
        /// </summary>
        /// <param name="packages"></param>
        /// <param name="topic"></param>
        /// <param name="tag"></param>
        /// <param name="msgType"></param>
        /// <param name="maxCountOnEverySend"></param>
        /// <returns></returns>
        public int SendOnce(List<Package> packages, string topic, string tag, int msgType, int maxCountOnEverySend = 0)
        {
            // Returns 0 when all batches are written, 2 if the connection is not Connected, or the
            // writer's nonzero status on the first failed write. It raises no events and registers
            // nothing with PackageManager.
            int returnWriter = 0;
            PackageStreamWriter writer = new PackageStreamWriter(packages, maxCountOnEverySend);
            while (writer.Next())
            {
                if (Status != ConnectionStatus.Connected)
                {
                    returnWriter = 2;//连接未建立
                    break;
                }
                int sendStatus = writer.WritePackage(_producer, _orderproducer, topic, tag, msgType);
                if (sendStatus != 0)
                {
                    returnWriter = sendStatus;//发送失败
                    break;
                }
            }

            return returnWriter;
        }

        /// <summary>
        /// 以同步方式发送报文
        /// </summary>
        /// <param name="reqPackage"></param>
        /// <param name="topic"></param>
        /// <param name="tag"></param>
        /// <param name="msgType"></param>
        /// <param name="timeout"></param>
        /// <returns></returns>
        public Package SendSync(Package reqPackage, string topic, string tag, int msgType, int timeout = 6000)
        {

            // Sends through Send, then polls PackageManager every 10 ms until the timeout; the
            // default 6000 allows up to 600 polls. Returns null on timeout or once Status leaves
            // Connected.
            List<Package> packages = new List<Package>() { reqPackage };
            Package responsePackage = null;
            int time = 0;
            Send(packages, topic, tag, msgType);

            while (Status == ConnectionStatus.Connected && time < timeout)
            {
                Thread.Sleep(10);
                time += 10;
                responsePackage = PackageManager.TakeResponse(reqPackage);
                if (responsePackage != null)
                {
                    break;
                }
            }

            return responsePackage;
        }


        /// <summary>
        /// 扩展发送方法
        /// </summary>
        /// <param name="topic"></param>
        /// <param name="tag"></param>
        /// <param name="msgKey"></param>
        /// <param name="message"></param>
        /// <returns></returns>
        public int SendExt(string topic, string tag, string msgKey, string message)
        {
            // The body is the UTF-8 bytes of message. The result's id starts as "0", so if send
            // throws it stays "0" and the method returns 1. It returns 0 only when the producer
            // gives back an id other than "0".
            byte[] body = Encoding.UTF8.GetBytes(message);
            tordenia.os.Util.ONSMQ.Message msg = new tordenia.os.Util.ONSMQ.Message();
            msg.setKey(msgKey);
            msg.setTopic(topic);
            msg.setTag(tag);
            msg.setBody(body, body.Length);

            SendResultONS sendResult = new SendResultONS();
            sendResult.setMessageId("0");
            try
            {
                sendResult = _producer.send(msg);
                if (sendResult.getMessageId() != "0")
                {
                    if (OnStatusChanged != null) OnStatusChanged(this, new ConnectionReceivedEventArgs(string.Format("发送消息:messageId={0},message={1}", sendResult.getMessageId(), message), msg, RecievedStatus.Success));
                }
            }
            catch (Exception ex)
            {
                if (OnStatusChanged != null) OnStatusChanged(this, new ConnectionReceivedEventArgs(string.Format("发送消息:messageId={0},error={1},message={2}", sendResult.getMessageId(), ex.Message, message), msg, RecievedStatus.Failed));
            }

            return sendResult.getMessageId() == "0" ? 1 : 0;
        }


        #region 报文管理

        public Package TakeRequest(Package resPackage)
        {
            // Passes the response to PackageManager, which finds the matching stored request.
            return PackageManager.TakeRequest(resPackage);
        }

        private void PackageManager_Timeouted(object sender, PackageTimeoutedEventArgs e)
        {
            // Timeouts after Close are ignored. Otherwise the package is removed by its key so it
            // is reported only once, then ResponseTimeouted is raised.
            if (Status == ConnectionStatus.Close) return;

            Logger.GetRoot().Error(string.Format("报文[{0}]应答超时。", e.Package.GetPackageName()));
            PackageManager.Remove(e.Package.PackageKeyValue);
            if (ResponseTimeouted != null) ResponseTimeouted(this, new ConnectionResponseTimeoutedEventArgs(e.Package));
        }
        #endregion

        #region 连接监测

        // 连接监测通讯触发连接监测事件
        private void HealthChecker_Checked(object sender, HealthCheckEventArgs e)
        {
            // Re-raises the checker's event with this connection, not the checker, as the sender.
            if (HealthCheck != null) HealthCheck(this, e);
        }
        #endregion
    }
}
