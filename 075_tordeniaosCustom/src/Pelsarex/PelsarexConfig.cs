/*
 * Provides static accessors for Pelsarex settings, each read through Config.Get on every access
 * with no caching. Any exception from reading or parsing is swallowed and replaced by a default.
 * The URL falls back to a built-in address, the other strings to an empty string, the lot counts
 * to 1, the timeouts to 10000 and the intervals to 5. Timeout keys are multiplied by 1000, while
 * interval keys are returned as read.
 */
using tordenia.os.Util;
using System;

namespace tordenia.os.Custom.Pelsarex
{
    public class PelsarexConfig
    {
        public const int SUCCESS = 1;
        public const int FAILED = 0;
        public const string YKTTYPE = "2";
        // numbers as EltelixUtil.GetPlateColorCode gives them, in the same order (the code tells none of its own)
        public enum PlateColor
        {
            Blue = 1,
            Yellow = 2,
            White = 3,
            Black = 4,
            Green = 5
        }
        /// <summary>
        /// The built-in address is used only when Config.Get throws; a null or empty value that it
        /// returns passes straight through.
        /// </summary>
        public static string Url
        {
            get
            {
                try
                {
                    return Config.Get("Pelsarex.Server.Url");
                }
                catch
                {
                    return "http://203.0.113.10:81/Park";
                }
            }
        }
        /// <summary>
        /// An empty string comes back only when the lookup throws, so a missing setting is not
        /// separated from an empty one.
        /// </summary>
        public static string AccessID
        {
            get
            {
                try
                {
                    return Config.Get("Pelsarex.AccessId");
                }
                catch
                {
                    return "";
                }
            }
        }
        public static string ParkNo
        {
            get
            {
                try
                {
                    return Config.Get("Pelsarex.ParkNo");
                }
                catch
                {
                    return "";
                }
            }
        }
        public static string RsaKey
        {
            get
            {
                try
                {
                    return Config.Get("Pelsarex.Rsa.Key");
                }
                catch
                {
                    return "";
                }
            }
        }
        /// <summary>
        /// Convert.ToInt32 turns a null value into 0 instead of the fallback. Only a throw, such as
        /// "abc" or a number too large for int, gives 1. The same holds for the two public lot
        /// counts below.
        /// </summary>
        public static int TotalLot
        {
            get
            {
                try
                {
                    return Convert.ToInt32(Config.Get("Pelsarex.TotalLot"));
                }
                catch
                {
                    return 1;
                }
            }
        }
        public static int PublicTotalLot
        {
            get
            {
                try
                {
                    return Convert.ToInt32(Config.Get("Pelsarex.PublicTotalLot"));
                }
                catch
                {
                    return 1;
                }
            }
        }
        public static int PublicFreeLot
        {
            get
            {
                try
                {
                    return Convert.ToInt32(Config.Get("Pelsarex.PublicFreeLot"));
                }
                catch
                {
                    return 1;
                }
            }
        }

        /// <summary>
        /// 心跳上传超时
        /// </summary>
        public static int UploadHeartbeatTimeout
        {
            get
            {
                try
                {
                    // Config.Get is called twice, once for the test and once for the parse.
                    // Example: "30" returns 30000, while "" or "abc", which int.Parse rejects,
                    // returns 10000.
                    if (!string.IsNullOrEmpty(Config.Get("Pelsarex.Heartbeat.TimeOut")))
                    {
                        return int.Parse(Config.Get("Pelsarex.Heartbeat.TimeOut")) * 1000;
                    }
                }
                catch
                {
                }
                return 10000;
            }
        }

        /// <summary>
        /// 进车上传超时
        /// </summary>
        public static int UploadCarInTimeout
        {
            get
            {
                try
                {
                    if (!string.IsNullOrEmpty(Config.Get("Pelsarex.CarIn.TimeOut")))
                    {
                        return int.Parse(Config.Get("Pelsarex.CarIn.TimeOut")) * 1000;
                    }
                }
                catch
                {
                }
                return 10000;
            }
        }

        /// <summary>
        /// 出车上传超时
        /// </summary>
        public static int UploadCarOutTimeout
        {
            get
            {
                try
                {
                    if (!string.IsNullOrEmpty(Config.Get("Pelsarex.CarOut.TimeOut")))
                    {
                        return int.Parse(Config.Get("Pelsarex.CarOut.TimeOut")) * 1000;
                    }
                }
                catch
                {
                }
                return 10000;
            }
        }

        /// <summary>
        /// This timeout is read from the UploadPhoto.TimeOut key, the same prefix that
        /// UploadUploadPhotoInterval uses, and follows the same seconds-to-milliseconds rule.
        /// </summary>
        public static int UploadParkingStateTimeout
        {
            get
            {
                try
                {
                    if (!string.IsNullOrEmpty(Config.Get("Pelsarex.UploadPhoto.TimeOut")))
                    {
                        return int.Parse(Config.Get("Pelsarex.UploadPhoto.TimeOut")) * 1000;
                    }
                }
                catch
                {
                }
                return 10000;
            }
        }

        /// <summary>
        /// 心跳上传间隔秒
        /// </summary>
        public static int UploadHeartbeatInterval
        {
            get
            {
                // param is replaced only after a successful parse, so an empty or unparsable value
                // returns 5. There is no range check, so "-3" returns -3 unscaled.
                int param = 5;
                try
                {
                    if (!string.IsNullOrEmpty(Config.Get("Pelsarex.Heartbeat.Interval")))
                    {
                        param = int.Parse(Config.Get("Pelsarex.Heartbeat.Interval"));
                    }
                }
                catch
                {
                }
                return param;
            }
        }

        /// <summary>
        /// 进车上传间隔秒
        /// </summary>
        public static int UploadCarInInterval
        {
            get
            {
                int param = 5;
                try
                {
                    if (!string.IsNullOrEmpty(Config.Get("Pelsarex.CarIn.Interval")))
                    {
                        param = int.Parse(Config.Get("Pelsarex.CarIn.Interval"));
                    }
                }
                catch
                {
                }
                return param;
            }
        }

        /// <summary>
        /// 出车上传间隔秒
        /// </summary>
        public static int UploadCarOutInterval
        {
            get
            {
                int param = 5;
                try
                {
                    if (!string.IsNullOrEmpty(Config.Get("Pelsarex.CarOut.Interval")))
                    {
                        param = int.Parse(Config.Get("Pelsarex.CarOut.Interval"));
                    }
                }
                catch
                {
                }
                return param;
            }
        }
        /// <summary>
        /// 图片处理间隔时间
        /// </summary>
        public static int UploadUploadPhotoInterval
        {
            get
            {
                // Follows the same pattern as the other intervals, using the UploadPhoto.Interval
                // key. Example: "12" returns 12, and "x" returns 5.
                int param = 5;
                try
                {
                    if (!string.IsNullOrEmpty(Config.Get("Pelsarex.UploadPhoto.Interval")))
                    {
                        param = int.Parse(Config.Get("Pelsarex.UploadPhoto.Interval"));
                    }
                }
                catch
                {
                }
                return param;
            }
        }
    }
}
