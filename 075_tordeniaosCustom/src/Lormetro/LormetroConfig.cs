using tordenia.os.Util;

namespace tordenia.os.Custom.Lormetro
{
    /// <summary>
    /// Lormetro's settings, read from the "lormetro." appSettings on each access; timeouts are set in seconds and
    /// handed out in milliseconds. Written from its callers (the class was missing).
    /// </summary>
    public class LormetroConfig
    {
        public static string SyncDepInfoAddress { get { return Config.Get("lormetro.syncDepInfoAddress") ?? ""; } }
        public static string SyncEmployeeAddress { get { return Config.Get("lormetro.syncEmployeeAddress") ?? ""; } }
        public static int GetDeviceInterval { get { return Int("lormetro.getDeviceInterval", 60); } }
        public static int UploadDepInfoInterval { get { return Int("lormetro.uploadDepInfoInterval", 60); } }
        public static int UploadEmployeeInterval { get { return Int("lormetro.uploadEmployeeInterval", 60); } }
        public static int SyncDepInfoTimeout { get { return Int("lormetro.syncDepInfoTimeout", 10) * 1000; } }
        public static int SyncEmployeeTimeout { get { return Int("lormetro.syncEmployeeTimeout", 10) * 1000; } }

        private static int Int(string key, int fallback)
        {
            int value;
            return int.TryParse(Config.Get(key), out value) ? value : fallback;
        }
    }
}
