using tordenia.os.Util;

namespace tordenia.os.Custom.ELVOBEX
{
    /// <summary>
    /// ELVOBEX's settings, read from the "elvobex." appSettings on each access; timeouts are set in seconds and
    /// handed out in milliseconds. Written from its callers (the class was missing).
    /// </summary>
    public class ELVOBEXConfig
    {
        public static string Hylx { get { return Config.Get("elvobex.hylx") ?? ""; } }
        public static string Qu { get { return Config.Get("elvobex.qu") ?? ""; } }
        public static string Qymc { get { return Config.Get("elvobex.qymc") ?? ""; } }
        public static int UploadCarInfoInterval { get { return Int("elvobex.uploadCarInfoInterval", 60); } }
        public static int UploadParkInOutInterval { get { return Int("elvobex.uploadParkInOutInterval", 60); } }
        public static int GetCarInfoTimeout { get { return Int("elvobex.getCarInfoTimeout", 10) * 1000; } }
        public static int UploadCarInfoTimeout { get { return Int("elvobex.uploadCarInfoTimeout", 10) * 1000; } }
        public static int UploadParkInOutTimeout { get { return Int("elvobex.uploadParkInOutTimeout", 10) * 1000; } }

        private static int Int(string key, int fallback)
        {
            int value;
            return int.TryParse(Config.Get(key), out value) ? value : fallback;
        }
    }
}
