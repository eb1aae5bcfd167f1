using tordenia.os.Util;

namespace tordenia.os.Custom.Prilafen
{
    /// <summary>
    /// Prilafen's settings, read from the "prilafen." appSettings on each access; timeouts are set in seconds and
    /// handed out in milliseconds. Written from its callers (the class was missing).
    /// </summary>
    public class PrilafenConfig
    {
        public static string PrilafenUploadUrl { get { return Config.Get("prilafen.prilafenUploadUrl") ?? ""; } }
        public static tordenia.os.Util.EMQ.EMQConfig GetEMQConfig
        {
            get
            {
                return new tordenia.os.Util.EMQ.EMQConfig()
                {
                    ServerUri = Config.Get("prilafen.emq.serverUri"),
                    ServerPort = Int("prilafen.emq.serverPort", 1883),
                    ServerUserName = Config.Get("prilafen.emq.serverUserName"),
                    ServerPassword = Config.Get("prilafen.emq.serverPassword"),
                    TopicRoot = Config.Get("prilafen.emq.topicRoot"),
                    ClientId = Config.Get("prilafen.emq.clientId"),
                    Topics = (Config.Get("prilafen.emq.topics") ?? "").Split(new[] { ',' }, System.StringSplitOptions.RemoveEmptyEntries),
                    parkingCode = Config.Get("system.parkID")
                };
            }
        }

        private static int Int(string key, int fallback)
        {
            int value;
            return int.TryParse(Config.Get(key), out value) ? value : fallback;
        }
    }
}
