// Stand-in for the Aliyun ONS (RocketMQ) .NET SDK (not served): producers and push consumers of one process
// meet in an in-process broker; no message leaves the process. The SDK declared these types in the
// namespace its SWIG binding was generated into, tordenia.os.Util.ONSMQ.
using System;
using System.Collections.Generic;
using System.Runtime.InteropServices;
using System.Text;
using System.Threading;

namespace tordenia.os.Util.ONSMQ
{
    public enum Action
    {
        CommitMessage,
        ReconsumeLater
    }

    public class ConsumeContext
    {
    }

    public abstract class MessageListener
    {
        public virtual Action consume(Message message, ConsumeContext context)
        {
            // The return value is never read by this broker, so ReconsumeLater is not retried
            // here, whereas with the ONS SDK it causes redelivery later.
            return Action.CommitMessage;
        }
    }

    public class Message
    {
        private readonly Dictionary<string, string> _userProperties = new Dictionary<string, string>();
        private string _topic, _tag, _key, _body, _msgId;

        public void setTopic(string topic) { _topic = topic; }
        public string getTopic() { return _topic; }
        public void setTag(string tag) { _tag = tag; }
        public string getTag() { return _tag; }
        public void setKey(string key) { _key = key; }
        public string getKey() { return _key; }
        public string getMsgID() { return _msgId; }
        internal void SetMsgID(string msgId) { _msgId = msgId; }

        /// <summary>the body is kept as UTF-8 text, as the SDK hands it to consumers</summary>
        public void setBody(byte[] body, int length) { _body = Encoding.UTF8.GetString(body, 0, length); }
        public string getBody() { return _body; }

        public void putUserProperties(string key, string value) { _userProperties[key] = value; }
        public string getUserProperties(string key)
        {
            string value;
            return _userProperties.TryGetValue(key, out value) ? value : string.Empty;
        }
    }

    public class SendResultONS : IDisposable
    {
        private string _messageId;
        public SendResultONS() { }
        public string getMessageId() { return _messageId; }
        public void setMessageId(string messageId) { _messageId = messageId; }
        public void Dispose() { }
    }

    public class ONSFactoryProperty
    {
        public static string ProducerId = "ProducerId";
        public static string ConsumerId = "ConsumerId";
        public static string AccessKey = "AccessKey";
        public static string SecretKey = "SecretKey";
        public static string NAMESRV_ADDR = "NAMESRV_ADDR";
        public static string SendMsgTimeoutMillis = "SendMsgTimeoutMillis";
        public static string SendMsgRetryTimes = "SendMsgRetryTimes";
        public static string LogPath = "LogPath";

        private readonly Dictionary<string, string> _properties = new Dictionary<string, string>();

        public void setFactoryProperty(string key, string value) { _properties[key] = value; }

        public string getFactoryProperty(string key)
        {
            string value;
            return _properties.TryGetValue(key, out value) ? value : null;
        }
    }

    /// <summary>The in-process broker: subscriptions by topic; a tag expression "*" or "a || b" selects tags.</summary>
    internal static class Broker
    {
        private static readonly List<KeyValuePair<PushConsumer, string[]>> Subscriptions = new List<KeyValuePair<PushConsumer, string[]>>();
        private static long _sequence;

        internal static void Subscribe(PushConsumer consumer) { lock (Subscriptions) Subscriptions.Add(new KeyValuePair<PushConsumer, string[]>(consumer, null)); }

        internal static void Unsubscribe(PushConsumer consumer) { lock (Subscriptions) Subscriptions.RemoveAll(s => s.Key == consumer); }

        internal static SendResultONS Publish(Message message)
        {
            message.SetMsgID(Interlocked.Increment(ref _sequence).ToString("X16"));
            List<PushConsumer> consumers;
            lock (Subscriptions) consumers = Subscriptions.ConvertAll(s => s.Key);
            foreach (PushConsumer consumer in consumers)
            {
                consumer.Deliver(message);
            }
            SendResultONS result = new SendResultONS();
            result.setMessageId(message.getMsgID());
            return result;
        }
    }

    public class Producer : IDisposable
    {
        private bool _started;
        internal Producer() { }
        public void start() { _started = true; }
        public void shutdown() { _started = false; }

        public SendResultONS send(Message msg)
        {
            if (!_started) throw new InvalidOperationException("producer not started");
            // Delivery happens inside send, in this process only, rather than through a remote
            // broker.
            return Broker.Publish(msg);
        }

        public void Dispose() { shutdown(); }
    }

    public class OrderProducer : IDisposable
    {
        private bool _started;
        internal OrderProducer() { }
        public void start() { _started = true; }
        public void shutdown() { _started = false; }

        public SendResultONS send(Message msg, string shardingKey)
        {
            if (!_started) throw new InvalidOperationException("producer not started");
            // The sharding key is ignored here, so messages get no ordering per key, unlike the
            // SDK's order producer.
            return Broker.Publish(msg);
        }

        public void Dispose() { shutdown(); }
    }

    public class PushConsumer : IDisposable
    {
        private readonly List<KeyValuePair<string, KeyValuePair<string, MessageListener>>> _subscriptions =
            new List<KeyValuePair<string, KeyValuePair<string, MessageListener>>>();

        internal PushConsumer() { }

        public void subscribe(string topic, string subExpression, MessageListener listener)
        {
            lock (_subscriptions) _subscriptions.Add(new KeyValuePair<string, KeyValuePair<string, MessageListener>>(topic, new KeyValuePair<string, MessageListener>(subExpression, listener)));
        }

        public void start() { Broker.Subscribe(this); }
        public void shutdown() { Broker.Unsubscribe(this); }
        public void Dispose() { shutdown(); }

        internal void Deliver(Message message)
        {
            List<MessageListener> listeners = new List<MessageListener>();
            lock (_subscriptions)
            {
                foreach (var s in _subscriptions)
                {
                    if (s.Key == message.getTopic() && TagMatches(s.Value.Key, message.getTag())) listeners.Add(s.Value.Value);
                }
            }
            foreach (MessageListener listener in listeners)
            {
                // Consumers run on their own threads, as the SDK's consume threads do.
                ThreadPool.QueueUserWorkItem(_ => listener.consume(message, new ConsumeContext()));
            }
        }

        private static bool TagMatches(string expression, string tag)
        {
            if (string.IsNullOrEmpty(expression) || expression.Trim() == "*") return true;
            foreach (string part in expression.Split(new[] { "||" }, StringSplitOptions.RemoveEmptyEntries))
            {
                if (part.Trim() == tag) return true;
            }
            return false;
        }
    }

    public class OrderConsumer : IDisposable
    {
        internal OrderConsumer() { }
        /// <summary>
        /// Start does nothing here, so an order consumer receives no messages at all.
        /// </summary>
        public void start() { }
        public void shutdown() { }
        public void Dispose() { }
    }

    public class ONSFactoryAPI : IDisposable
    {
        public ONSFactoryAPI(IntPtr cPtr, bool cMemoryOwn) { }
        /// <summary>
        /// The factory properties, such as ProducerId and AccessKey, are ignored here, while the
        /// SDK uses them to reach and authenticate with its service.
        /// </summary>
        public Producer createProducer(ONSFactoryProperty factoryProperty) { return new Producer(); }
        public OrderProducer createOrderProducer(ONSFactoryProperty factoryProperty) { return new OrderProducer(); }
        public PushConsumer createPushConsumer(ONSFactoryProperty factoryProperty) { return new PushConsumer(); }
        public OrderConsumer createOrderConsumer(ONSFactoryProperty factoryProperty) { return new OrderConsumer(); }
        public void Dispose() { }
    }

    /// <summary>The entry points of the SDK's native library that the binding's ONSFactory calls.</summary>
    public static class ONSClient4CPPPINVOKE
    {
        private static readonly object Instance = new object();
        private static GCHandle _instance;

        public static IntPtr ONSFactory_getInstance()
        {
            lock (Instance)
            {
                if (!_instance.IsAllocated) _instance = GCHandle.Alloc(Instance);
                return GCHandle.ToIntPtr(_instance);
            }
        }

        public static void delete_ONSFactory(HandleRef jarg1)
        {
        }
    }
}
