// Replacement for MQTTnet 3.x message, option and handler types (not served for net48): the members the broker wrapper uses.
using System;
using System.Net;
using System.Text;

namespace MQTTnet.Protocol
{
    public enum MqttQualityOfServiceLevel
    {
        AtMostOnce = 0,
        AtLeastOnce = 1,
        ExactlyOnce = 2
    }

    public enum MqttConnectReasonCode
    {
        Success = 0x00,
        UnspecifiedError = 0x80,
        BadUserNameOrPassword = 0x86,
        NotAuthorized = 0x87
    }
}

namespace MQTTnet
{
    using MQTTnet.Protocol;

    public class MqttApplicationMessage
    {
        public string Topic { get; set; }
        public byte[] Payload { get; set; }
        public MqttQualityOfServiceLevel QualityOfServiceLevel { get; set; }
        public bool Retain { get; set; }
    }

    public static class MqttApplicationMessageExtensions
    {
        public static string ConvertPayloadToString(this MqttApplicationMessage message)
        {
            if (message == null || message.Payload == null) return null;
            return Encoding.UTF8.GetString(message.Payload);
        }
    }

    public enum MqttApplicationMessageReceivedReasonCode
    {
        Success = 0x00
    }

    public class MqttApplicationMessageReceivedEventArgs : EventArgs
    {
        public MqttApplicationMessageReceivedEventArgs(string clientId, MqttApplicationMessage applicationMessage)
        {
            ClientId = clientId;
            ApplicationMessage = applicationMessage;
        }

        /// <summary>The publishing client; null for a message the server itself published.</summary>
        public string ClientId { get; private set; }
        public MqttApplicationMessage ApplicationMessage { get; private set; }
        public MqttApplicationMessageReceivedReasonCode ReasonCode { get; set; }
    }

    public class MqttFactory
    {
        public Server.IMqttServer CreateMqttServer()
        {
            return new Server.MqttServer();
        }
    }
}

namespace MQTTnet.Client.Receiving
{
    public interface IMqttApplicationMessageReceivedHandler
    {
        void Handle(MqttApplicationMessageReceivedEventArgs e);
    }

    public class MqttApplicationMessageReceivedHandlerDelegate : IMqttApplicationMessageReceivedHandler
    {
        private readonly Action<MqttApplicationMessageReceivedEventArgs> _handler;
        public MqttApplicationMessageReceivedHandlerDelegate(Action<MqttApplicationMessageReceivedEventArgs> handler) { _handler = handler; }
        public void Handle(MqttApplicationMessageReceivedEventArgs e) { _handler(e); }
    }
}

namespace MQTTnet.Server
{
    using MQTTnet.Client.Receiving;
    using MQTTnet.Protocol;

    public interface IApplicationMessageReceiver
    {
        IMqttApplicationMessageReceivedHandler ApplicationMessageReceivedHandler { get; set; }
    }

    public interface IMqttServerOptions
    {
        int ConnectionBacklog { get; }
        int Port { get; }
        IPAddress BoundIPAddress { get; }
        IMqttServerConnectionValidator ConnectionValidator { get; }
    }

    public class MqttServerOptions : IMqttServerOptions
    {
        public int ConnectionBacklog { get; set; } = 10;
        public int Port { get; set; } = 1883;
        public IPAddress BoundIPAddress { get; set; } = IPAddress.Any;
        public IMqttServerConnectionValidator ConnectionValidator { get; set; }
    }

    public class MqttServerOptionsBuilder
    {
        private readonly MqttServerOptions _options = new MqttServerOptions();
        public MqttServerOptionsBuilder WithConnectionBacklog(int value) { _options.ConnectionBacklog = value; return this; }
        public MqttServerOptionsBuilder WithDefaultEndpointPort(int value) { _options.Port = value; return this; }
        public MqttServerOptionsBuilder WithDefaultEndpointBoundIPAddress(IPAddress value) { _options.BoundIPAddress = value; return this; }
        public IMqttServerOptions Build() { return _options; }
    }

    public class MqttConnectionValidatorContext
    {
        public string ClientId { get; internal set; }
        public string Username { get; internal set; }
        public string Password { get; internal set; }
        public MqttConnectReasonCode ReasonCode { get; set; }
    }

    public interface IMqttServerConnectionValidator
    {
        void ValidateConnection(MqttConnectionValidatorContext context);
    }

    public class MqttServerConnectionValidatorDelegate : IMqttServerConnectionValidator
    {
        private readonly Action<MqttConnectionValidatorContext> _handler;
        public MqttServerConnectionValidatorDelegate(Action<MqttConnectionValidatorContext> handler) { _handler = handler; }
        public void ValidateConnection(MqttConnectionValidatorContext context) { _handler(context); }
    }

    public enum MqttClientDisconnectType
    {
        Clean,
        NotClean,
        Takeover
    }

    public class MqttTopicFilter
    {
        public string Topic { get; set; }
        public MqttQualityOfServiceLevel QualityOfServiceLevel { get; set; }
    }

    public class MqttServerClientConnectedEventArgs : EventArgs
    {
        public MqttServerClientConnectedEventArgs(string clientId) { ClientId = clientId; }
        public string ClientId { get; private set; }
    }

    public class MqttServerClientDisconnectedEventArgs : EventArgs
    {
        public MqttServerClientDisconnectedEventArgs(string clientId, MqttClientDisconnectType disconnectType, string endpoint)
        {
            ClientId = clientId;
            DisconnectType = disconnectType;
            Endpoint = endpoint;
        }
        public string ClientId { get; private set; }
        public MqttClientDisconnectType DisconnectType { get; private set; }
        public string Endpoint { get; private set; }
    }

    public class MqttServerClientSubscribedTopicEventArgs : EventArgs
    {
        public MqttServerClientSubscribedTopicEventArgs(string clientId, MqttTopicFilter topicFilter)
        {
            ClientId = clientId;
            TopicFilter = topicFilter;
        }
        public string ClientId { get; private set; }
        public MqttTopicFilter TopicFilter { get; private set; }
    }

    public interface IMqttServerStartedHandler { void HandleServerStarted(EventArgs e); }
    public interface IMqttServerClientConnectedHandler { void HandleClientConnected(MqttServerClientConnectedEventArgs e); }
    public interface IMqttServerClientDisconnectedHandler { void HandleClientDisconnected(MqttServerClientDisconnectedEventArgs e); }
    public interface IMqttServerClientSubscribedTopicHandler { void HandleClientSubscribedTopic(MqttServerClientSubscribedTopicEventArgs e); }

    public class MqttServerStartedHandlerDelegate : IMqttServerStartedHandler
    {
        private readonly Action<EventArgs> _h;
        public MqttServerStartedHandlerDelegate(Action<EventArgs> handler) { _h = handler; }
        public void HandleServerStarted(EventArgs e) { _h(e); }
    }

    public class MqttServerClientConnectedHandlerDelegate : IMqttServerClientConnectedHandler
    {
        private readonly Action<MqttServerClientConnectedEventArgs> _h;
        public MqttServerClientConnectedHandlerDelegate(Action<MqttServerClientConnectedEventArgs> handler) { _h = handler; }
        public void HandleClientConnected(MqttServerClientConnectedEventArgs e) { _h(e); }
    }

    public class MqttServerClientDisconnectedHandlerDelegate : IMqttServerClientDisconnectedHandler
    {
        private readonly Action<MqttServerClientDisconnectedEventArgs> _h;
        public MqttServerClientDisconnectedHandlerDelegate(Action<MqttServerClientDisconnectedEventArgs> handler) { _h = handler; }
        public void HandleClientDisconnected(MqttServerClientDisconnectedEventArgs e) { _h(e); }
    }

    public class MqttServerClientSubscribedHandlerDelegate : IMqttServerClientSubscribedTopicHandler
    {
        private readonly Action<MqttServerClientSubscribedTopicEventArgs> _h;
        public MqttServerClientSubscribedHandlerDelegate(Action<MqttServerClientSubscribedTopicEventArgs> handler) { _h = handler; }
        public void HandleClientSubscribedTopic(MqttServerClientSubscribedTopicEventArgs e) { _h(e); }
    }

    public class MqttClientPublishResult
    {
        public int ReceiverCount { get; internal set; }
    }
}
