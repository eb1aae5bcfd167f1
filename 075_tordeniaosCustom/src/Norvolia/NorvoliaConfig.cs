using tordenia.os.Util;

namespace tordenia.os.Custom.Norvolia
{
    /// <summary>
    /// Norvolia's settings, read from the "norvolia." appSettings on each access; timeouts are set in seconds and
    /// handed out in milliseconds. Written from its callers (the class was missing).
    /// </summary>
    public class NorvoliaConfig
    {
        public static string ServerAddress { get { return Config.Get("norvolia.serverAddress") ?? ""; } }
        public static int DownloadUserTimeout { get { return Int("norvolia.downloadUserTimeout", 10) * 1000; } }
        public static int GetTokenTimeout { get { return Int("norvolia.getTokenTimeout", 10) * 1000; } }

        private static int Int(string key, int fallback)
        {
            int value;
            return int.TryParse(Config.Get(key), out value) ? value : fallback;
        }
    }
}
