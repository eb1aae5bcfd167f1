/*
 * Exposes the alrirex.* settings as static properties that call Config.Get on every access instead
 * of storing the values. A missing string key yields an empty string. Numeric keys go through Int,
 * and the timeout properties multiply the parsed seconds by 1000.
 */
using tordenia.os.Util;

namespace tordenia.os.Custom.AlriRex
{
    /// <summary>
    /// AlriRex's settings, read from the "alrirex." appSettings on each access; timeouts are set in seconds and
    /// handed out in milliseconds. Written from its callers (the class was missing).
    /// </summary>
    public class AlriRexConfig
    {
        public static string AreaCode { get { return Config.Get("alrirex.areaCode") ?? ""; } }
        public static string Key { get { return Config.Get("alrirex.key") ?? ""; } }
        public static string ParkName { get { return Config.Get("alrirex.parkName") ?? ""; } }
        public static string SignUrl { get { return Config.Get("alrirex.signUrl") ?? ""; } }
        public static string Url { get { return Config.Get("alrirex.url") ?? ""; } }
        public static int STATUS_SUCCESS { get { return Int("alrirex.STATUS_SUCCESS", 0); } }
        /// <summary>
        /// Interval values are returned exactly as parsed, with no unit conversion, unlike the
        /// timeout properties below.
        /// </summary>
        public static int ParkCarsInterval { get { return Int("alrirex.parkCarsInterval", 60); } }
        public static int ParkDevicesInterval { get { return Int("alrirex.parkDevicesInterval", 60); } }
        public static int ParkMonthCarInterval { get { return Int("alrirex.parkMonthCarInterval", 60); } }
        public static int ParkMonthCardInterval { get { return Int("alrirex.parkMonthCardInterval", 60); } }
        public static int ParkMonthFeeModelInterval { get { return Int("alrirex.parkMonthFeeModelInterval", 60); } }
        public static int ParkPayDetailInterval { get { return Int("alrirex.parkPayDetailInterval", 60); } }
        /// <summary>
        /// Seconds are converted here: a setting of 15 returns 15000, and an absent key gives the
        /// 10-second default as 10000.
        /// </summary>
        public static int ParkCarsTimeout { get { return Int("alrirex.parkCarsTimeout", 10) * 1000; } }
        public static int ParkDevicesOutTimeout { get { return Int("alrirex.parkDevicesOutTimeout", 10) * 1000; } }
        public static int ParkMonthCarTimeout { get { return Int("alrirex.parkMonthCarTimeout", 10) * 1000; } }
        public static int ParkMonthCardTimeout { get { return Int("alrirex.parkMonthCardTimeout", 10) * 1000; } }
        public static int ParkMonthFeeModelTimeout { get { return Int("alrirex.parkMonthFeeModelTimeout", 10) * 1000; } }
        public static int ParkPayDetailTimeout { get { return Int("alrirex.parkPayDetailTimeout", 10) * 1000; } }
        public static int ParkSeatsTimeout { get { return Int("alrirex.parkSeatsTimeout", 10) * 1000; } }

        /// <summary>
        /// Parses the raw setting with int.TryParse. An absent key (null), blank text or
        /// non-numeric text such as "10s" all make TryParse fail, so the fallback is returned.
        /// Negative numbers pass through unchanged.
        /// </summary>
        private static int Int(string key, int fallback)
        {
            int value;
            return int.TryParse(Config.Get(key), out value) ? value : fallback;
        }
    }
}
