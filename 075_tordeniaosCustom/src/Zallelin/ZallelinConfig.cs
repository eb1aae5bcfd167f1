/*
 * Static settings for the Zallelin client: response status codes, plus values read from
 * Util.Config on every access, each falling back to a fixed default when the read or parse throws.
 */
namespace tordenia.os.Custom.Zallelin
{
    public class ZallelinConfig
    {
        /// <summary>
        /// Return codes compared against responses; the token manager treats STATUS_FAUIL as a
        /// failed fetch.
        /// </summary>
        public static string STATUS_SUCCESS = "2000";
        public static string STATUS_TOKENEXPIRE = "5000";
        public static string STATUS_FAUIL = "4000";

        public static string AppName
        {
            get
            {
                try
                {
                    return Util.Config.Get("Zallelin.AppName");
                }
                catch
                {
                    return "";
                }
            }
        }

        public static string Url
        {
            get
            {
                try
                {
                    return Util.Config.Get("Zallelin.Server.Url");
                }
                catch
                {
                    return "";
                }
            }
        }

        public static int AccessPushdoInterval
        {
            get
            {
                try
                {
                    // Falls back to 10 when the key is missing or is not an integer.
                    return int.Parse(Util.Config.Get("Zallelin.AccessPushdo.Interval"));
                }
                catch
                {
                    return 10;
                }
            }
        }
        public static int AccessPushdoTimeout
        {
            get
            {
                try
                {
                    // Configured in seconds and returned in milliseconds: a setting of 5 gives
                    // 5000. The fallback is 10000.
                    return int.Parse(Util.Config.Get("Zallelin.AccessPushdo.TimeOut")) * 1000;
                }
                catch
                {
                    return 10000;
                }
            }
        }
    }
}
