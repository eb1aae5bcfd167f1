using tordenia.os.Util;

namespace tordenia.os.Custom.Valnoto
{
    /// <summary>
    /// Valnoto's settings, read from the "valnoto." appSettings on each access; timeouts are set in seconds and
    /// handed out in milliseconds. Written from its callers (the class was missing).
    /// </summary>
    public class ValnotoConfig
    {
        public static string UploadHostAddress { get { return Config.Get("valnoto.uploadHostAddress") ?? ""; } }
        public static int UploadChargeRecordInterval { get { return Int("valnoto.uploadChargeRecordInterval", 60); } }
        public static int UploadParkingEnterInterval { get { return Int("valnoto.uploadParkingEnterInterval", 60); } }
        public static int UploadParkingLeaveInterval { get { return Int("valnoto.uploadParkingLeaveInterval", 60); } }
        public static int UploadParkingStateInterval { get { return Int("valnoto.uploadParkingStateInterval", 60); } }
        public static int UploadChargeRecordTimeout { get { return Int("valnoto.uploadChargeRecordTimeout", 10) * 1000; } }
        public static int UploadParkingEnterTimeout { get { return Int("valnoto.uploadParkingEnterTimeout", 10) * 1000; } }
        public static int UploadParkingLeaveTimeout { get { return Int("valnoto.uploadParkingLeaveTimeout", 10) * 1000; } }
        public static int UploadParkingStateTimeout { get { return Int("valnoto.uploadParkingStateTimeout", 10) * 1000; } }

        private static int Int(string key, int fallback)
        {
            int value;
            return int.TryParse(Config.Get(key), out value) ? value : fallback;
        }
    }
}
