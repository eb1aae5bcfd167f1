using tordenia.os.Util;

namespace tordenia.os.Custom.Alvono
{
    /// <summary>
    /// Alvono's settings, read from the "alvono." appSettings on each access; timeouts are set in seconds and
    /// handed out in milliseconds. Written from its callers (the class was missing).
    /// </summary>
    public class AlvonoConfig
    {
        public static string UploadParkInOutAddress { get { return Config.Get("alvono.uploadParkInOutAddress") ?? ""; } }
        public static int UploadParkInOutInterval { get { return Int("alvono.uploadParkInOutInterval", 60); } }
        public static int UploadParkInOutTimeout { get { return Int("alvono.uploadParkInOutTimeout", 10) * 1000; } }

        private static int Int(string key, int fallback)
        {
            int value;
            return int.TryParse(Config.Get(key), out value) ? value : fallback;
        }
    }
}
