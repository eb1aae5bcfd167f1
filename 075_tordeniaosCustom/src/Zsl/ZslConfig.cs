/*
 * Reads park identity and upload settings for a remote upload service from configuration. Most
 * string getters fall back to empty, except ParkId and BaseUrl, which have built-in fallbacks.
 * Interval and Timeout use int.TryParse and treat 0 as unset, which covers both a failed parse and
 * an explicit zero.
 */
using tordenia.os.Util;
using System;

namespace tordenia.os.Custom.Zsl
{
    /// <summary>
    /// Getters fall back to defaults when a value is null or empty. Nothing is cached.
    /// Each getter reads configuration on every access and substitutes a default for null or empty.
    /// </summary>
    public class ZslConfig
    {
        /// <summary>
        /// 是否要发送拍照图片base64
        /// </summary>
        public static string Accessible
        {
            get
            {
                // Any non-empty text passes through without interpretation, so this is a string
                // flag, not a bool.
                string baseUrl = tordenia.os.Util.Config.Get("Zsl.upload.picture");
                if (string.IsNullOrEmpty(baseUrl))
                {
                    baseUrl = "";
                }

                return baseUrl;
            }
        }

        /// <summary>
        /// 车场id
        /// </summary>
        public static string ParkId
        {
            // Defaults to "100001" when unset, whereas BRIROTIAConfig returns the same unset key as
            // empty.
            get
            {
                string baseUrl = tordenia.os.Util.Config.Get("system.parkID");
                if (string.IsNullOrEmpty(baseUrl))
                {
                    baseUrl = "100001";
                }

                return baseUrl;
            }
        }

        /// <summary>
        /// 车场名称
        /// </summary>
        public static string ParkName
        {
            get
            {
                string baseUrl = tordenia.os.Util.Config.Get("system.parkName");
                if (string.IsNullOrEmpty(baseUrl))
                {
                    baseUrl = "";
                }

                return baseUrl;
            }
        }

        /// <summary>
        /// 智神龙的url
        /// </summary>
        public static string BaseUrl
        {
            get
            {
                // The built-in fallback has no trailing slash and none is added, unlike the Server
                // getters in BRIROTIAConfig.
                string baseUrl = tordenia.os.Util.Config.Get("Zsl.upload.baseUrl");
                if (string.IsNullOrEmpty(baseUrl))
                {
                    baseUrl = "http://111.00.1.333:8810";
                }

                return baseUrl;
            }
        }

        /// <summary>
        /// ecp唯一标识
        /// </summary>
        public static string Passport
        {
            get
            {
                string baseUrl = tordenia.os.Util.Config.Get("Zsl.upload.passport");
                if (string.IsNullOrEmpty(baseUrl))
                {
                    baseUrl = "";
                }

                return baseUrl;
            }
        }

        /// <summary>
        /// 版本号
        /// </summary>
        public static string Version
        {
            get
            {
                // Like Passport, the version has no fallback other than empty.
                string baseUrl = tordenia.os.Util.Config.Get("Zsl.upload.version");
                if (string.IsNullOrEmpty(baseUrl))
                {
                    baseUrl = "";
                }

                return baseUrl;
            }
        }

        /// <summary>
        /// 执行间隔
        /// </summary>
        public static int Interval
        {
            get
            {
                int intValue = 0;

                if (!string.IsNullOrEmpty(Config.Get("Zsl.upload.interval")))
                {
                    // TryParse sets intValue to 0 on failure, so non-numeric text and an explicit
                    // "0" both fall through to the default below, while a negative value is kept.
                    int.TryParse(Config.Get("Zsl.upload.interval"), out intValue);
                }

                if (intValue == 0)
                {
                    // Example: unset gives 5000, "abc" gives 5000 and "2000" gives 2000.
                    intValue = 5000;
                }

                return intValue;
            }
        }

        public static int Timeout
        {
            get
            {
                int intValue = 0;

                if (!string.IsNullOrEmpty(Config.Get("Zsl.upload.timeout")))
                {
                    // Parsing follows the same rules as Interval, but the default is 10 instead of
                    // 5000.
                    int.TryParse(Config.Get("Zsl.upload.timeout"), out intValue);
                }

                if (intValue == 0)
                {
                    intValue = 10;
                }

                // Scaling happens after the default, so unset gives 10 * 1000 = 10000 and "15"
                // gives 15000; a configured value above 2147483 exceeds Int32 once scaled.
                intValue = intValue * 1000;

                return intValue;
            }
        }
    }
}
