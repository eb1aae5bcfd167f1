using tordenia.os.Util;

namespace tordenia.os.Custom.Lorratia
{
    public class LorratiaConfig
    {
        public static string STATUS_SUCCESS = "200";
        public static string STATUS_FAILURE = "500";

        /// <summary>
        /// Each setting falls back to a built-in default whenever reading it from configuration
        /// throws.
        /// </summary>
        public static string Server
        {
            get
            {
                try
                {
                    return Config.Get("Lorratia.Server.Url");
                }
                catch
                {
                    return "http://parkplatform.example/api/park/";
                }
            }
        }

        public static string Key
        {
            get
            {
                try
                {
                    return Config.Get("Lorratia.Des.key");
                }
                catch
                {
                    return "CHANGEME";
                }
            }
        }

        public static string ParkCode
        {
            get
            {
                try
                {
                    return Config.Get("Lorratia.ParkCode");
                }
                catch
                {
                    return "P100000195";
                }
            }
        }

        /// <summary>
        /// Kept as text; callers parse it themselves.
        /// </summary>
        public static string ParkLotTotal
        {
            get
            {
                try
                {
                    return Config.Get("Lorratia.ParkLot.Total");
                }
                catch
                {
                    return "80";
                }
            }
        }

        /// <summary>
        /// Heartbeat interval in seconds; the default is 600, that is ten minutes.
        /// </summary>
        public static int UploadHeartBeatInterval
        {
            get
            {
                try
                {
                    return int.Parse(Config.Get("Lorratia.Upload.Heart.interval"));
                }
                catch
                {
                    return 10 * 60;
                }
            }
        }

        public static int UploadCarInAndOutInterval
        {
            get
            {
                try
                {
                    return int.Parse(Config.Get("Lorratia.Upload.InAndOut.interval"));
                }
                catch
                {
                    return 10;
                }
            }
        }

        /// <summary>
        /// The configured value is in seconds and is returned in milliseconds, e.g. 15 becomes
        /// 15000.
        /// </summary>
        public static int UploadHeartBeatTimeout
        {
            get
            {
                try
                {
                    // A value that does not parse, or overflows when multiplied by 1000, falls
                    // back to 10000.
                    return int.Parse(Config.Get("Lorratia.Upload.Heart.timeout")) * 1000;
                }
                catch
                {
                    return 10000;
                }
            }
        }

        public static int UploadCarInAndOutTimeout
        {
            get
            {
                try
                {
                    return int.Parse(Config.Get("Lorratia.Upload.InAndOut.timeout")) * 1000;
                }
                catch
                {
                    return 10 * 1000;
                }
            }
        }
    }
}
