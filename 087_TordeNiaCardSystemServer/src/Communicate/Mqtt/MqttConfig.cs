/*
 * Settings for MqttClientConnection. The parameterless constructor starts with plain TCP, no CA or
 * client certificate, and TLS 1.2 as the protocol used if Secure is switched on. The five-argument
 * constructor chains to it, so those defaults always apply. Topics and QoSLevels are paired by
 * index when subscribing, and a topic without a QoS entry gets QoS 0.
 */
using System.Security.Cryptography.X509Certificates;
using uPLibrary.Networking.M2Mqtt;

namespace TordeNia.CardSystem.Server.Communicate.Mqtt
{
    public class MqttConfig
    {
        public MqttConfig()
        {
            this.Secure = false;
            this.CACert = null;
            this.ClientCert = null;
            this.SSLProtocol = MqttSslProtocols.TLSv1_2;
        }

        public MqttConfig(string serverUri, int serverPort, string serverUserName, string serverPassword, string clientId)
            : this()
        {
            this.ServerUri = serverUri;
            this.ServerPort = serverPort;
            this.ServerUserName = serverUserName;
            this.ServerPassword = serverPassword;
            this.ClientId = clientId;
        }

        public string ServerUri { get; set; }
        public int ServerPort { get; set; }
        public string ServerUserName { get; set; }
        public string ServerPassword { get; set; }
        public string ClientId { get; set; }
        public string[] Topics { get; set; }
        public byte[] QoSLevels { get; set; }
        public bool Secure { get; set; }
        public X509Certificate CACert { get; set; }
        public X509Certificate ClientCert { get; set; }
        public MqttSslProtocols SSLProtocol { get; set; }
    }
}
