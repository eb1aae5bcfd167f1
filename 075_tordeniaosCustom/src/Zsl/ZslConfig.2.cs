using System;
using tordenia.os.Util;

namespace tordenia.os.Custom.Zsl
{
    /// <summary>
    /// Each getter reads configuration on every access and substitutes a default for null or empty.
    /// </summary>
    public class ZslConfig
    {
        /// <summary>
        /// 有效期
        /// </summary>
        public static string Accessible {  
            get
            {
                // Reads Zsl.upload.picture; an unset value gives an empty string.
                string accessible = Config.Get("Zsl.upload.picture");
                if (string.IsNullOrEmpty(accessible)) 
                {
                    accessible = "";
                }
                return accessible;
            }
        }
        /// <summary>
        /// 停车场内编号
        /// </summary>
        public static string ParkId { 
            get
            {
                string parkId = Config.Get("system.parkID");
                if (string.IsNullOrEmpty(parkId)) 
                {
                    // Unlike BRIROTIAConfig.ParkID, an empty setting here is replaced with a fixed
                    // ID rather than left empty.
                    parkId = "100001";
                }
                return parkId;
            }
        }
        /// <summary>
        /// 停车场名称
        /// </summary>
        public static string ParkName
        {
            get
            {
                string parkName = Config.Get("system.parkName");
                if (string.IsNullOrEmpty(parkName)) 
                {
                    parkName = "";
                }
                return parkName;
            }
        }
        /// <summary>
        /// 请求信息baseUrl
        /// </summary>
        public static string BaseUrl { 
            get
            {
                string baseUrl = Config.Get("Zsl.upload.baseUrl");
                if (string.IsNullOrEmpty(baseUrl)) 
                {
                    // The default has no trailing slash, so appended paths need a leading one.
                    baseUrl = "http://111.00.1.333:8810";
                }
                return baseUrl;
            }
        }
        /// <summary>
        /// 请求身份验证值
        /// </summary>
        public static string Passport { 
            get
            {
                string passport = Config.Get("Zsl.upload.passport");
                if (string.IsNullOrEmpty(passport)) 
                {
                    passport = "";
                }
                return passport;
            }
        }
        /// <summary>
        /// 协议版本
        /// </summary>
        public static string Version { 
            get
            {
                string version = Config.Get("Zsl.upload.version");
                if (string.IsNullOrEmpty(version)) 
                {
                    version = "";
                }
                return version;
            }
        }
        /// <summary>
        /// 请求间隔 单位：毫秒
        /// </summary>
        public static int Interval { 
            get
            {
                int interval = 0;
                if (!string.IsNullOrEmpty(Config.Get("Zsl.upload.interval")))
                {
                    // TryParse leaves 0 on failure, so non-numeric, zero and empty values all give
                    // 5000 ms; negative numbers pass through.
                    int.TryParse(Config.Get("Zsl.upload.interval"), out interval);
                }
                if (interval == 0)
                {
                    interval = 5000;
                }
                return interval;
            }
        }
        /// <summary>
        /// 请求超时 单位：秒
        /// </summary>
        public static int Timeout { 
            get
            {
                int timeout = 0;
                if (!string.IsNullOrEmpty(Config.Get("Zsl.upload.timeout")))
                {
                    int.TryParse(Config.Get("Zsl.upload.timeout"), out timeout);
                }
                // Zero, empty or non-numeric timeouts become 10 seconds.
                if (timeout == 0)
                {
                    timeout = 10;
                }
                // Converted to milliseconds on return; for example, a setting of 30 gives 30000
                // and the default gives 10000.
                timeout *= 1000;
                return timeout;
            }
        }
    }
}
