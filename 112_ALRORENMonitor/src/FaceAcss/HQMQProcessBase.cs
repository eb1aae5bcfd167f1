/*
 * Routes incoming MQTT messages to a subclass handler by topic. Process asks the virtual
 * IsSubscribe whether the topic belongs to this handler, and only then calls the virtual
 * DoProcess. Any other topic returns 1, meaning "continue". The constructor sets a default prefix
 * and response suffix but leaves SubscribeTopicSuffix empty. Until a subclass assigns a non-blank
 * suffix through the protected setters, the base IsSubscribe rejects every topic and the handler
 * stays inactive.
 */
using System;

using System.Diagnostics;
using System.Runtime.CompilerServices;
using System.ServiceModel;
using ALROREN.AM.Entity;
using ALROREN.AM.Unity;
using MELTERIA.Entity;  

using System.Threading;
using ALROREN.AM.BLL;


namespace ALROREN.Monitor.FaceAcss
{
    /// <summary>
    /// 一卡通MQTT消息处理
    /// </summary>
    public abstract class HQMQProcessBase
    {
        #region 属性 
        /// <summary>
        /// 订阅信息主题前缀
        /// </summary>
        public string SubscribeTopicPrefix { get; protected set; }

        /// <summary>
        /// 订阅信息主题后缀
        /// </summary>
        public string SubscribeTopicSuffix { get; protected set; }

        /// <summary>
        /// 订阅响应主题后缀
        /// </summary>
        public string ResponseTopicSuffix { get; protected set; }

        /// <summary>
        /// MQTT客户端对象
        /// </summary>
        public MQTT.MQTTCommunicate MQTTClient { get; protected set; } 
        #endregion


        /// <summary>
        /// 构造函数
        /// </summary> 
        /// <param name="mqttClient">MQTT客户端对象</param>
        public HQMQProcessBase(MQTT.MQTTCommunicate mqttClient)
        {
            // The client is kept only for subclasses; nothing in this base class sends or
            // subscribes through it.
            MQTTClient = mqttClient;
            SubscribeTopicPrefix = "mqtt/face";
            // An empty suffix acts as the "disabled" state that IsSubscribe checks first.
            SubscribeTopicSuffix = "";
            ResponseTopicSuffix = "Ack";
        }

        /// <summary>
        /// 是否订阅主题消息
        /// </summary>
        /// <param name="topic">订阅主题</param>
        /// <returns>订阅返回True,否则返回False</returns>
        public virtual bool IsSubscribe(string topic)
        {
            //订阅后缀为空的情况不启动
            if (string.IsNullOrEmpty(SubscribeTopicSuffix) || string.IsNullOrWhiteSpace(SubscribeTopicSuffix))
            {
                // A blank or whitespace-only SubscribeTopicSuffix switches the handler off for
                // every topic, whatever the prefix.
                return false;
            }
            // The match uses the prefix and ResponseTopicSuffix. SubscribeTopicSuffix only gates
            // above. With the defaults and a non-blank suffix, "mqtt/face/x/Ack" matches and
            // "mqtt/face/x" does not. A null topic throws here.
            return topic.StartsWith(this.SubscribeTopicPrefix) && topic.EndsWith(this.ResponseTopicSuffix);
        }

        /// <summary>
        /// 处理回调
        /// </summary>
        /// <param name="topic">订阅消息主题</param>
        /// <param name="message">订阅消息主题的内容</param>
        /// <returns>0,程序终止,1程序继续执行</returns>
        public int Process(string topic, string message)
        {
            if (this.IsSubscribe(topic))
            {
                // DoProcess's return value is passed straight back, so a subclass decides between
                // 0 (stop) and 1 (continue).
                return this.DoProcess(topic, message);
            }
            // Topics that don't match never reach DoProcess and always report "continue".
            return 1;
        }

        /// <summary>
        /// 处理回调(接口不做实现)
        /// </summary>
        /// <param name="topic">订阅消息主题</param>
        /// <param name="message">订阅消息主题的内容</param>
        /// <returns>0,程序终止,1程序继续执行</returns>
        protected virtual int DoProcess(string topic, string message)
        {
            // The default ignores the message. Subclasses override this to handle matched topics
            // and return 0 to stop.
            return 1;
        }

    }
}
