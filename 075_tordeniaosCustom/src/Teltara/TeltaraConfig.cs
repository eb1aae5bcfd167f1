/*
 * Static settings for the Teltara upload, each read from Config.Get on every access with no
 * caching. When the lookup or its conversion throws, a property returns a fixed fallback instead.
 * Integer intervals go through int.Parse, timeouts are also multiplied by 1000, and Slotcount uses
 * Convert.ToInt32. Only YktType also falls back on an empty value; the other string properties
 * pass through whatever Config.Get returns.
 */
using tordenia.os.Util;

namespace tordenia.os.Custom.Teltara
{
    public class TeltaraConfig
    {
        public static int STATUS_SUCCESS = 0;

        /// <summary>
        /// The key is read twice, once to test for null or empty and once to return it; an empty
        /// value, a null value or an exception all yield "2".
        /// </summary>
        public static string YktType
        {
            get
            {
                try
                {
                    if (!string.IsNullOrEmpty(Config.Get("config.server.yktType")))
                    {
                        return Config.Get("config.server.yktType");
                    }
                }
                catch
                {
                    return "2";
                }
                return "2";
            }
        }

        /// <summary>
        /// Unlike YktType, this returns the result of Config.Get unchanged, even when null or
        /// empty; the fallback applies only when Config.Get throws. Key, Url, Enterid, Exitid,
        /// System and AreaNo follow the same rule.
        /// </summary>
        public static string ParkId
        {
            get
            {
                try
                {
                    return Config.Get("teltara.upload.parkid");
                }
                catch
                {
                    return "YOUR_PARK_ID";
                }
            }
        }

        public static string Key
        {
            get
            {
                try
                {
                    return Config.Get("teltara.upload.key");
                }
                catch
                {
                    return "YOUR_UPLOAD_KEY";
                }
            }
        }

        public static string Url
        {
            get
            {
                try
                {
                    return Config.Get("teltara.upload.server");
                }
                catch
                {
                    return "http://203.0.113.10:8088/ThirdInterfaceService/interface/receive";
                }
            }
        }

        /// <summary>
        /// Intervals are returned exactly as configured, without the times-1000 scaling the timeout
        /// properties apply; a missing or non-numeric value makes int.Parse throw, giving 20.
        /// </summary>
        public static int UploadHeartBeatInterval
        {
            get
            {
                try
                {
                    return int.Parse(Config.Get("teltara.upload.heart.interval"));
                }
                catch
                {
                    return 20;
                }
            }
        }

        public static int UploadCarInInterval
        {
            get
            {
                try
                {
                    return int.Parse(Config.Get("teltara.upload.carin.interval"));
                }
                catch
                {
                    return 10;
                }
            }
        }

        public static int UploadCarOutInterval
        {
            get
            {
                try
                {
                    return int.Parse(Config.Get("teltara.upload.carout.interval"));
                }
                catch
                {
                    return 10;
                }
            }
        }

        public static int UploadParkLotInterval
        {
            get
            {
                try
                {
                    return int.Parse(Config.Get("teltara.upload.parklot.interval"));
                }
                catch
                {
                    return 180;
                }
            }
        }

        public static int UploadHandOverInterval
        {
            get
            {
                try
                {
                    return int.Parse(Config.Get("teltara.upload.handover.interval"));
                }
                catch
                {
                    return 7200;
                }
            }
        }

        /// <summary>
        /// The configured number is multiplied by 1000, so 15 gives 15000, and the fallback of
        /// 10000 is already in the scaled unit. In the default unchecked context, a configured
        /// value above 2147483 wraps around instead of throwing; for example, 3000000 gives
        /// -1294967296.
        /// </summary>
        public static int UploadHeartBeatTimeout
        {
            get
            {
                try
                {
                    return int.Parse(Config.Get("teltara.upload.heart.timeout")) * 1000;
                }
                catch
                {
                    return 10000;
                }
            }
        }

        public static int UploadCarInTimeout
        {
            get
            {
                try
                {
                    return int.Parse(Config.Get("teltara.upload.carin.timeout")) * 1000;
                }
                catch
                {
                    return 10000;
                }
            }
        }

        public static int UploadCarOutTimeout
        {
            get
            {
                try
                {
                    return int.Parse(Config.Get("teltara.upload.carout.timeout")) * 1000;
                }
                catch
                {
                    return 10000;
                }
            }
        }

        public static int UploadParkLotTimeout
        {
            get
            {
                try
                {
                    return int.Parse(Config.Get("teltara.upload.parklot.timeout")) * 1000;
                }
                catch
                {
                    return 10000;
                }
            }
        }

        public static int UploadHandOverTimeout
        {
            get
            {
                try
                {
                    return int.Parse(Config.Get("teltara.upload.handover.timeout")) * 1000;
                }
                catch
                {
                    return 10000;
                }
            }
        }

        public static string Enterid
        {
            get
            {
                try
                {
                    return Config.Get("teltara.record.enterid");
                }
                catch
                {
                    return "地面北入口";
                }
            }
        }

        public static string Exitid
        {
            get
            {
                try
                {
                    return Config.Get("teltara.record.exitid");
                }
                catch
                {
                    return "地面北出口";
                }
            }
        }

        /// <summary>
        /// Convert.ToInt32 returns 0 for a null string instead of throwing, so if Config.Get yields
        /// null the result is 0 rather than 72; non-numeric text still throws and falls back to 72.
        /// </summary>
        public static int Slotcount
        {
            get
            {
                try
                {
                    // global:: is needed because the System property below shadows the System
                    // namespace inside this class.
                    return global::System.Convert.ToInt32(Config.Get("teltara.record.slotcount"));
                }
                catch
                {
                    return 72;
                }
            }
        }

        public static string System
        {
            get
            {
                try
                {
                    return Config.Get("teltara.system");
                }
                catch
                {
                    return "BS";
                }
            }
        }

        public static string AreaNo
        {
            get
            {
                try
                {
                    return Config.Get("teltara.record.areano");
                }
                catch
                {
                    return "北区";
                }
            }
        }
    }
}
