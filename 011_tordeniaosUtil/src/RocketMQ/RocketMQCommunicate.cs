/*
 * Wraps an ONS/RocketMQ client. Start builds factory properties from an MQParameter, creates a
 * push consumer and a producer, starts the producer, then subscribes each SubscribeInfo and starts
 * the consumer. Stop shuts both down, disposes the factory API and clears state, so Restart or a
 * later Start rebuilds everything from the parameter. Publish sends UTF-8 text through the
 * producer. Start, send and failure outcomes go out through OnStatusChanged with status 0 for
 * success and 1 for failure, and GenericReceivedCallBack forwards received messages through
 * OnListening. GlobalErrCode holds the shared numeric result codes.
 */
using System;
using System.Collections.Generic;
using System.Text;
using tordenia.os.Util;
using tordenia.os.Util.ONSMQ;

namespace tordenia.os.Util.RocketMQ
{
    public class RocketMQCommunicate : IMQServiceClient
    {
        /// <summary>
        /// _producer and _consumer are created in Initialize and set back to null by their shutdown
        /// methods, so Publish only works between Start and Stop.
        /// </summary>
        private Producer _producer;//normal
        private OrderProducer _orderproducer;//order
        private PushConsumer _consumer;//normal 
        private OrderConsumer _orderconsumer;//order

        public event EventHandler<RocketMQCommunicateArgs> OnListening = null;
        public event EventHandler<RocketMQCommunicateArgs> OnStatusChanged = null;

        private MQParameter _parameter;
        private ONSFactoryProperty _factoryInfo;
        private ONSFactoryAPI _onsFactoryApi;
        

        public string ServerUri { get; set; }
        public string ParkingCode { get; set; }
        /// <summary>
        /// 所有订阅主体信息列表
        /// </summary>
        public List<SubscribeInfo> SubscribeInfos { get; protected set; }

        public RocketMQCommunicate(MQParameter parameter)
        {
            // The parameter is only read when Start runs, so later changes to it take effect on
            // the next Start or Restart.
            _parameter = parameter;           
            SubscribeInfos = new List<SubscribeInfo>();
        }

        /// <summary>
        /// 初始化，加载Topic信息
        /// </summary>
        private void Initialize()
        {
            // Clearing first keeps a repeated Start from adding the same subscriptions twice.
            SubscribeInfos.Clear();
            if (_parameter.SubscribeInfos != null)
            {
                // Copies the references into this object's own list, so Stop clearing
                // SubscribeInfos leaves _parameter.SubscribeInfos untouched.
                _parameter.SubscribeInfos.ForEach(s => SubscribeInfos.Add(s));
            }


            _onsFactoryApi = ONSFactory.getInstance();
            // Must run before the create calls below, since both the consumer and the producer are
            // built from _factoryInfo.
            GetNormalFactoryInfo();

            _consumer = _onsFactoryApi.createPushConsumer(_factoryInfo);
            _producer = _onsFactoryApi.createProducer(_factoryInfo);
           

        }


        /// <summary>
        /// 启动MQ通信组件
        /// </summary>
        /// <returns></returns>
        public int Start()
        {
            int status = 0;
            string statusMsg = "";

            try
            {
                Initialize();
                #region 启动生产者
                // StartProducer and StartPushConsumer catch their own exceptions and report them
                // with status 1. Only failures in Initialize reach the catch below, so a failed
                // producer start can still be followed by a status 0 event and a return of 0.
                StartProducer();

                #endregion

                #region 启动普通消费者
                StartPushConsumer(SubscribeInfos); 
                #endregion

                status = 0;
                statusMsg = "启动MQ服务成功";
                

            }
            catch (Exception ex)
            {
                status = 1;
                statusMsg = "启动MQ服务异常:" + ex.Message;               
                Logger.GetRoot().Error(statusMsg, ex);

            }

            // Fires exactly once per Start call, after either the success or the failure path.
            if (OnStatusChanged != null)
                OnStatusChanged(this, new RocketMQCommunicateArgs(status, statusMsg));

            return status;
        }

        /// <summary>
        /// 重启RocketMQ通信服务，先停止再启动
        /// </summary>
        /// <returns></returns>
        public int Restart()
        {
            // Stop runs first so the old native producer, consumer and factory are shut down and
            // disposed before Initialize creates new ones.
            Stop();
            return Start();
        }

        /// <summary>
        /// 脱注册，停止消息MQ通信
        /// </summary>
        public void Stop()
        {
            // Each shutdown method catches its own exceptions, so a failure while closing the
            // producer does not keep the consumer from being closed.
            ShutdownProducer();

            ShutdownPushConsumer();

            if (SubscribeInfos != null)
            {
                SubscribeInfos.Clear();
            }

            // The factory API is disposed only after the producer and consumer it created have
            // been released.
            if (_onsFactoryApi != null)
            {
                _onsFactoryApi.Dispose();
                _onsFactoryApi = null;
            }

            // Resetting to null makes GetNormalFactoryInfo create a fresh property object on the
            // next Start.
            _factoryInfo = null;
        }

        /// <summary>
        /// 初始化连接工厂
        /// </summary>
        /// <returns></returns>
        protected ONSFactoryProperty GetNormalFactoryInfo()
        {
            // Reuses an existing object if there is one. Every call overwrites all eight
            // properties, so values always reflect the current _parameter.
            if (_factoryInfo == null)
                _factoryInfo = new ONSFactoryProperty();

            _factoryInfo.setFactoryProperty(ONSFactoryProperty.NAMESRV_ADDR, _parameter.MqAddr);
            _factoryInfo.setFactoryProperty(ONSFactoryProperty.AccessKey, _parameter.MqAccessKey);            
            _factoryInfo.setFactoryProperty(ONSFactoryProperty.SecretKey, _parameter.SecretKey);
            _factoryInfo.setFactoryProperty(ONSFactoryProperty.ConsumerId, _parameter.ConsumerId);
            _factoryInfo.setFactoryProperty(ONSFactoryProperty.ProducerId, _parameter.ProducerId);
            // Values are passed as strings. The timeout is in milliseconds, so 10000 means 10
            // seconds per send, with up to 3 retries.
            _factoryInfo.setFactoryProperty(ONSFactoryProperty.SendMsgTimeoutMillis, "10000");
            _factoryInfo.setFactoryProperty(ONSFactoryProperty.SendMsgRetryTimes, "3");
            // The native client's log directory comes from the config key config.server.MqLog.
            _factoryInfo.setFactoryProperty(ONSFactoryProperty.LogPath, Config.Get("config.server.MqLog"));
            return _factoryInfo;
        }

        /// <summary>
        /// 启动MQ生产者
        /// </summary>
        private void StartProducer()
        {
            try
            {
                _producer.start();                
            }
            catch (Exception ex)
            {
                if (OnStatusChanged != null)
                    OnStatusChanged(this, new RocketMQCommunicateArgs(1, "启动MQ普通消息生产者失败:" + ex.Message));
            }
        }

        /// <summary>
        /// 启动MQ推送消费者
        /// </summary>
        private void StartPushConsumer(List<SubscribeInfo> subscribeInfos)
        {

            try
            {
                // Subscriptions must be registered before start. An exception stops the loop and
                // skips start, leaving the consumer unstarted. An empty list starts a consumer
                // with no subscriptions.
                foreach (var subInfo in subscribeInfos)
                {
                    _consumer.subscribe(subInfo.Topic, subInfo.SubExpression, subInfo.Listener);

                }

                _consumer.start();

                Logger.GetRoot().Info("已启动MQ消息消费者订阅主题");
            }
            catch (Exception ex)
            {
                if (OnStatusChanged != null)
                    OnStatusChanged(this, new RocketMQCommunicateArgs(1, "启动MQ消息消费者订阅主题失败:" + ex.Message));
            }
        } 
       

        /// <summary>
        /// tag must be a Message or null. Any other type makes the cast throw InvalidCastException
        /// before OnListening is raised. The cast only runs when a handler is attached.
        /// </summary>
        public void GenericReceivedCallBack(string textMessage, object tag, int status, string statusMessage)
        {
            if (OnListening != null)
                OnListening(this, new RocketMQCommunicateArgs(status, statusMessage, textMessage, (tordenia.os.Util.ONSMQ.Message)tag));
        }

        /// <summary>
        /// 停止MQ生产者
        /// </summary>
        private void ShutdownProducer()
        {            
            try
            {
                if (_producer != null)
                {
                    // shutdown runs before Dispose. If shutdown throws, _producer stays non-null
                    // and the next Stop tries again. Once it is null, repeat calls do nothing.
                    _producer.shutdown();
                    _producer.Dispose();
                    _producer = null;
                } 
               
            }
            catch (Exception ex)
            {
                Logger.GetRoot().Error("关闭MQ普通消息生产者异常：" + ex.Message, ex);
            }
        }

        /// <summary>
        /// 停止MQ顺序消息生产者
        /// </summary>
        private void ShutdownOrderProducer()
        {
            try
            {
                if (_orderproducer != null)
                {
                    _orderproducer.shutdown();
                    _orderproducer.Dispose();
                    _orderproducer = null;
                }
     
            }
            catch (Exception ex)
            {
                Logger.GetRoot().Error("关闭MQ顺序消息生产者异常：" + ex.Message, ex);
            }
        }

        /// <summary>
        /// 停止MQ普通消息消费者
        /// </summary>
        private void ShutdownPushConsumer()
        {
            try
            {
                if (_consumer != null)
                {
                    _consumer.shutdown();
                    _consumer.Dispose();
                    _consumer = null;
                }                
            }
            catch (Exception ex)
            {
                Logger.GetRoot().Error("关闭MQ普通消息消费者异常:" + ex.Message, ex);
            }
        }

        /// <summary>
        /// 停止MQ顺序消息消费者
        /// </summary>
        private void ShutdownOrderConsumer()
        {
            // Unlike the other shutdown methods there is no try/catch here, so exceptions from
            // shutdown or Dispose reach the caller.
            if (_orderconsumer != null)
            {
                _orderconsumer.shutdown();
                _orderconsumer.Dispose();
                _orderconsumer = null;
            }           
        }

        public int Publish(string topic, string tag, string msgKey, string message)
        {
           // This runs outside the try, so a null message throws ArgumentNullException to the
           // caller instead of returning 1.
           byte[] data = Encoding.UTF8.GetBytes(message); 
           Message msg = new Message();           
           msg.setKey(msgKey);
           msg.setTopic(topic);        
           msg.setTag(tag);
           // The length is in bytes, not characters. For example, "é" encodes to 2 bytes.
           msg.setBody(data, data.Length);

           SendResultONS sendResult = new SendResultONS();
           // "0" serves as the not-sent marker. If send throws, sendResult keeps this value, so
           // the failure event reports messageId=0 and the method returns 1.
           sendResult.setMessageId("0");

            try
            {
                // With no producer (before Start or after Stop), this throws
                // NullReferenceException, which the catch turns into a status 1 event.
                sendResult = _producer.send(msg);

                // A returned id of "0" raises no event at all but still makes the method return 1.
                if (sendResult.getMessageId() != "0")
                {
                    if (OnStatusChanged != null)
                        OnStatusChanged(this, 
                            new RocketMQCommunicateArgs(0, string.Format("发送消息成功:messageId={0}", sendResult.getMessageId()), message));
                }

            }
            catch (Exception ex)
            { 
                if (OnStatusChanged != null)
                        OnStatusChanged(this,
                            new RocketMQCommunicateArgs(1, string.Format("发送消息失败:messageId={0},error={1}", sendResult.getMessageId(), ex.Message), message));
            }
            
           // Returns 0 on success and 1 on failure, the same values as GlobalErrCode.Success and
           // GlobalErrCode.Failed.
           return sendResult.getMessageId() == "0" ? 1 : 0;
        }
    }
}













namespace tordenia.os.Util
{
    /// <summary>
    /// Numeric result codes grouped in bands: 0–3 generic outcomes, 4–10 lookups and rights, 20s
    /// registration, 30s sign and account checks, 50–80 parking, messages and orders, 500s payment,
    /// invoice and visitor cases, 700s parking state and tokens, 800s connection errors.
    /// </summary>
    public class GlobalErrCode
    {
        /// <summary>
        /// Start and Publish return these same two values, 0 and 1.
        /// </summary>
        public const int Success = 0;
        public const int Failed = 1;
        public const int Existed = 2;
        public const int NotExist = 3;

        //基础信息错误码

        public const int AreaNotExist = 4;
        public const int UserNotExist = 5;
        public const int RequestUserNotExist = 6;
        public const int RequestedUserNotExist = 7;
        public const int PropertyManagerNotExist = 8;
        public const int InvalidRequestedUserType = 9;
        public const int NoRight = 10;

        //账户注册错误码

        public const int WaitingForConfirmingEmail = 20;
        public const int WaitingForFinishingRegister = 21;

        //AppKey错误码

        public const int EmptySign = 30;
        public const int InvalidSign = 31;
        public const int RegisteredMobile = 32;
        public const int RegisteredEmail = 33;
        public const int LockedUser = 34;
        public const int InvalidPassword = 35;
        public const int SuspendUser = 36;
        public const int EmptyUser = 37;
        public const int EmptyAppKey = 38;
        public const int EmptyAreaID = 39;        
        public const int MultipleCardOnCardBind = 40;

        //停车错误码

        public const int AlreadyInPark = 50;

        //短信发送

        public const int MsgSended = 60;

        //车辆顶上门

        public const int LockCarMsgNotExist = 61;

        //订单相关

        public const int EmptyOrder = 70;
        public const int EmptyOrderNo = 71;
        public const int NotExistOrder = 72;
        public const int EmptyLicensePlate = 73;

        /// <summary>
        /// 不支持本区域（路边停服务）
        /// </summary>
        public const int InvalidArea = 80;
        
        /// <summary>
        /// 重复交易
        /// </summary>
        public const int RepeatTrade = 511;	
        
        /// <summary>
        /// 支付账户授权加载失败
        /// </summary>
        public const int NoAuth4PayNoPsw = 512;
        
        /// <summary>
        /// 电子发票prepareOpen超时
        /// </summary>
        public const int EInvoiceOpenTimeout = 513;
        
        /// <summary>
        /// 该用户被限制支付
        /// </summary>
        public const int PayLocked = 514;

        /// <summary>
        /// 电子发票open失败
        /// </summary>
        public const int EInvoiceOpenFailure = 515;
        
        /// <summary>
        /// 正在open中，请耐心等待
        /// </summary>
        public const int EInvoiceOpening = 516;

        /// <summary>
        /// 车辆在访客区域的黑名单列表
        /// </summary>
        public const int VisitorInBlacklist = 532;

        /// <summary>
        /// No comment is given for this one; its meaning can only be taken from its name and its
        /// place among the visitor codes.
        /// </summary>
        public const int VisitorSingleDayBooking = 533;

        //不在停车中
        public const int NotInPark = 700;
        /// <summary>
        /// 非当前账户入停车记录
        /// </summary>
        public const int InvalidCardInID = 701;

        /// <summary>
        /// 非有效的出场通知
        /// </summary>
        public const int InvalidParkOutDetail = 710;

        /// <summary>
        /// 有未完成的车位预约申请，不能取消车位预约
        /// </summary>
        public const int ParkBookingApproving = 720;

        /// <summary>
        /// 发送短信次数达到上限
        /// </summary>
        public const int LockedSmsIP = 730;

        public const int DisableRefreshingToken = 740;

        public const int FailedToGetToken = 741;
        
        /// <summary>
        /// 该云通道车牌注册报文未包含有效的人脸数据
        /// </summary>
        public const int EmptyFaceData = 750;

        //连接错误码

        public const int NoResponse = 800;
        public const int NotSupported = 801;
        public const int TcpFailed = 802;

    }
}
