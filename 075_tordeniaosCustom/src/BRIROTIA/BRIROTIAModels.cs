/*
 * Exposes parking-lot and remote-interface settings as static properties. Each property reads
 * configuration on every access and turns any exception into a per-property default.
 * BRIROTIAConfig reads BRIROTIA.* keys and HWROMAQLConfig reads HWROMAQL.* keys, and both share
 * the system.parkID, system.parkName and config.server.yktType keys. Server values get a trailing
 * slash so callers can append a relative path directly. Interval parses to an int with 10 as the
 * fallback. IV is not configured at all and comes from the local clock.
 */
using tordenia.os.Util;
using System;

namespace tordenia.os.Custom.BRIROTIA
{
    /// <summary>
    /// Defaults differ by property: most strings fall back to empty, YktType to "2", Key to a fixed
    /// text and Interval to 10, so a failed read never reaches the caller as an exception.
    /// </summary>
    public class BRIROTIAConfig
    {
        /// <summary>
        /// 车场ID
        /// </summary>
        public static string ParkID
        {
            get
            {
                // Any exception from Config.Get yields an empty park ID instead of propagating.
                try
                {
                    return Config.Get("system.parkID");
                }
                catch (Exception)
                {
                    return "";
                }
            }
        }

        /// <summary>
        /// 车场名称
        /// </summary>
        public static string ParkName
        {
            get
            {
                try
                {
                    return Config.Get("system.parkName");
                }
                catch (Exception)
                {
                    return "";
                }
            }
        }

        /// <summary>
        /// 停车卡类型1：电子标签2：车牌3：二维码4：身份证
        /// </summary>
        public static string YktType
        {
            get
            {
                try
                {
                    return Config.Get("config.server.yktType");
                }
                catch (Exception)
                {
                    // The fallback "2" is the plate entry in the type list above.
                    return "2";
                }
            }
        }

        /// <summary>
        /// 远端服务器地址，以/结尾
        /// </summary>
        public static string Server
        {
            get
            {
                try
                {
                    // A null value makes EndsWith throw, and the catch below turns that into an
                    // empty address.
                    string url = Config.Get("BRIROTIA.server");
                    // A value without a trailing slash gets one appended, and a value already
                    // ending in "/" is returned unchanged, so no double slash is produced.
                    if (!url.EndsWith("/"))
                    {
                        url += "/";
                    }
                    return url;
                }
                catch (Exception)
                {
                    return "";
                }
            }
        }

        public static string X_HW_ID
        {
            get
            {
                try
                {
                    return Config.Get("BRIROTIA.X-HW-ID");
                }
                catch (Exception)
                {
                    return "";
                }
            }
        }

        public static string X_HW_APPKEY
        {
            get
            {
                try
                {
                    return Config.Get("BRIROTIA.X-HW-APPKEY");
                }
                catch (Exception)
                {
                    return "";
                }
            }
        }

        public static string Channel
        {
            get
            {
                try
                {
                    return Config.Get("BRIROTIA.channel");
                }
                catch (Exception)
                {
                    return "";
                }
            }
        }

        public static string IV
        {
            get
            {
                try
                {
                    // Year, month and day as eight digits with no separators, so two reads on
                    // either side of local midnight return different values.
                    return DateTime.Now.ToString("yyyyMMdd");
                }
                catch (Exception)
                {
                    return DateTime.Now.ToString("yyyyMMdd");
                }
            }
        }

        public static string Key
        {
            get
            {
                try
                {
                    // When the read throws, this returns a fixed text instead of the empty string
                    // most other settings use.
                    return Config.Get("BRIROTIA.key");
                }
                catch (Exception)
                {
                    return "YOUR_BRIROTIA_KEY";
                }
            }
        }

        /// <summary>
        /// 定时任务时间间隔，单位：s
        /// </summary>
        public static int Interval
        {
            get
            {
                try
                {
                    string strInterval = Config.Get("BRIROTIA.interval");
                    // Empty or whitespace-only text returns 10 before any parse is attempted.
                    if (string.IsNullOrWhiteSpace(strInterval))
                    {
                        return 10;
                    }
                    // Convert.ToInt32 throws FormatException for text such as "abc" and
                    // OverflowException beyond Int32 range, and both land in the catch and give
                    // 10; "30" gives 30, and zero or negative numbers are returned as they are.
                    return Convert.ToInt32(strInterval);
                }
                catch (Exception)
                {
                    return 10;
                }
            }
        }
    }
    /// <summary>
    /// Mirrors BRIROTIAConfig under HWROMAQL.* keys and adds IsOpen. ParkID, ParkName and YktType
    /// read the same keys as BRIROTIAConfig.
    /// </summary>
    public class HWROMAQLConfig
    {
        /// <summary>
        /// 车场ID
        /// </summary>
        public static string ParkID
        {
            get
            {
                try
                {
                    return Config.Get("system.parkID");
                }
                catch (Exception)
                {
                    return "";
                }
            }
        }

        /// <summary>
        /// 车场名称
        /// </summary>
        public static string ParkName
        {
            get
            {
                try
                {
                    return Config.Get("system.parkName");
                }
                catch (Exception)
                {
                    return "";
                }
            }
        }

        /// <summary>
        /// 停车卡类型1：电子标签2：车牌3：二维码4：身份证
        /// </summary>
        public static string YktType
        {
            get
            {
                try
                {
                    return Config.Get("config.server.yktType");
                }
                catch (Exception)
                {
                    return "2";
                }
            }
        }

        /// <summary>
        /// 是否开启青浪接口  0-关闭 1-开启
        /// </summary>
        public static string IsOpen
        {
            get
            {
                try
                {
                    // Returned as the raw string, not a bool, so any configured text passes
                    // through unchanged and only a failed read forces "0".
                    return Config.Get("HWROMAQL.isOpen");
                }
                catch (Exception)
                {
                    return "0";
                }
            }
        }
        /// <summary>
        /// 远端服务器地址，以/结尾
        /// </summary>
        public static string Server
        {
            get
            {
                try
                {
                    // Same slash normalization as BRIROTIAConfig.Server, applied to the
                    // HWROMAQL.server key.
                    string url = Config.Get("HWROMAQL.server");
                    if (!url.EndsWith("/"))
                    {
                        url += "/";
                    }
                    return url;
                }
                catch (Exception)
                {
                    return "";
                }
            }
        }

        public static string X_HW_ID
        {
            get
            {
                try
                {
                    return Config.Get("HWROMAQL.X-HW-ID");
                }
                catch (Exception)
                {
                    return "";
                }
            }
        }

        public static string X_HW_APPKEY
        {
            get
            {
                try
                {
                    return Config.Get("HWROMAQL.X-HW-APPKEY");
                }
                catch (Exception)
                {
                    return "";
                }
            }
        }

        public static string Channel
        {
            get
            {
                try
                {
                    return Config.Get("HWROMAQL.channel");
                }
                catch (Exception)
                {
                    return "";
                }
            }
        }

        public static string IV
        {
            get
            {
                try
                {
                    return DateTime.Now.ToString("yyyyMMdd");
                }
                catch (Exception)
                {
                    return DateTime.Now.ToString("yyyyMMdd");
                }
            }
        }

        public static string Key
        {
            get
            {
                try
                {
                    return Config.Get("HWROMAQL.key");
                }
                catch (Exception)
                {
                    // Falls back to the same fixed text as BRIROTIAConfig.Key even though the key
                    // read here is HWROMAQL.key.
                    return "YOUR_BRIROTIA_KEY";
                }
            }
        }

        /// <summary>
        /// 定时任务时间间隔，单位：s
        /// </summary>
        public static int Interval
        {
            get
            {
                try
                {
                    // Same whitespace check, parse and fallback of 10 as BRIROTIAConfig.Interval,
                    // applied to its own key.
                    string strInterval = Config.Get("HWROMAQL.interval");
                    if (string.IsNullOrWhiteSpace(strInterval))
                    {
                        return 10;
                    }
                    return Convert.ToInt32(strInterval);
                }
                catch (Exception)
                {
                    return 10;
                }
            }
        }
    }
}
