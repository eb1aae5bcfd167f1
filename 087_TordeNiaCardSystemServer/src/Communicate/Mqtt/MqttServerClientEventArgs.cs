/*
 * Event data a broker raises about its clients: connection, disconnection with its type and
 * endpoint, and subscribing to or unsubscribing from a topic. All types but MqttTopicFilter are
 * read-only once built. A subscription carries a full MqttTopicFilter, while an unsubscription
 * carries only the filter string.
 */
using System;

namespace TordeNia.CardSystem.Server.Communicate.Mqtt
{
    public class MqttServerClientConnectedEventArgs : EventArgs
    {
        public MqttServerClientConnectedEventArgs(string clientId)
        {
            this.ClientId = clientId;
        }

        public string ClientId { get; }
    }

    public class MqttServerClientDisconnectedEventArgs : EventArgs
    {
        public MqttServerClientDisconnectedEventArgs(string clientId, MqttClientDisconnectType disconnectType,string endpoint)
        {
            this.ClientId = clientId;
            this.DisconnectType = disconnectType;
            this.Endpoint = endpoint;
        }

        public string ClientId { get; }
        public MqttClientDisconnectType DisconnectType { get; }
        public string Endpoint { get; }
    }

    public class MqttServerClientSubscribedTopicEventArgs : EventArgs
    {
        public MqttServerClientSubscribedTopicEventArgs(string clientId, MqttTopicFilter topicFilter)
        {
            this.ClientId = clientId;
            this.TopicFilter = topicFilter;
        }

        public string ClientId { get; }
        public MqttTopicFilter TopicFilter { get; }
    }

    public class MqttTopicFilter
    {

        public MqttTopicFilter()
        {

        }

        public MqttTopicFilter(string topic)
        {
            this.Topic = topic;
        }

        public string Topic { get; set; }
        /// <summary>
        /// Nullable so that an option left unset can be told apart from an explicit false; the
        /// parameterless constructor leaves Topic and both options null.
        /// </summary>
        public bool? NoLocal { get; set; }
        public bool? RetainAsPublished { get; set; }
    }

    public class MqttServerClientUnsubscribedTopicEventArgs : EventArgs
    {
        public MqttServerClientUnsubscribedTopicEventArgs(string clientId, string topicFilter)
        {
            this.ClientId = clientId;
            this.TopicFilter = topicFilter;
        }

        public string ClientId { get; }
        public string TopicFilter { get; }
    }
}
