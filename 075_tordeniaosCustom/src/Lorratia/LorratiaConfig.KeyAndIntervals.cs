/*
 * Static settings read through Config.Get on every access, each falling back to a built-in value
 * when the read or the integer parse fails.
 */
using tordenia.os.Util;

namespace tordenia.os.Custom.Lorratia
{
    public partial class LorratiaConfig
    {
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

        /// <summary>
        /// Heartbeat interval in seconds; the default is 600, that is ten minutes.
        /// </summary>
        public static int UploadHeartBeatInterval
        {
            get
            {
                try
                {
                    // For example, "300" gives 300, while a missing or non-numeric value such as
                    // "5m" gives the fallback.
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
                    // Zero or negative values parse and are returned unchanged; only a failed read
                    // or parse gives 10.
                    return int.Parse(Config.Get("Lorratia.Upload.InAndOut.interval"));
                }
                catch
                {
                    return 10;
                }
            }
        }

    }
}
