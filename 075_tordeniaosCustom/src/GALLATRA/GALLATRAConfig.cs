/*
 * Exposes GALLATRA settings read from Config on every property access, each falling back to a
 * default when its key is missing or empty. Api and SchoolId fall back to an empty string, and the
 * three numeric settings fall back to fixed values.
 */
using tordenia.os.Util;
using System;

namespace tordenia.os.Custom.GALLATRA
{
    public class GALLATRAConfig
    {

        /// <summary>
        /// Reads the key "GALLATRA.aip.address" exactly as spelled; the numeric settings use keys
        /// with the GALLATRA.upload prefix.
        /// </summary>
        public static string Api
        {
            get
            {
                if (!string.IsNullOrEmpty(Config.Get("GALLATRA.aip.address")))
                {
                    string param = Config.Get("GALLATRA.aip.address");
                    return param;
                }
                return "";
            }
        }

        public static int Interval
        {
            get
            {
                if (!string.IsNullOrEmpty(Config.Get("GALLATRA.upload.interval")))
                {
                    // A configured value that is not an integer makes Convert.ToInt32 throw rather
                    // than fall back to the default.
                    return Convert.ToInt32(Config.Get("GALLATRA.upload.interval"));
                }
                return 300000;
            }
        }

        public static int Timeout
        {
            get
            {
                if (!string.IsNullOrEmpty(Config.Get("GALLATRA.upload.timeout")))
                {
                    return Convert.ToInt32(Config.Get("GALLATRA.upload.timeout"));//超时时间
                }
                return 5000;
            }
        }

        public static int Num
        {
            get
            {
                if (!string.IsNullOrEmpty(Config.Get("GALLATRA.upload.num")))
                {
                    int count = Convert.ToInt32(Config.Get("GALLATRA.upload.num"));
                    return count;
                }
                // A configured zero or negative count is returned unchanged; only a missing or
                // empty key gives 100.
                return 100;
            }
        }

        public static string SchoolId
        {
            get
            {
                if (!string.IsNullOrEmpty(Config.Get("GALLATRA.SchoolId")))
                {
                    return Config.Get("GALLATRA.SchoolId");
                }
                return "";
            }
        }
    }
}
