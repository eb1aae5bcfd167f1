/*
 * Exposes the BRIROTIA integration settings as static read-only properties. Park identity and card
 * type come from shared system keys; the server address, X-HW headers, channel, key and polling
 * interval come from BRIROTIA.* keys. Each getter calls Config.Get again on every access and
 * caches nothing. Any exception is swallowed and replaced by a fixed fallback, so no configuration
 * error reaches callers. IV is not read from configuration at all but derived from the local
 * clock.
 */
using System;
using tordenia.os.Park;
using tordenia.os.Util;
using Config = tordenia.os.Util.Config;

namespace tordenia.os.Custom.BRIROTIA
{
    public class BRIROTIAConfig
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
                    // A failed lookup yields an empty park ID, so callers have to treat an empty
                    // string as unset.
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
                    // Card type is the one shared setting whose failure fallback is "2" rather
                    // than empty; a lookup that succeeds with an empty value is returned
                    // unchanged.
                    return "2";
                }
            }
        }

        public static String Server {
            get {
                try
                {
                    String serverAddress = Config.Get("BRIROTIA.server");
                    // Adds a trailing slash so callers can append relative paths directly: "api"
                    // becomes "api/", "api/" is left alone, and an empty configured value becomes
                    // "/".
                    if (!serverAddress.EndsWith("/")) {
                        serverAddress += "/";
                    }
                    return serverAddress;
                }
                catch (Exception e) {
                    // If Config.Get returns null, EndsWith throws and this catch turns that into
                    // an empty address.
                    return "";
                }
            }
        }

        public static String X_HW_ID
        {
            get { 
                try
                {
                    return Config.Get("BRIROTIA.X-HW-ID");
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
                    return Config.Get("BRIROTIA.X-HW-APPKEY");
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
                    return Config.Get("BRIROTIA.channel");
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
                    // The current local date as eight digits in yyyyMMdd form, recomputed on every
                    // read, so the value changes at local midnight; the catch branch evaluates the
                    // same expression.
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
                    return Config.Get("BRIROTIA.key");
                }
                catch (Exception e)
                {
                    // When the key cannot be read, this fixed literal is returned instead of an
                    // empty string.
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
                    String interval = Config.Get("BRIROTIA.interval");
                    // A blank or whitespace-only setting means the default of 10 seconds.
                    if (string.IsNullOrWhiteSpace(interval))
                    {
                        return 10;
                    }
                    // Text such as "abc", or a number outside the Int32 range, makes
                    // Convert.ToInt32 throw, and the catch maps that to 10. A parsed value such as
                    // "30" is returned without any range limit, so zero or negative values pass
                    // through.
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
