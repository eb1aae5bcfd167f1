// Stand-in for Apache.NMS and Apache.NMS.ActiveMQ (not served): connections of one process share an
// in-process broker; a queue hands each message to one of its consumers, a topic to all. Nothing leaves the process.
using System;
using System.Collections.Generic;
using System.Threading;
using Apache.NMS.ActiveMQ.Commands;

namespace Apache.NMS
{
    public enum MsgDeliveryMode { Persistent, NonPersistent }

    public enum MsgPriority { Lowest, VeryLow, Low, AboveLow, BelowNormal, Normal, AboveNormal, High, VeryHigh, Highest }

    public enum DestinationType { Queue, Topic, TemporaryQueue, TemporaryTopic }

    public enum AcknowledgementMode { AutoAcknowledge, DupsOkAcknowledge, ClientAcknowledge, Transactional, IndividualAcknowledge }

    public delegate void ExceptionListener(Exception exception);
    public delegate void ConnectionInterruptedListener();
    public delegate void ConnectionResumedListener();
    public delegate void MessageListener(IMessage message);

    public interface IDestination
    {
        DestinationType DestinationType { get; }
        bool IsQueue { get; }
        bool IsTopic { get; }
    }

    public interface IMessage
    {
        IDestination NMSDestination { get; }
    }

    public interface ITextMessage : IMessage
    {
        string Text { get; set; }
    }

    public interface IMessageConsumer : IDisposable
    {
        event MessageListener Listener;
        void Close();
    }

    public interface IMessageProducer : IDisposable
    {
        ITextMessage CreateTextMessage();
        void Send(IMessage message, MsgDeliveryMode deliveryMode, MsgPriority priority, TimeSpan timeToLive);
        void Close();
    }

    public interface ISession : IDisposable
    {
        IMessageConsumer CreateConsumer(IDestination destination);
        IMessageProducer CreateProducer(IDestination destination);
        void Close();
    }

    public interface IConnection : IDisposable
    {
        event ExceptionListener ExceptionListener;
        event ConnectionInterruptedListener ConnectionInterruptedListener;
        event ConnectionResumedListener ConnectionResumedListener;
        bool IsStarted { get; }
        void Start();
        ISession CreateSession();
        void Close();
    }

    public interface IConnectionFactory
    {
        IConnection CreateConnection();
        IConnection CreateConnection(string userName, string password);
    }
}

namespace Apache.NMS.ActiveMQ.Commands
{
    public abstract class ActiveMQDestination : IDestination
    {
        protected ActiveMQDestination(string name) { PhysicalName = name; }
        public string PhysicalName { get; private set; }
        public abstract DestinationType DestinationType { get; }
        public bool IsQueue { get { return DestinationType == DestinationType.Queue || DestinationType == DestinationType.TemporaryQueue; } }
        public bool IsTopic { get { return !IsQueue; } }
        public override string ToString() { return PhysicalName; }
    }

    public class ActiveMQQueue : ActiveMQDestination
    {
        public ActiveMQQueue(string name) : base(name) { }
        public string QueueName { get { return PhysicalName; } }
        public override DestinationType DestinationType { get { return DestinationType.Queue; } }
    }

    public class ActiveMQTopic : ActiveMQDestination
    {
        public ActiveMQTopic(string name) : base(name) { }
        public string TopicName { get { return PhysicalName; } }
        public override DestinationType DestinationType { get { return DestinationType.Topic; } }
    }

    public class ActiveMQTempQueue : ActiveMQQueue
    {
        public ActiveMQTempQueue(string name) : base(name) { }
        public override DestinationType DestinationType { get { return DestinationType.TemporaryQueue; } }
    }

    public class ActiveMQTempTopic : ActiveMQTopic
    {
        public ActiveMQTempTopic(string name) : base(name) { }
        public override DestinationType DestinationType { get { return DestinationType.TemporaryTopic; } }
    }

    public class ActiveMQTextMessage : ITextMessage
    {
        public string Text { get; set; }
        public IDestination NMSDestination { get; internal set; }
    }
}

namespace Apache.NMS.ActiveMQ
{
    internal static class Broker
    {
        private class Destination
        {
            public readonly List<Consumer> Consumers = new List<Consumer>();
            public readonly Queue<ActiveMQTextMessage> Pending = new Queue<ActiveMQTextMessage>();
            public int Next;
        }

        private static readonly Dictionary<string, Destination> Destinations = new Dictionary<string, Destination>();

        private static Destination Get(IDestination destination)
        {
            string key = (destination.IsQueue ? "queue://" : "topic://") + destination;
            Destination d;
            if (!Destinations.TryGetValue(key, out d)) Destinations[key] = d = new Destination();
            return d;
        }

        internal static void Attach(Consumer consumer)
        {
            List<ActiveMQTextMessage> backlog = new List<ActiveMQTextMessage>();
            lock (Destinations)
            {
                Destination d = Get(consumer.Destination);
                d.Consumers.Add(consumer);
                while (d.Pending.Count > 0) backlog.Add(d.Pending.Dequeue());
            }
            foreach (ActiveMQTextMessage message in backlog) consumer.Deliver(message);
        }

        internal static void Detach(Consumer consumer)
        {
            lock (Destinations) Get(consumer.Destination).Consumers.Remove(consumer);
        }

        internal static void Publish(IDestination destination, ActiveMQTextMessage message)
        {
            message.NMSDestination = destination;
            List<Consumer> targets = new List<Consumer>();
            lock (Destinations)
            {
                Destination d = Get(destination);
                if (d.Consumers.Count == 0)
                {
                    // A queue keeps the message for its first consumer; a topic without subscribers drops it.
                    if (destination.IsQueue) d.Pending.Enqueue(message);
                }
                else if (destination.IsQueue)
                {
                    targets.Add(d.Consumers[d.Next++ % d.Consumers.Count]);
                }
                else
                {
                    targets.AddRange(d.Consumers);
                }
            }
            foreach (Consumer consumer in targets) consumer.Deliver(message);
        }
    }

    internal class Consumer : IMessageConsumer
    {
        public Consumer(IDestination destination) { Destination = destination; }
        public IDestination Destination { get; private set; }
        public event MessageListener Listener;

        public void Deliver(ActiveMQTextMessage message)
        {
            // Each message is its own thread-pool work item, so one consumer's messages may run
            // concurrently and out of order. A message arriving while Listener is unset is lost.
            // NMS instead hands a session's messages to the listener one at a time, in order, and
            // holds them until a listener takes them.
            ThreadPool.QueueUserWorkItem(_ => { MessageListener listener = Listener; if (listener != null) listener(message); });
        }

        public void Close() { Broker.Detach(this); }
        public void Dispose() { Close(); }
    }

    internal class Producer : IMessageProducer
    {
        private readonly IDestination _destination;
        public Producer(IDestination destination) { _destination = destination; }
        public ITextMessage CreateTextMessage() { return new ActiveMQTextMessage(); }

        public void Send(IMessage message, MsgDeliveryMode deliveryMode, MsgPriority priority, TimeSpan timeToLive)
        {
            // deliveryMode, priority and timeToLive are ignored, so nothing persists or expires
            // and priority never changes the order. A message not made by CreateTextMessage fails
            // the cast.
            Broker.Publish(_destination, (ActiveMQTextMessage)message);
        }

        public void Close() { }
        public void Dispose() { }
    }

    internal class Session : ISession
    {
        private readonly List<Consumer> _consumers = new List<Consumer>();

        public IMessageConsumer CreateConsumer(IDestination destination)
        {
            Consumer consumer = new Consumer(destination);
            _consumers.Add(consumer);
            Broker.Attach(consumer);
            return consumer;
        }

        public IMessageProducer CreateProducer(IDestination destination) { return new Producer(destination); }

        public void Close() { foreach (Consumer consumer in _consumers) consumer.Close(); }
        public void Dispose() { Close(); }
    }

    internal class Connection : IConnection
    {
        public event ExceptionListener ExceptionListener;
        public event ConnectionInterruptedListener ConnectionInterruptedListener;
        public event ConnectionResumedListener ConnectionResumedListener;
        public bool IsStarted { get; private set; }
        /// <summary>
        /// Delivery here does not wait for Start, unlike NMS, where consumers get messages only
        /// after Start. The three connection events are never raised.
        /// </summary>
        public void Start() { IsStarted = true; }
        public ISession CreateSession() { return new Session(); }
        public void Close() { IsStarted = false; }
        public void Dispose() { Close(); }
    }

    public class ConnectionFactory : IConnectionFactory
    {
        /// <summary>
        /// Both arguments are ignored and no broker is contacted; every connection shares the one
        /// in-process Broker.
        /// </summary>
        public ConnectionFactory(string brokerUri, string clientId) { }
        public IConnection CreateConnection() { return new Connection(); }
        public IConnection CreateConnection(string userName, string password) { return new Connection(); }
    }
}
