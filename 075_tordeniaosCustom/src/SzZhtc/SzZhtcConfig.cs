/*
 * Exposes the SzZhtc settings as static properties that each read one key through Config.Get on
 * every access, with nothing cached, and return a fixed default when the read or its conversion
 * throws. String settings default to an empty string, except the three region codes, which fall
 * back to fixed codes. Numeric park settings default to 0 or 1. The interval properties are in
 * minutes and default to 10, and the timeout properties read seconds and return milliseconds,
 * defaulting to 10000. Because every failure is swallowed, a missing or malformed key never
 * reaches the caller as an exception.
 */
using System;
using tordenia.os.Util;

/***
 * 配置文件中的参数，放在此处访问
 */

namespace tordenia.os.Custom.SzZhtc
{
    /// <summary>
    /// Every member is static, so settings are read through the class name and no instance holds
    /// state.
    /// </summary>
    public class SzZhtcConfig
    {
        /**
	     * key
	     */
        public static string Key
        {
            // Every property below has this shape: read one key, return it as is or converted, and
            // let the bare catch turn any exception into a fixed default.
            get
            {
                try
                {
                    // Returned as read; no trimming or length check happens here.
                    return Config.Get("SzZhtc.key");
                }
                catch
                {
                    return "";
                }
            }
        }

        /// <summary>
        /// Same read-or-empty shape as Key, for SzZhtc.userId.
        /// </summary>
        public static string UserId
        {
            get
            {
                try
                {
                    return Config.Get("SzZhtc.userId");
                }
                catch
                {
                    return "";
                }
            }
        }

        public static string Password
        {
            get
            {
                // A failed read gives an empty string, and the caller receives it without any sign
                // of the failure.
                try
                {
                    return Config.Get("SzZhtc.password");
                }
                catch
                {
                    return "";
                }
            }
        }

        public static string Version
        {
            get
            {
                // SzZhtcRequest copies this value into its version field each time one is
                // constructed, so a failed read here reaches every new request.
                try { 
                    return Config.Get("SzZhtc.version");
                }
                catch
                {
                    return "";
                }
            }
        }

        public static string ParkChargeimageurl
        {
            get
            {
                // Returned as stored, with no check that it is a well-formed URL.
                try { 
                    return Config.Get("SzZhtc.ParkChargeimageurl");
                }
                catch
                {
                    return "";
                }
            }
        }

        public static int ServiceType
        {
            get
            {
                try { 
                    // Convert.ToInt32 returns 0 for a null string instead of throwing, so a null
                    // from Config.Get yields 0. Text that is not a whole number or does not fit an
                    // int, such as "abc" or "3000000000", throws and yields the fallback 1.
                    return Convert.ToInt32(Config.Get("SzZhtc.serviceType"));
                }
                catch
                {
                    return 1;
                }
            }
        }

        public static string ProvinceCode
        {
            get
            {
                // Unlike the other string settings, this falls back to a fixed region code rather
                // than an empty string; CityCode and AreaCode do the same.
                try { 
                    return Config.Get("SzZhtc.provinceCode");
                }
                catch
                {
                    return "440000";
                }
            }
        }
        public static string CityCode
        {
            get
            {
                try { 
                    // Falls back to its own fixed code, separate from ProvinceCode's, and the
                    // three values are not checked against each other.
                    return Config.Get("SzZhtc.cityCode");
                }
                catch
                {
                    return "440300";
                }
            }
        }

        public static string AreaCode
        {
            get
            {
                try { 
                    return Config.Get("SzZhtc.areaCode");
                }
                catch
                {
                    return "440303";
                }
            }
        }

        public static string ParkCode
        {
            get
            {
                try
                {
                    // The SzZhtcReplenishCarInfoRequest constructor copies this into its parkCode,
                    // so a failed read leaves that field empty too.
                    return Config.Get("SzZhtc.parkCode");
                }
                catch
                {
                    return "";
                }
            }
        }

        public static string ParkName
        {
            get
            {
                try {
                    return Config.Get("SzZhtc.parkName");
                }
                catch
                {
                    return "";
                }
            }
        }

        public static int ParkType
        {
            get
            {
                try { 
                    // Falls back to 1, the same as ServiceType, and a null value again gives 0
                    // through Convert.ToInt32.
                    return Convert.ToInt32(Config.Get("SzZhtc.parkType"));
                }
                catch
                {
                    return 1;
                }
            }
        }

        public static string Address
        {
            get
            {
                try {
                    return Config.Get("SzZhtc.address");
                }
                catch
                {
                    return "";
                }
            }
        }

        public static double Longitude
        {
            get
            {
                try
                {
                    return Convert.ToDouble(Config.Get("SzZhtc.longitude"));
                }
                catch
                {
                    return 0;
                }
            }
        }

        public static double Latitude
        {
            get
            {
                try { 
                    // Same parsing and 0 fallback as Longitude, so a failed read and a stored 0
                    // look the same to the caller.
                    return Convert.ToDouble(Config.Get("SzZhtc.latitude"));
                }
                catch
                {
                    return 0;
                }
            }
        }

        public static int TotalSpaces
        {
            get
            {
                try { 
                    // The four space counts and Reservable all fall back to 0. As with
                    // ServiceType, a null string also gives 0, and no check ties reservable counts
                    // to totals.
                    return Convert.ToInt32(Config.Get("SzZhtc.totalSpaces"));
                }
                catch
                {
                    return 0;
                }
            }
        }

        public static int ReservableSpaces
        {
            get
            {
                try { 
                    return Convert.ToInt32(Config.Get("SzZhtc.reservableSpaces"));
                }
                catch
                {
                    return 0;
                }
            }
        }

        public static int TotalCharingSpaces
        {
            get
            {
                try { 
                    return Convert.ToInt32(Config.Get("SzZhtc.totalCharingSpaces"));
                }
                catch
                {
                    return 0;
                }
            }
        }

        public static int TotalReservableCharingSpaces
        {
            get
            {
                try { 
                    return Convert.ToInt32(Config.Get("SzZhtc.totalReservableCharingSpaces"));
                }
                catch
                {
                    return 0;
                }
            }
        }

        public static int Reservable
        {
            get
            {
                try
                {
                    // No range is enforced, so any integer text, including negatives, passes
                    // through unchanged.
                    return Convert.ToInt32(Config.Get("SzZhtc.reservable"));
                }
                catch
                {
                    return 0;
                }
            }
        }

        /// <summary>
        /// 应用服务器的主机
        /// </summary>
        public static string Url
        {
            get
            {
                try { 
                    // Returned exactly as stored; its form is not checked here.
                    return Config.Get("SzZhtc.Server.Url");
                }
                catch
                {
                    return "";
                }
            }
        }
        /// <summary>
        /// 停车场停车状态信息数据主动上报间隔--分钟
        /// </summary>
        public static int ParkCarInfoInterval
        {
            get
            {
                try { 
                    // int.Parse throws on a null string, unlike the Convert.ToInt32 calls above,
                    // so null, empty or non-numeric text all give the fallback of 10. Zero or
                    // negative text such as "0" or "-5" parses and is returned unchanged.
                    return int.Parse(Config.Get("SzZhtc.parkCarInfo.Interval"));
                }
                catch
                {
                    return 10;
                }
            }
        }

        /// <summary>
        /// 待补传停车状态信息查询接口的参数获取间隔--分钟
        /// </summary>
        public static int ReplenishCarInfoInterval
        {
            get
            {
                try
                {
                    // Same parse and 10-minute fallback as ParkCarInfoInterval; the interval
                    // properties differ only in their keys.
                    return int.Parse(Config.Get("SzZhtc.replenishCarInfo.Interval"));
                }
                catch
                {
                    return 10;
                }
            }
        }

        /// <summary>
        /// 登录获取TOKEN间隔--分钟
        /// </summary>
        public static int LoginInterval
        {
            get
            {
                try
                {
                    // There is no lower bound: "5" returns 5, and "0" reaches the caller as 0
                    // rather than the fallback.
                    return int.Parse(Config.Get("SzZhtc.login.Interval"));
                }
                catch
                {
                    return 10;
                }
            }
        }

        /// <summary>
        /// 机构心跳间隔--分钟
        /// </summary>
        public static int HeartBeatsInterval
        {
            get
            {
                try
                {
                    return int.Parse(Config.Get("SzZhtc.heartBeats.Interval"));
                }
                catch
                {
                    return 10;
                }
            }
        }
        /// <summary>
        /// 接收图片接口接口参数获取间隔--分钟
        /// </summary>
        public static int PictureInterval
        {
            get
            {
                try
                {
                    return int.Parse(Config.Get("SzZhtc.picture.Interval"));
                }
                catch
                {
                    return 10;
                }
            }
        }

        /// <summary>
        /// 停车场信息查询接口的参数获取间隔--分钟
        /// </summary>
        public static int ParkInfoInterval
        {
            get
            {
                try
                {
                    return int.Parse(Config.Get("SzZhtc.parkInfo.Interval"));
                }
                catch
                {
                    return 10;
                }
            }
        }

        /// <summary>
        /// 停车场入口及出口信息查询接口的参数获取间隔--分钟
        /// </summary>
        public static int EntranceExitInfoInterval
        {
            get
            {
                try
                {
                    return int.Parse(Config.Get("SzZhtc.entranceExitInfo.Interval"));
                }
                catch
                {
                    return 10;
                }
            }
        }

        /// <summary>
        /// 车位区信息查询接口的参数获取间隔--分钟
        /// </summary>
        public static int ParkSpaceInfoInterval
        {
            get
            {
                try
                {
                    return int.Parse(Config.Get("SzZhtc.parkSpaceInfo.Interval"));
                }
                catch
                {
                    return 10;
                }
            }
        }

        /// <summary>
        /// 入场记录接口的参数获取间隔--分钟
        /// </summary>
        public static int EnterRecordInterval
        {
            get
            {
                try
                {
                    // int.Parse accepts whitespace around the digits, so " 15 " gives 15, while
                    // "15m" throws and gives 10.
                    return int.Parse(Config.Get("SzZhtc.enterRecord.Interval"));
                }
                catch
                {
                    return 10;
                }
            }
        }

        /// <summary>
        /// 出场记录接口的参数获取间隔--分钟
        /// </summary>
        public static int ExitRecordInterval
        {
            get
            {
                try
                {
                    return int.Parse(Config.Get("SzZhtc.exitRecord.Interval"));
                }
                catch
                {
                    return 10;
                }
            }
        }

        /// <summary>
        /// 修改记录接口的参数获取间隔--分钟
        /// </summary>
        public static int ModiRecordInterval
        {
            get
            {
                try
                {
                    return int.Parse(Config.Get("SzZhtc.modiRecord.Interval"));
                }
                catch
                {
                    return 10;
                }
            }
        }

        /// <summary>
        /// 停车场停车状态信息数据主动上报接口的TIMEOUT
        /// </summary>
        public static int ParkCarInfoTimeout
        {
            get
            {
                try
                {
                    // The setting is read as seconds and scaled to milliseconds, so "30" returns
                    // 30000. The fallback 10000 is already in milliseconds and is not scaled. Text
                    // above 2147483 seconds gives a product beyond the int range.
                    return int.Parse(Config.Get("SzZhtc.parkCarInfo.TimeOut")) * 1000;
                }
                catch
                {
                    return 10000;
                }
            }
        }

        /// <summary>
        /// 待补传停车状态信息查询接口的TIMEOUT
        /// </summary>
        public static int ReplenishCarInfoTimeout
        {
            get
            {
                try
                {
                    // Same seconds-to-milliseconds scaling and 10000 fallback as
                    // ParkCarInfoTimeout.
                    return int.Parse(Config.Get("SzZhtc.replenishCarInfo.TimeOut")) * 1000;
                }
                catch
                {
                    return 10000;
                }
            }
        }

        /// <summary>
        /// 登录获取TOKEN接口的TIMEOUT
        /// </summary>
        public static int LoginTimeout
        {
            get
            {
                try
                {
                    // A configured "0" gives 0 milliseconds rather than the fallback, since only
                    // an exception selects the default.
                    return int.Parse(Config.Get("SzZhtc.login.TimeOut")) * 1000;
                }
                catch
                {
                    return 10000;
                }
            }
        }

        /// <summary>
        /// 机构心跳接口的TIMEOUT
        /// </summary>
        public static int HeartBeatsTimeout
        {
            get
            {
                try
                {
                    return int.Parse(Config.Get("SzZhtc.heartBeats.TimeOut")) * 1000;
                }
                catch
                {
                    return 10000;
                }
            }
        }
        /// <summary>
        /// 接收图片接口的TIMEOUT
        /// </summary>
        public static int PictureTimeout
        {
            get
            {
                try
                {
                    return int.Parse(Config.Get("SzZhtc.picture.TimeOut")) * 1000;
                }
                catch
                {
                    return 10000;
                }
            }
        }

        /// <summary>
        /// 停车场信息查询接口的TIMEOUT
        /// </summary>
        public static int ParkInfoTimeout
        {
            get
            {
                try
                {
                    return int.Parse(Config.Get("SzZhtc.parkInfo.TimeOut")) * 1000;
                }
                catch
                {
                    return 10000;
                }
            }
        }

        /// <summary>
        /// 停车场入口及出口信息查询接口的TIMEOUT
        /// </summary>
        public static int EntranceExitInfoTimeout
        {
            get
            {
                try
                {
                    return int.Parse(Config.Get("SzZhtc.entranceExitInfo.TimeOut")) * 1000;
                }
                catch
                {
                    return 10000;
                }
            }
        }

        /// <summary>
        /// 车位区信息查询接口的TIMEOUT
        /// </summary>
        public static int ParkSpaceInfoTimeout
        {
            get
            {
                try
                {
                    return int.Parse(Config.Get("SzZhtc.parkSpaceInfo.TimeOut")) * 1000;
                }
                catch
                {
                    return 10000;
                }
            }
        }

        /// <summary>
        /// 入场记录接口的TIMEOUT
        /// </summary>
        public static int EnterRecordTimeout
        {
            get
            {
                try
                {
                    return int.Parse(Config.Get("SzZhtc.enterRecord.TimeOut")) * 1000;
                }
                catch
                {
                    return 10000;
                }
            }
        }

        /// <summary>
        /// 出场记录接口的TIMEOUT
        /// </summary>
        public static int ExitRecordTimeout
        {
            get
            {
                try
                {
                    return int.Parse(Config.Get("SzZhtc.exitRecord.TimeOut")) * 1000;
                }
                catch
                {
                    return 10000;
                }
            }
        }

        /// <summary>
        /// 修改记录接口的TIMEOUT
        /// </summary>
        public static int ModiRecordTimeout
        {
            get
            {
                try
                {
                    // As with every timeout here, decimal text such as "2.5" makes int.Parse
                    // throw, so the result is 10000 rather than 2500.
                    return int.Parse(Config.Get("SzZhtc.modiRecord.TimeOut")) * 1000;
                }
                catch
                {
                    return 10000;
                }
            }
        }

        /// <summary>
        /// The status values 0 and 1 are plain public static fields, not const or readonly. Their
        /// values are read at run time, and the compiler does not block assignment to them.
        /// </summary>
        public static int STATUS_SUCCESS = 0;
        public static int STATUS_FAIL = 1;
    }
}
