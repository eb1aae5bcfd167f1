/*
 * Exposes the Ixvofen upload settings. Each property calls Config.Get when it is read, so a
 * changed setting takes effect on the next read. String properties pass the raw value through.
 * Every numeric property follows one pattern: check the key for a non-empty value, parse it with
 * int.Parse, and swallow any exception. A missing, empty or non-numeric setting therefore yields
 * the default of 10.
 */
using tordenia.os.Util;

namespace tordenia.os.Custom.Kdlq
{
    /// <summary>
    /// Settings for the Ixvofen platform. Timeouts are read in seconds and returned in milliseconds;
    /// intervals are returned in seconds as read.
    /// </summary>
    public class KdlqConfig
    {
        /// <summary>
        /// 返回成功标志
        /// </summary>
        public static int SUCCESS = 200;

        /// <summary>
        /// 返回失败标志
        /// </summary>
        public static int FAILE = 500;

        /// <summary>
        /// 获取停车场编号
        /// </summary>
        public static string ParkCode {
            // Park code and name come from the general system settings, not from Ixvofen keys.
            get { return Config.Get("system.id"); }
        }

        /// <summary>
        /// 获取停车场名称
        /// </summary>
        public static string ParkName
        {
            // Like ParkCode, this comes from a general system key and has no fallback, so callers
            // get whatever Config.Get returns for a missing key.
            get { return Config.Get("system.parkName"); }
        }

        /// <summary>
        /// 获取北京智慧平台基础URL
        /// </summary>
        public static string Url {
            // This and the following string settings (UpUrl, Appid, Key, ProjectCode) have no
            // default, so an absent or empty key reaches the caller unchanged.
            get { return Config.Get("Ixvofen.Server.Url"); }
        }

        /// <summary>
        /// 获取智慧西城上传服务器URL
        /// </summary>
        public static string UpUrl {
            get { return Config.Get("Ixvofen.Server.UpUrl"); }
        }

        /// <summary>
        /// 获取北京智慧平台接口编号appid
        /// </summary>
        public static string Appid {
            get { return Config.Get("Ixvofen.Appid"); }
        }

        /// <summary>
        /// 获取北京智慧平台接口编号值
        /// </summary>
        public static string Key {
            get { return Config.Get("Ixvofen.Key"); }
        }

        /// <summary>
        /// 获取项目编号。 例:"TENANT-OPERATIONS"，“PARK-GARDEN”
        /// </summary>
        public static string ProjectCode
        {
            get { return Config.Get("Ixvofen.ProjectCode"); }
        }

        /// <summary>
        /// 获取访问token的请求超时时间，单位：秒
        /// </summary>
        public static int TokenTimeout {
            get {
                try
                {
                    // Config.Get is called twice, once for this test and once for parsing. The
                    // empty check sends a missing key straight to the default without relying on
                    // an exception.
                    if (!string.IsNullOrEmpty(Config.Get("Ixvofen.Token.TimeOut")))
                    {
                        // A setting of "30" returns 30000. Values are not range-checked, so "0"
                        // returns 0 and "-5" returns -5000. Text such as "30s" makes int.Parse
                        // throw, and the empty catch turns that into the default.
                        return int.Parse(Config.Get("Ixvofen.Token.TimeOut")) * 1000;
                    }
                }
                catch { }
                // This default of 10 seconds, given as 10000 milliseconds, is returned for both a
                // missing key and an unparsable one.
                return 10 * 1000;
            }
        }

        /// <summary>
        /// 获取刷新token的请求超时时间，单位：秒
        /// </summary>
        public static int RefreshTokenTimeout {
            get {
                try
                {
                    if (!string.IsNullOrEmpty(Config.Get("Ixvofen.RefreshToken.TimeOut")))
                    {
                        // Same conversion as TokenTimeout, keyed on Ixvofen.RefreshToken.TimeOut;
                        // "15" returns 15000.
                        return int.Parse(Config.Get("Ixvofen.RefreshToken.TimeOut")) * 1000;
                    }
                }
                catch { }
                return 10 * 1000;
            }
        }

        /// <summary>
        /// 获取设备心跳数据上传的请求超时时间，单位：秒
        /// </summary>
        public static int ParkingIotInfoTimeout {
            get {
                try
                {
                    if (!string.IsNullOrEmpty(Config.Get("Ixvofen.ParkingIotInfo.TimeOut")))
                    {
                        // Same conversion, keyed on Ixvofen.ParkingIotInfo.TimeOut; "5" returns
                        // 5000.
                        return int.Parse(Config.Get("Ixvofen.ParkingIotInfo.TimeOut")) * 1000;
                    }
                }
                catch { }
                return 10 * 1000;
            }
        }

        /// <summary>
        /// 获取通道信息上传的请求超时时间，单位：秒
        /// </summary>
        public static int ParkingPassageInfoTimeout
        {
            get
            {
                try
                {
                    if (!string.IsNullOrEmpty(Config.Get("Ixvofen.ParkingPassageInfo.TimeOut")))
                    {
                        // Same conversion, keyed on Ixvofen.ParkingPassageInfo.TimeOut.
                        return int.Parse(Config.Get("Ixvofen.ParkingPassageInfo.TimeOut")) * 1000;
                    }
                }
                catch { }
                return 10 * 1000;
            }
        }

        /// <summary>
        /// 获取车辆轨迹数据的上传超时时间，单位：秒
        /// </summary>
        public static int LicensePlateInfoTimeout {
            get {
                try
                {
                    if (!string.IsNullOrEmpty(Config.Get("Ixvofen.LicensePlateInfo.TimeOut")))
                    {
                        // Same conversion, keyed on Ixvofen.LicensePlateInfo.TimeOut.
                        return int.Parse(Config.Get("Ixvofen.LicensePlateInfo.TimeOut")) * 1000;
                    }
                }
                catch { }
                return 10 * 1000;
            }
        }

        /// <summary>
        /// 获取车辆进出场明细数据的上传超时时间，单位：秒
        /// </summary>
        public static int VehicleRecordTimeout {
            get {
                try
                {
                    if (!string.IsNullOrEmpty(Config.Get("Ixvofen.VehicleRecord.TimeOut")))
                    {
                        // Same conversion, keyed on Ixvofen.VehicleRecord.TimeOut.
                        return int.Parse(Config.Get("Ixvofen.VehicleRecord.TimeOut")) * 1000;
                    }
                }
                catch { }
                return 10 * 1000;
            }
        }

        /// <summary>
        /// 获取访问token的请求频率，单位：秒
        /// </summary>
        public static int TokenInterval {
            get {
                // The variable starts at the default, so a missing, empty or unparsable setting
                // leaves it at 10. Unlike the timeouts, the parsed value is returned without
                // scaling.
                int interval = 10;
                try
                {
                    if (!string.IsNullOrEmpty(Config.Get("Ixvofen.Token.Interval")))
                    {
                        // A setting of "60" returns 60, and "0" or a negative number is returned
                        // as read.
                        interval = int.Parse(Config.Get("Ixvofen.Token.Interval"));
                    }
                }
                catch { }
                return interval;
            }
        }

        /// <summary>
        /// 获取刷新token的请求频率，单位：秒
        /// </summary>
        public static int RefreshTokenInterval {
            get {
                // Same parse-or-10 rule, keyed on Ixvofen.RefreshToken.Interval.
                int interval = 10;
                try
                {
                    if (!string.IsNullOrEmpty(Config.Get("Ixvofen.RefreshToken.Interval")))
                    {
                        interval = int.Parse(Config.Get("Ixvofen.RefreshToken.Interval"));
                    }
                }
                catch { }
                return interval;
            }
        }

        /// <summary>
        /// 获取设备心跳数据上传的频率，单位：秒
        /// </summary>
        public static int ParkingIotInfoInterval {
            get {
                // Same parse-or-10 rule, keyed on Ixvofen.ParkingIotInfo.Interval.
                int interval = 10;
                try
                {
                    if (!string.IsNullOrEmpty(Config.Get("Ixvofen.ParkingIotInfo.Interval")))
                    {
                        interval = int.Parse(Config.Get("Ixvofen.ParkingIotInfo.Interval"));
                    }
                }
                catch { }
                return interval;
            }
        }

        /// <summary>
        /// 获取通道信息上传的频率，单位：秒
        /// </summary>
        public static int ParkingPassageInfoInterval
        {
            get
            {
                // Same parse-or-10 rule, keyed on Ixvofen.ParkingPassageInfo.Interval.
                int interval = 10;
                try
                {
                    if (!string.IsNullOrEmpty(Config.Get("Ixvofen.ParkingPassageInfo.Interval")))
                    {
                        interval = int.Parse(Config.Get("Ixvofen.ParkingPassageInfo.Interval"));
                    }
                }
                catch { }
                return interval;
            }
        }

        /// <summary>
        /// 获取车辆轨迹数据的上传频率，单位：秒
        /// </summary>
        public static int LicensePlateInfoInterval {
            get {
                // Same parse-or-10 rule, keyed on Ixvofen.LicensePlateInfo.Interval.
                int interval = 10;
                try
                {
                    if (!string.IsNullOrEmpty(Config.Get("Ixvofen.LicensePlateInfo.Interval")))
                    {
                        interval = int.Parse(Config.Get("Ixvofen.LicensePlateInfo.Interval"));
                    }
                }
                catch { }
                return interval;
            }
        }

        /// <summary>
        /// 获取车辆进出场和收费数据的上传频率，单位：秒
        /// </summary>
        public static int VehicleRecordInterval {
            get {
                // Same parse-or-10 rule, keyed on Ixvofen.VehicleRecord.Interval.
                int interval = 10;
                try
                {
                    if (!string.IsNullOrEmpty(Config.Get("Ixvofen.VehicleRecord.Interval")))
                    {
                        interval = int.Parse(Config.Get("Ixvofen.VehicleRecord.Interval"));
                    }
                }
                catch { }
                return interval;
            }
        }
    }
}
