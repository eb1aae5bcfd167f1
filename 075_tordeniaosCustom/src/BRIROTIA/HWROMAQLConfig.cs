/*
 * Supplies static, uncached settings for the HWROMAQL integration. Each getter calls Config.Get on
 * every access and turns any exception into a fixed fallback, so lookup failures never propagate.
 * IsOpen is handed back as raw text rather than parsed, which leaves callers to compare the string
 * themselves. The polling interval defaults to 10 seconds, and the IV comes from the local date
 * rather than from configuration.
 */
using System;
using tordenia.os.Park;
using tordenia.os.Util;
using Config = tordenia.os.Util.Config;

namespace tordenia.os.Custom.BRIROTIA
{
    /// <summary>
    /// Mirrors BRIROTIAConfig but reads HWROMAQL.* keys and adds IsOpen; park ID, park name and card
    /// type use the same shared keys.
    /// </summary>
    public class HWROMAQLConfig
    {
        /// <summary>
        /// 华为请求的停车场编号
        /// </summary>
        public static String ParkID
        {
            get
            {
                try
                {
                    // Reads the same system key as BRIROTIAConfig, so both integrations always
                    // report the same park ID; empty on failure.
                    return Config.Get("system.parkID");
                }
                catch (Exception e)
                {
                    return "";
                }
            }
        }

        /// <summary>
        /// 华为请求的停车场名称
        /// </summary>
        public static String ParkName
        {
            get
            {
                try
                {
                    // Shares the system park-name key with BRIROTIAConfig; empty on failure.
                    return Config.Get("system.parkName");
                }
                catch (Exception e)
                {
                    return "";
                }
            }
        }

        /// <summary>
        /// 一卡通类型
        /// </summary>
        public static String YktType
        {
            get
            {
                try
                {
                    return Config.Get("config.server.yktType");
                }
                catch (Exception e)
                {
                    // Fallback "2" only on an exception, matching BRIROTIAConfig.YktType.
                    return "2";
                }
            }
        }

        /// <summary>
        /// 在场车辆查询是否开启
        /// </summary>
        public static String IsOpen
        {
            get
            {
                try
                {
                    // The flag is returned verbatim, with no conversion to bool, so any stored
                    // text such as "1" or "true" reaches callers as is.
                    return Config.Get("HWROMAQL.isOpen");
                }
                catch (Exception e)
                {
                    // An unreadable flag falls back to "0", whereas a successfully read empty
                    // value stays empty.
                    return "0";
                }
            }
        }

        public static String Server {
            get {
                try
                {
                    String serverAddress = Config.Get("HWROMAQL.server");
                    // Guarantees a trailing slash for path concatenation; for example "svc"
                    // becomes "svc/", and an empty configured value becomes "/".
                    if (!serverAddress.EndsWith("/")) {
                        serverAddress += "/";
                    }
                    return serverAddress;
                }
                catch (Exception e) {
                    // Also reached when Config.Get returns null, because EndsWith on null throws.
                    return "";
                }
            }
        }

        public static String X_HW_ID
        {
            get { 
                try
                {
                    // Header identity value; empty when the key cannot be read.
                    return Config.Get("HWROMAQL.X-HW-ID");
                }
                catch (Exception e)
                {
                    return "";
                }
            }
        }

        public static String X_HW_APPKEY
        {
            get
            {
                try
                {
                    // Header app key; empty when the key cannot be read.
                    return Config.Get("HWROMAQL.X-HW-APPKEY");
                }
                catch (Exception e)
                {
                    return "";
                }
            }
        }

        public static String Channel
        {
            get
            {
                try
                {
                    // Channel identifier; empty when the key cannot be read.
                    return Config.Get("HWROMAQL.channel");
                }
                catch (Exception e)
                {
                    return "";
                }
            }
        }

        public static String IV
        {
            get
            {
                try
                {
                    // Eight-digit local date (yyyyMMdd) rebuilt on each read; both branches
                    // compute the identical value.
                    return DateTime.Now.ToString("yyyyMMdd");
                }
                catch (Exception e)
                {
                    return DateTime.Now.ToString("yyyyMMdd");
                }
            }
        }

        public static String Key
        {
            get
            {
                try
                {
                    return Config.Get("HWROMAQL.key");
                }
                catch (Exception e)
                {
                    // A failed read returns this fixed literal rather than an empty string.
                    return "YOUR_DEFAULT_KEY";
                }
            }
        }

        /// <summary>
        /// 定时查询支付记录时间间隔（单位：秒）
        /// </summary>
        public static int Interval {
            get { 
            
                try
                {
                    String interval = Config.Get("HWROMAQL.interval");
                    // Blank or whitespace-only text falls back to 10 seconds.
                    if (string.IsNullOrWhiteSpace(interval))
                    {
                        return 10;
                    }
                    // Non-numeric or out-of-range text throws and becomes 10 through the catch;
                    // any parsed integer, including 0 or a negative, is returned as is.
                    return Convert.ToInt32(interval);
                }
                catch (Exception e)
                {
                    return 10; 
                }
            }
        }
    }
}
