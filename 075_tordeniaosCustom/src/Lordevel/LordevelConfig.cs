/*
 * Reads Lordevel platform settings from Config each time a property is read, so a changed setting
 * is seen on the next read. Connection settings (address, app id, secret, park code) are strings.
 * Upload settings come as interval and timeout pairs for entries, exits, vacancy reports and
 * heartbeats, plus an interval for failed records. All of them are returned exactly as parsed,
 * with no unit conversion. SUCCESS and FAIL hold result codes as strings.
 */
using System;
using tordenia.os.Util;

namespace tordenia.os.Custom.Lordevel
{
    /// <summary>
    /// Lordevel platform settings. Strings fall back when missing or empty; integers fall back to 10
    /// whenever the setting is missing or is not a valid integer.
    /// </summary>
    public class LordevelConfig
    {
        public static string ServerAddress
        {
            get {
                if (!string.IsNullOrEmpty(Config.Get("Lordevel.server.url")))
                {
                    return Config.Get("Lordevel.server.url");
                }
                // Used only when Lordevel.server.url is missing or empty.
                return "https://api.parking-platform.example/";
            }
        }

        /// <summary>
        /// Like Secret and ParkCode, this never returns null, because a missing or empty key
        /// becomes an empty string.
        /// </summary>
        public static string Appid
        {
            get {
                if (!string.IsNullOrEmpty(Config.Get("Lordevel.appid")))
                {
                    return Config.Get("Lordevel.appid");
                }
                return "";
            }
        }
        public static string Secret
        {
            get {
                if (!string.IsNullOrEmpty(Config.Get("Lordevel.secret")))
                {
                    return Config.Get("Lordevel.secret");
                }
                return "";
            }
        }

        public static string ParkCode
        {
            get {
                if (!string.IsNullOrEmpty(Config.Get("Lordevel.parkCode")))
                {
                    return Config.Get("Lordevel.parkCode");
                }
                return "";
            }
        }

        /// <summary>
        /// 入场记录上传间隔
        /// </summary>
        public static int InCarUploadInterval
        {
            get {
                try
                {
                    // int.Parse throws on a null, empty or non-numeric value, and the catch maps
                    // each such case to 10; a setting of "30" returns 30.
                    return int.Parse(Config.Get("Lordevel.InCar.Interval"));
                }
                catch (Exception)
                {
                    return 10;
                }

            }
        }
        /// <summary>
        /// 入场记录 单次上传超时时间
        /// </summary>
        public static int InCarUploadTimeOut
        {
            get
            {
                try
                {
                    // Returned as parsed, with no multiplication by 1000 as KdlqConfig applies, so
                    // "10" stays 10.
                    return int.Parse(Config.Get("Lordevel.InCar.TimeOut"));
                }
                catch (Exception)
                {
                    return 10;
                }
            }
        }

        /// <summary>
        /// 出场记录上传间隔
        /// </summary>
        public static int OutCarUploadInterval
        {
            get
            {
                try
                {
                    // Same parse-or-10 rule, keyed on Lordevel.OutCar.Interval.
                    return int.Parse(Config.Get("Lordevel.OutCar.Interval"));
                }
                catch (Exception)
                {
                    return 10;
                }

            }
        }
        /// <summary>
        /// 出场记录 单次上传超时时间
        /// </summary>
        public static int OutCarUploadTimeOut
        {
            get
            {
                try
                {
                    // Same parse-or-10 rule, keyed on Lordevel.OutCar.TimeOut, returned unscaled.
                    return int.Parse(Config.Get("Lordevel.OutCar.TimeOut"));
                }
                catch (Exception)
                {
                    return 10;
                }
            }
        }

        /// <summary>
        /// 剩余空位上传间隔
        /// </summary>
        public static int VacancyReportUploadInterval
        {
            get
            {
                try
                {
                    // Same parse-or-10 rule, keyed on Lordevel.VacancyReport.Interval.
                    return int.Parse(Config.Get("Lordevel.VacancyReport.Interval"));
                }
                catch (Exception)
                {
                    return 10;
                }

            }
        }
        /// <summary>
        /// 剩余空位  单次上传超时时间
        /// </summary>
        public static int VacancyReportUploadTimeOut
        {
            get
            {
                try
                {
                    // Same parse-or-10 rule, keyed on Lordevel.VacancyReport.TimeOut.
                    return int.Parse(Config.Get("Lordevel.VacancyReport.TimeOut"));
                }
                catch (Exception)
                {
                    return 10;
                }
            }
        }


        /// <summary>
        /// 车场心跳信息 上传间隔
        /// </summary>
        public static int HeartBeatUploadInterval
        {
            get
            {
                try
                {
                    // Same parse-or-10 rule, keyed on Lordevel.HeartBeat.Interval.
                    return int.Parse(Config.Get("Lordevel.HeartBeat.Interval"));
                }
                catch (Exception)
                {
                    return 10;
                }

            }
        }
        /// <summary>
        /// 车场心跳信息  单次上传超时时间
        /// </summary>
        public static int HeartBeatUploadTimeOut
        {
            get
            {
                try
                {
                    // Same parse-or-10 rule, keyed on Lordevel.HeartBeat.TimeOut.
                    return int.Parse(Config.Get("Lordevel.HeartBeat.TimeOut"));
                }
                catch (Exception)
                {
                    return 10;
                }
            }
        }


        /// <summary>
        /// 失败记录 上传间隔
        /// </summary>
        public static int FailedRecordUploadInterval
        {
            get
            {
                try
                {
                    // Same parse-or-10 rule, keyed on Lordevel.FailedRecord.Interval; there is no
                    // matching timeout property.
                    return int.Parse(Config.Get("Lordevel.FailedRecord.Interval"));
                }
                catch (Exception)
                {
                    return 10;
                }

            }
        }


        /// <summary>
        /// Kept as strings, so they match only codes compared as text: an integer 1001 would not
        /// equal SUCCESS.
        /// </summary>
        public const string SUCCESS = "1001";
        public const string FAIL = "0";
    }

}
