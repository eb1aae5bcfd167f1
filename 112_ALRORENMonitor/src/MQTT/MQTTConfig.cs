/*
 * Holds the broker address, credentials, client id, the topics to subscribe with an optional QoS
 * for each, and TLS settings for MQTTCommunicate. The default constructor turns TLS off with no
 * certificates and sets TLS 1.2 as the protocol to use when Secure is turned on.
 */
using uPLibrary.Networking.M2Mqtt;
using System.Security.Cryptography.X509Certificates;

namespace ALROREN.Monitor.MQTT
{
    public class MQTTConfig
    {
        public MQTTConfig()
        {
            Secure = false;
            CACert = null;
            ClientCert = null;
            SSLProtocol = MqttSslProtocols.TLSv1_2;
        }

        public MQTTConfig(string serverUri,int serverPort,string serverUserName,string serverPassword,string clientId):this()
        {
            ServerUri = serverUri;
            ServerPort = serverPort;
            ServerUserName = serverUserName;
            ServerPassword = serverPassword;
            ClientId = clientId;
        }

        public string ServerUri { get; set; }
        public int ServerPort { get; set; }
        public string ServerUserName { get; set; }
        public string ServerPassword { get; set; }
        public string ClientId { get; set; }

        /// <summary>
        /// Subscribed to by index after each accepted connection.
        /// </summary>
        public string[] Topics { get; set; }
        /// <summary>
        /// Parallel to Topics by index; a missing or shorter array falls back to at-most-once.
        /// </summary>
        public byte[] QoSLevels { get; set; }

        public bool Secure { get; set; }
        public X509Certificate CACert { get; set; }
        public X509Certificate ClientCert { get; set; }
        public MqttSslProtocols SSLProtocol { get; set; }

    }
}
