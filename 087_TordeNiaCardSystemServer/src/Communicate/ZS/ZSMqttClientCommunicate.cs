/*
 * Builds an MQTT client transport for face devices. Every constructor chains to the last one,
 * which enables reconnect on close, sets the timeout, and creates one MqttClientConnection bound
 * to this instance. CreatePackageParser supplies ZSLocalPack as the parser for incoming data.
 */
using TordeNia.CardSystem.Server.Communicate.Mqtt;
using TordeNia.CardSystem.Server.Packages;
using TordeNia.CardSystem.Server.Packages.ZS;
using System;
using System.Linq;

namespace TordeNia.CardSystem.Server.Communicate.ZS
{
    public class ZSMqttClientCommunicate : NetworkCommunicate
    {
        /// <summary>
        /// The {0} placeholder is filled with string.Format; for example, clientId "gate1" gives
        /// "face/gate1/response".
        /// </summary>
        public const string DOWN_TOPIC = "face/{0}/request";
        public const string UP_TOPIC_RES = "face/{0}/response";
        public const string UP_TOPIC_REQ = "face/response";
        public const string UP_TOPIC_QR = "qr/response";
        public const string UP_TOPIC_HEART = "heartbeat/response";

        /// <summary>
        /// Uses a timeout of 5000 when none is given.
        /// </summary>
        public ZSMqttClientCommunicate(string serverIP, UInt16 serverPort, string userName, string password, string clientId) : this(serverIP, serverPort, userName, password, clientId, 5000)
        {
        }

        /// <summary>
        /// With no explicit topics, the topic list becomes the single UP_TOPIC_RES formatted with
        /// this clientId.
        /// </summary>
        public ZSMqttClientCommunicate(string serverIP, UInt16 serverPort, string userName, string password, string clientId, int timeout) : this(serverIP, serverPort, userName, password, clientId, new string[] { string.Format(UP_TOPIC_RES, clientId) }, timeout)
        {
        }

        public ZSMqttClientCommunicate(string serverIP, UInt16 serverPort, string userName, string password, string clientId, string[] topics) : this(serverIP, serverPort, userName, password, clientId, topics, 5000)
        {
        }

        public ZSMqttClientCommunicate(string serverIP, UInt16 serverPort, string userName, string password, string clientId, string[] topics, int timeout)
        {
            ReconnectOnClosed = true;
            Timeout = timeout;

            IConnection connection = new MqttClientConnection(this, serverIP, serverPort, userName, password, clientId, topics);
            InitConnection(connection);
            // Connections holds exactly one entry, the same connection passed to InitConnection.
            Connections = Enumerable.Repeat<IConnection>(connection, 1);
        }

        public override IPack CreatePackageParser()
        {
            return new ZSLocalPack();
        }
    }
}
