/*
 * String settings come straight from Config.Get. Numeric settings go through GetInt, which returns
 * the given default when the value is missing or is not an integer. The two timeouts multiply the
 * seconds setting by 1000, so 30 gives 30000. The daily check-record time is split into an hour
 * and a minute by GetTimePart.
 */
using tordenia.os.Util;

namespace tordenia.os.Custom.Syvonex
{
    /// <summary>
    /// The platform's settings, read from appSettings under the "Syvonex." prefix on each access.
    /// </summary>
    public class SyvonexConfig
    {
        public static string Url { get { return Config.Get("Syvonex.Server.Url"); } }
        public static string AccessID { get { return Config.Get("Syvonex.AccessId"); } }
        public static string PrivateKey { get { return Config.Get("Syvonex.PrivateKey"); } }
        public static string ServerPublicKey { get { return Config.Get("Syvonex.ServerPublicKey"); } }

        public static string ParkingCode { get { return Config.Get("Syvonex.ParkingCode"); } }
        public static string ParkingName { get { return Config.Get("Syvonex.ParkingName"); } }
        public static string Address { get { return Config.Get("Syvonex.Address"); } }
        public static string RegionCode { get { return Config.Get("Syvonex.RegionCode"); } }
        public static string AreaCode { get { return Config.Get("Syvonex.AreaCode"); } }
        /// <summary>
        /// PriceType, ParkingLocate and ParkingType read as 0 when they are unset or unparsable,
        /// for example "abc".
        /// </summary>
        public static int PriceType { get { return GetInt("Syvonex.PriceType", 0); } }
        public static string FeeScale { get { return Config.Get("Syvonex.FeeScale"); } }
        public static string OpenTime { get { return Config.Get("Syvonex.OpenTime"); } }
        public static int ParkingLocate { get { return GetInt("Syvonex.ParkingLocate", 0); } }
        public static int ParkingType { get { return GetInt("Syvonex.ParkingType", 0); } }
        public static string BmapX { get { return Config.Get("Syvonex.BmapX"); } }
        public static string BmapY { get { return Config.Get("Syvonex.BmapY"); } }
        public static string GmapX { get { return Config.Get("Syvonex.GmapX"); } }
        public static string GmapY { get { return Config.Get("Syvonex.GmapY"); } }
        public static int TotalBerthNum { get { return GetInt("Syvonex.TotalBerthNum", 0); } }
        public static int OpenBerthNum { get { return GetInt("Syvonex.OpenBerthNum", 0); } }

        /// <summary>
        /// 上传超时 (setting in seconds, given in milliseconds; 10000 when unset)
        /// </summary>
        public static int UloadHeartbeatTimeout { get { return GetInt("Syvonex.Upload.TimeOut", 10) * 1000; } }

        /// <summary>
        /// 流水号下载超时 (setting in seconds, given in milliseconds; 10000 when unset)
        /// </summary>
        public static int DownUIDTimeout { get { return GetInt("Syvonex.DownUID.TimeOut", 10) * 1000; } }

        // the upload loops' settings ClientCommunicatorSyvonex (017) reads, in seconds, on the pattern of the sibling
        // customers' configs (Zenrerio, Eltelix): 5 for the record uploads, 600 for the heartbeat, the check-record time "2:10"
        public static int UploadCarInDataInterval { get { return GetInt("Syvonex.Upload.CarIn.Interval", 5); } }
        public static int UploadCarOutDataInterval { get { return GetInt("Syvonex.Upload.CarOut.Interval", 5); } }
        public static int UploadPayRecordInterval { get { return GetInt("Syvonex.Upload.PayRecord.Interval", 5); } }
        public static int UploadHeartbeatInterval { get { return GetInt("Syvonex.Upload.Heartbeat.Interval", 600); } }
        /// <summary>
        /// Hour and minute both read the "Syvonex.Upload.CheckRecord.Time" setting. "3:45" gives
        /// hour 3 and minute 45; an unset value gives 2 and 10.
        /// </summary>
        public static int UploadCheckRecordTimeHour { get { return GetTimePart(0, 2); } }
        public static int UploadCheckRecordTimeMinute { get { return GetTimePart(1, 10); } }

        private static int GetTimePart(int index, int defaultValue)
        {
            // A null setting becomes "", so Split still returns one empty part. Anything without
            // exactly one colon, such as "3" or "1:2:3", fails the length test and returns the
            // default. Each part is parsed on its own, so "x:45" gives the default hour but minute
            // 45.
            string[] parts = (Config.Get("Syvonex.Upload.CheckRecord.Time") ?? "").Split(':');
            int value;
            return parts.Length == 2 && int.TryParse(parts[index], out value) ? value : defaultValue;
        }

        private static int GetInt(string key, int defaultValue)
        {
            int value;
            // int.TryParse returns false for null, so a missing key also takes the default.
            return int.TryParse(Config.Get(key), out value) ? value : defaultValue;
        }
    }
}
