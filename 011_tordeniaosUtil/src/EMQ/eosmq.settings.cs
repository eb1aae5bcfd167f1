/*
 * Holds the settings for an EMQ client as plain properties with no validation or defaults: broker
 * address and port, credentials, client id, a topic root with its list of topics, an access id, a
 * parking code and a key pair.
 */
namespace tordenia.os.Util.EMQ
{
    public class EMQConfig
    {
        private string topicRoot;
        private string accessID;
        private string _parkingCode;
        private string serverUri;
        private int serverPort;
        private string serverUserName;
        private string serverPassword;
        private string clientId;
        private string[] topics;
        private string privateKey;
        private string publicKey;

        public string TopicRoot { get => topicRoot; set => topicRoot = value; }
        public string AccessID { get => accessID; set => accessID = value; }
        /// <summary>
        /// Unlike the other properties this one starts with a lower-case letter, so code that binds
        /// by name must use parkingCode.
        /// </summary>
        public string parkingCode { get => _parkingCode; set => _parkingCode = value; }
        public string ServerUri { get => serverUri; set => serverUri = value; }
        public int ServerPort { get => serverPort; set => serverPort = value; }
        public string ServerUserName { get => serverUserName; set => serverUserName = value; }
        public string ServerPassword { get => serverPassword; set => serverPassword = value; }
        public string ClientId { get => clientId; set => clientId = value; }
        public string[] Topics { get => topics; set => topics = value; }
        public string PrivateKey { get => privateKey; set => privateKey = value; }
        public string PublicKey { get => publicKey; set => publicKey = value; }

        public EMQConfig()
        {

        }
    }
}
