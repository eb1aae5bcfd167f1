/*
 * Exposes one platform integration's settings as static read-only properties that call Config.Get
 * on every access, with no caching, so changed values take effect on the next read. String
 * settings are returned exactly as Config.Get gives them. Timeout properties turn a configured
 * number of seconds into milliseconds, and interval properties return the configured number
 * unscaled. Both kinds fall back to fixed defaults when the key is empty or does not parse as an
 * integer.
 */
using tordenia.os.Util;

namespace tordenia.os.Custom.Ixvofen
{
    public class IxvofenConfig
    {
        #region 返回状态码
        /// <summary>
        /// These are plain static fields rather than constants, so they are read at run time and
        /// shared by every caller in the process.
        /// </summary>
        public static int FAILE = 500;   //失败
        public static int SUCCESS = 200;  //成功
        #endregion


        /// <summary>
        /// 停车场编码
        /// </summary>
        public static string ParkCode
        {
            get {
                return Config.Get("system.id");
            }
        }

        /// <summary>
        /// 停车场名称
        /// </summary>
        public static string ParkName
        {
            get {
                return Config.Get("system.parkName");
            }
        }

        /// <summary>
        /// 北京智慧平台地址
        /// </summary>
        public static string Url
        {
            get
            {
                return Config.Get("Ixvofen.Server.Url");
            }
        }

        /// <summary>
        /// 北京智慧停车平台接收地址
        /// </summary>
        public static string UpUrl
        {
            get
            {
                return Config.Get("Ixvofen.Server.UpUrl");
            }
        }

        /// <summary>
        /// 北京智慧平台应用唯一标识
        /// </summary>
        public static string Appid
        {
            get
            {
                return Config.Get("Ixvofen.Appid");
            }
        }

        /// <summary>
        /// 北京智慧平台安全验证key
        /// </summary>
        public static string Key
        {
            get
            {
                return Config.Get("Ixvofen.Key");
            }
        }

        /// <summary>
        /// 项目编码
        /// </summary>
        public static string ProjectCode
        {
            get
            {
                return Config.Get("Ixvofen.ProjectCode");
            }
        }

        /// <summary>
        /// 获取Token超时时间
        /// </summary>
        public static int TokenTimeout
        {
            get
            {
                // The key is read twice, once to test it and once to parse it; a value of "30"
                // yields 30 * 1000 = 30000 ms.
                try
                {
                    if (!string.IsNullOrEmpty(Config.Get("Ixvofen.Token.TimeOut")))
                    {
                        return int.Parse(Config.Get("Ixvofen.Token.TimeOut")) * 1000;
                    }
                }
                catch
                {

                }
                // Missing, empty or non-integer values such as "2.5" or "30s" end here and give
                // 10000 ms. Zero and negative integers parse and are scaled as they are, so "-5"
                // returns -5000.
                return 10000;
            }
        }

        /// <summary>
        /// 刷新Token超时时间
        /// </summary>
        public static int RefreshTokenTimeout
        {
            get
            {
                try
                {
                    if (!string.IsNullOrEmpty(Config.Get("Ixvofen.RefreshToken.TimeOut")))
                    {
                        // Same seconds-to-milliseconds rule and 10000 ms default as TokenTimeout,
                        // under its own key.
                        return int.Parse(Config.Get("Ixvofen.RefreshToken.TimeOut")) * 1000;
                    }
                }
                catch
                {

                }
                return 10000;
            }
        }

        /// <summary>
        /// 设备上传超时时间
        /// </summary>
        public static int ParkingIotInfoTimeout
        {
            get
            {
                try
                {
                    if (!string.IsNullOrEmpty(Config.Get("Ixvofen.ParkingIotInfo.TimeOut")))
                    {
                        // Each timeout below follows the same pattern, so a change to the scaling
                        // or the default must be repeated in every one of them.
                        return int.Parse(Config.Get("Ixvofen.ParkingIotInfo.TimeOut")) * 1000;
                    }
                }
                catch
                {

                }
                return 10000;
            }
        }

        /// <summary>
        /// 通道信息上传超时时间
        /// </summary>
        public static int ParkingPassageInfoTimeout
        {
            get
            {
                try
                {
                    if (!string.IsNullOrEmpty(Config.Get("Ixvofen.ParkingPassageInfo.TimeOut")))
                    {
                        // A value of "5" gives 5000 ms; a blank value skips the parse and falls
                        // through to 10000.
                        return int.Parse(Config.Get("Ixvofen.ParkingPassageInfo.TimeOut")) * 1000;
                    }
                }
                catch
                {

                }
                return 10000;
            }
        }

        /// <summary>
        /// 车牌上传超时时间
        /// </summary>
        public static int LicensePlateInfoTimeout
        {
            get
            {
                try
                {
                    if (!string.IsNullOrEmpty(Config.Get("Ixvofen.LicensePlateInfo.TimeOut")))
                    {
                        // A parse exception is swallowed by the empty catch, so a bad value here
                        // never stops the caller and silently becomes 10000 ms.
                        return int.Parse(Config.Get("Ixvofen.LicensePlateInfo.TimeOut")) * 1000;
                    }
                }
                catch
                {

                }
                return 10000;
            }
        }

        /// <summary>
        /// 停车记录超时时间
        /// </summary>
        public static int VehicleRecordTimeout
        {
            get
            {
                try
                {
                    if (!string.IsNullOrEmpty(Config.Get("Ixvofen.VehicleRecord.TimeOut")))
                    {
                        // Same rule as the other timeouts: configured seconds times 1000,
                        // defaulting to 10000.
                        return int.Parse(Config.Get("Ixvofen.VehicleRecord.TimeOut")) * 1000;
                    }
                }
                catch
                {

                }
                return 10000;
            }
        }

        /// <summary>
        /// 获取Token时间间隔
        /// </summary>
        public static int TokenInterval
        {
            get
            {
                // Starts at the default of 10 and is overwritten only when the key parses. Unlike
                // the timeouts, the value is not scaled, so "15" returns 15.
                int timeInterval = 10;
                try
                {
                    if (!string.IsNullOrEmpty(Config.Get("Ixvofen.Token.Interval")))
                    {
                        // If parsing throws, control jumps to the empty catch and timeInterval
                        // keeps the default of 10.
                        timeInterval = int.Parse(Config.Get("Ixvofen.Token.Interval"));
                    }
                }
                catch
                {

                }
                return timeInterval;
            }
        }

        /// <summary>
        /// 刷新Token间隔
        /// </summary>
        public static int RefreshTokenInterval
        {
            get
            {
                // Same unscaled rule as TokenInterval: the configured integer, or 10 when the key
                // is blank or unparsable.
                int time = 10;
                try
                {
                    if (!string.IsNullOrEmpty(Config.Get("Ixvofen.RefreshToken.Interval")))
                    {
                        time = int.Parse(Config.Get("Ixvofen.RefreshToken.Interval"));
                    }
                }
                catch
                {

                }
                return time;
            }
        }

        /// <summary>
        /// 设备上传时间间隔
        /// </summary>
        public static int ParkingIotInfoInterval
        {
            get
            {
                int timeInterval = 10;
                try
                {
                    if (!string.IsNullOrEmpty(Config.Get("Ixvofen.ParkingIotInfo.Interval")))
                    {
                        // The number is returned exactly as configured; the unit is whatever the
                        // caller that schedules these uploads expects.
                        timeInterval = int.Parse(Config.Get("Ixvofen.ParkingIotInfo.Interval"));
                    }
                }
                catch
                {

                }
                return timeInterval;
            }
        }

        /// <summary>
        /// 通道信息上传间隔
        /// </summary>
        public static int ParkingPassageInfoInterval
        {
            get
            {
                int timeInterval = 10;
                try
                {
                    if (!string.IsNullOrEmpty(Config.Get("Ixvofen.ParkingPassageInfo.Interval")))
                    {
                        // A value of "0" parses and is returned as 0, because there is no lower
                        // bound.
                        timeInterval = int.Parse(Config.Get("Ixvofen.ParkingPassageInfo.Interval"));
                    }
                }
                catch
                {

                }
                return timeInterval;
            }
        }

        /// <summary>
        /// 车牌上传间隔
        /// </summary>
        public static int LicensePlateInfoInterval
        {
            get
            {
                int timeInterval = 10;
                try
                {
                    if (!string.IsNullOrEmpty(Config.Get("Ixvofen.LicensePlateInfo.Interval")))
                    {
                        // Default of 10 unless the key holds a valid integer.
                        timeInterval = int.Parse(Config.Get("Ixvofen.LicensePlateInfo.Interval"));
                    }
                }
                catch
                {

                }
                return timeInterval;
            }
        }

        /// <summary>
        /// 停车记录间隔
        /// </summary>
        public static int VehicleRecordInterval
        {
            get
            {
                int timeInterval = 10;
                try
                {
                    if (!string.IsNullOrEmpty(Config.Get("Ixvofen.VehicleRecord.Interval")))
                    {
                        timeInterval = int.Parse(Config.Get("Ixvofen.VehicleRecord.Interval"));
                    }
                }
                catch
                {

                }
                // Returns the configured value or 10; there is no range check, so zero or negative
                // numbers reach callers unchanged.
                return timeInterval;
            }
        }
    }
}
