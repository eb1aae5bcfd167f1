using tordenia.os.Util;

namespace tordenia.os.Custom.PYun
{
    /// <summary>
    /// PYun's settings, read from the "pyun." appSettings on each access; timeouts are set in seconds and
    /// handed out in milliseconds. Written from its callers (the class was missing).
    /// </summary>
    public class PYunConfig
    {
        public static string AppID { get { return Config.Get("pyun.appID") ?? ""; } }
        public static string AppSecret { get { return Config.Get("pyun.appSecret") ?? ""; } }
        public static string ParkID { get { return Config.Get("pyun.parkID") ?? ""; } }
        public static string UploadParkInAddress { get { return Config.Get("pyun.uploadParkInAddress") ?? ""; } }
        public static string UploadParkOutAddress { get { return Config.Get("pyun.uploadParkOutAddress") ?? ""; } }
        public static int UploadParkInInterval { get { return Int("pyun.uploadParkInInterval", 60); } }
        public static int UploadParkOutInterval { get { return Int("pyun.uploadParkOutInterval", 60); } }
        public static int UploadParkInTimeout { get { return Int("pyun.uploadParkInTimeout", 10) * 1000; } }
        public static int UploadParkOutTimeout { get { return Int("pyun.uploadParkOutTimeout", 10) * 1000; } }

        private static int Int(string key, int fallback)
        {
            int value;
            return int.TryParse(Config.Get(key), out value) ? value : fallback;
        }
    }
}
