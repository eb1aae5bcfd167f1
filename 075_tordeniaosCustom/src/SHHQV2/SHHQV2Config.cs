/*
 * Exposes the SHHQV2 settings as static properties that call Config.Get on each read. Identity and
 * address values are returned unchanged, and switches compare the setting with "1". Day counts and
 * intervals go through Convert.ToInt32 after a whitespace check. Timeouts are read in seconds,
 * default to 10 and are returned in milliseconds. Every numeric getter swallows parse exceptions
 * and returns its default, so a bad value never reaches a caller as an exception.
 */
using tordenia.os.Util;
using System;

namespace tordenia.os.Custom.SHHQV2
{
    /// <summary>
    /// 新黑旗接口参数配置类
    /// </summary>
    public class SHHQV2Config
    {
        public static string ParkID
        {
            get
            {
                // Shares the system.parkID key with EltelixConfig.ParkID.
                return Config.Get("system.parkID");
            }
        }

        public static string YktType
        {
            get
            {
                // Reads the same key as EltelixConfig.YktType, but returns the value as read, with
                // no "1" fallback.
                return Config.Get("config.server.yktType");
            }
        }
        /// <summary>
        /// 服务器地址
        /// </summary>
        public static string ServerAddress2
        {
            get
            {
                // ServerAddress2 reads SHHQV2.server, while ServerAddress reads the shared
                // config.server.address key; the two are separate settings.
                return Config.Get("SHHQV2.server");
            }
        }
        /// <summary>
        /// 服务器地址
        /// </summary>
        public static string ServerAddress
        {
            get
            {
                return Config.Get("config.server.address");
            }
        }

        /// <summary>
        /// 停车场编号
        /// </summary>
        public static string AppId
        {
            get
            {
                // AppId reads system.appKey, and Password below reads system.appSecret. Both
                // properties therefore return the system-wide app key and secret settings.
                return Config.Get("system.appKey");
            }
        }

        /// <summary>
        /// 对接密钥
        /// </summary>
        public static string Password
        {
            get
            {
                return Config.Get("system.appSecret");
            }
        }

        /// <summary>
        /// 运行间隔，单位：毫秒
        /// </summary>
        public static int Interval
        {
            get
            {
                try
                {
                    // IsNullOrWhiteSpace lets a blank value fall through to 10 without an
                    // exception. A non-numeric or out-of-range value makes Convert.ToInt32 throw,
                    // and the catch also leads to 10. The number is returned unscaled.
                    string interval = Config.Get("SHHQV2.interval");
                    if (!string.IsNullOrWhiteSpace(interval))
                    {
                        return Convert.ToInt32(interval);
                    }
                }
                catch (Exception)
                {
                }
                return 10;
            }
        }

        public static int HeartbeatInterval
        {
            get
            {
                try
                {
                    // Same pattern as Interval, with a default of 300.
                    string interval = Config.Get("SHHQV2.heartbeat.interval");
                    if (!string.IsNullOrWhiteSpace(interval))
                    {
                        return Convert.ToInt32(interval);
                    }
                }
                catch (Exception)
                {
                }
                return 300;
            }
        }

        /// <summary>
        /// 是否启用新黑旗
        /// </summary>
        public static bool IsEnabledSHHQV2
        {
            get
            {
                // Enabled by default. A missing or blank value, or exactly "1", gives true;
                // anything else, such as "0" or "true", gives false.
                string isEnabled = Config.Get("SHHQV2.enabled");
                return string.IsNullOrWhiteSpace(isEnabled) || "1".Equals(isEnabled);
            }
        }


        /// <summary>
        /// 是否启用预定车同步
        /// </summary>
        public static bool IsEnabledReserved
        {
            get
            {
                // Disabled by default, the opposite of IsEnabledSHHQV2. Only the exact string "1"
                // enables it, and a missing value gives false.
                string isEnabled = Config.Get("SHHQV2.reserved.enabled");
                return "1".Equals(isEnabled);
            }
        }

        /// <summary>
        /// 查询车位预定信息的天数
        /// </summary>
        public static int DownloadParkingBookDays
        {
            get
            {
                try
                {
                    // Defaults to 1 day on a blank or unparsable value. Zero and negative numbers
                    // are returned as parsed.
                    string downloadParkingBook = Config.Get("SHHQV2.downloadParkingBook.days");
                    if (!string.IsNullOrWhiteSpace(downloadParkingBook))
                    {
                        return Convert.ToInt32(downloadParkingBook);
                    }
                }
                catch (Exception)
                {
                }
                return 1;
            }
        }
        /// <summary>
        /// 是否下载当前时间（小于事件区间最小时间）的预定记录
        /// </summary>
        public static bool IsValidParkingBookOnCurrentDay
        {
            get
            {
                // Checks IsNullOrEmpty, not IsNullOrWhiteSpace. An empty value gives true, but a
                // value made of spaces gives false, because it is neither empty nor "1".
                string isValidParkingBookOnCurrentDay = Config.Get("SHHQV2.parkingBook.isValidOnCurrentDay");
                return string.IsNullOrEmpty(isValidParkingBookOnCurrentDay) || "1".Equals(isValidParkingBookOnCurrentDay);
            }
        }

        /// <summary>
        /// 过滤的预定类型
        /// </summary>
        public static string FilterBookTypes
        {
            get
            {
                // Returned as configured, with no default and no parsing.
                return Config.Get("SHHQV2.parkingBook.filter");
            }
        }

        /// <summary>
        /// 查询优惠券的间隔天数
        /// </summary>
        public static int DownloadStaggerDays
        {
            get
            {
                try
                {
                    string downloadStaggerDays = Config.Get("SHHQV2.downloadStagger.days");
                    if (!string.IsNullOrWhiteSpace(downloadStaggerDays))
                    {
                        return Convert.ToInt32(downloadStaggerDays);
                    }
                }
                catch (Exception)
                {
                }
                return 1;
            }
        }
        /// <summary>
        /// 下载优惠券的拉取数据发生变化的间隔时间(S)
        /// </summary>
        public static int DownloadStaggerInterval
        {
            get
            {
                try
                {
                    // The default is 0 rather than 1, so an unset or unparsable value yields a
                    // zero-second interval.
                    string downloadStaggerDays = Config.Get("SHHQV2.downloadStagger.interval");
                    if (!string.IsNullOrWhiteSpace(downloadStaggerDays))
                    {
                        return Convert.ToInt32(downloadStaggerDays);
                    }
                }
                catch (Exception)
                {
                }
                return 0;
            }
        }

        /// <summary>
        /// 下载平台支付结果时间
        /// </summary>
        public static string DownloadPayResultsTime
        {
            get
            {
                // A blank value gives the default "0100". Any other value is returned without its
                // format being checked.
                string downloadPayResultsTime = Config.Get("SHHQV2.downloadPayResults.time");
                if (string.IsNullOrWhiteSpace(downloadPayResultsTime))
                {
                    return "0100";
                }
                return downloadPayResultsTime;
            }
        }

        /// <summary>
        /// 下载平台支付结果的距离当前时间的天数
        /// </summary>
        public static int DownloadPayResultsDays
        {
            get
            {
                try
                {
                    // Uses the same 1-day default as the other day counts.
                    string downloadPayResultsTime = Config.Get("SHHQV2.downloadPayResults.days");
                    if (!string.IsNullOrWhiteSpace(downloadPayResultsTime))
                    {
                        return Convert.ToInt32(downloadPayResultsTime);
                    }
                }
                catch (Exception)
                {
                }
                return 1;
            }
        }
        /// <summary>
        /// 下载平台账单的距离当前时间的天数
        /// </summary>
        public static int DownloadParkingBillsDays
        {
            get
            {
                try
                {
                    string downloadParkingBillsDays = Config.Get("SHHQV2.downloadParkingBills.days");
                    if (!string.IsNullOrWhiteSpace(downloadParkingBillsDays))
                    {
                        return Convert.ToInt32(downloadParkingBillsDays);
                    }
                }
                catch (Exception)
                {
                }
                return 1;
            }
        }

        /// <summary>
        /// 从平台下载车位预定信息的超时时间
        /// </summary>
        public static int DownloadParkingBookTimeout
        {
            get
            {
                // result starts at 10 and is replaced only after Int32.Parse succeeds, so any
                // failure keeps 10. Seconds then become milliseconds: "30" gives 30000 and "0"
                // gives 0. "abc", or a value of only spaces that Int32.Parse rejects, gives 10000.
                int result = 10;
                try
                {
                    string timeStr = Config.Get("SHHQV2.downloadParkingBook.timeout");
                    if (!string.IsNullOrEmpty(timeStr))
                    {
                        result = Int32.Parse(timeStr);
                    }
                }
                catch
                {
                }
                return result * 1000;
            }
        }

        /// <summary>
        /// 从平台下载优惠券发生记录的超时时间
        /// </summary>
        public static int DownloadStaggerInfosTimeout
        {
            get
            {
                // Same seconds-to-milliseconds pattern with a 10-second default. Each timeout has
                // its own key and is defaulted on its own.
                int result = 10;
                try
                {
                    string timeStr = Config.Get("SHHQV2.downloadStaggerInfos.timeout");
                    if (!string.IsNullOrEmpty(timeStr))
                    {
                        result = Int32.Parse(timeStr);
                    }
                }
                catch
                {
                }
                return result * 1000;
            }
        }

        /// <summary>
        /// 获取优惠扣除记录的超时时间
        /// </summary>
        public static int GetDiscountsTimeout
        {
            get
            {
                int result = 10;
                try
                {
                    string timeStr = Config.Get("SHHQV2.getDiscounts.timeout");
                    if (!string.IsNullOrEmpty(timeStr))
                    {
                        result = Int32.Parse(timeStr);
                    }
                }
                catch
                {
                }
                return result * 1000;
            }
        }


        /// <summary>
        /// 上传无需密码支付凭证的超时时间
        /// </summary>
        public static int PayNopswTimeout
        {
            get
            {
                // An unset or unparsable value gives 10000 milliseconds, as in the timeouts above.
                int result = 10;
                try
                {
                    string timeStr = Config.Get("SHHQV2.payNopsw.timeout");
                    if (!string.IsNullOrEmpty(timeStr))
                    {
                        result = Int32.Parse(timeStr);
                    }
                }
                catch
                {
                }
                return result * 1000;
            }
        }

        /// <summary>
        /// 查询支付结果的超时时间
        /// </summary>
        public static int QueryPayResultTimeout
        {
            get
            {
                int result = 10;
                try
                {
                    string timeStr = Config.Get("SHHQV2.queryPayResult.timeout");
                    if (!string.IsNullOrEmpty(timeStr))
                    {
                        result = Int32.Parse(timeStr);
                    }
                }
                catch
                {
                }
                return result * 1000;
            }
        }

        /// <summary>
        /// 从平台下载支付结果的超时时间
        /// </summary>
        public static int DownloadPayResultsTimeout
        {
            get
            {
                int result = 10;
                try
                {
                    string timeStr = Config.Get("SHHQV2.downloadPayResults.timeout");
                    if (!string.IsNullOrEmpty(timeStr))
                    {
                        result = Int32.Parse(timeStr);
                    }
                }
                catch
                {
                }
                return result * 1000;
            }
        }
        /// <summary>
        /// 从平台下载账单的超时时间
        /// </summary>
        public static int DownloadParkingBillsTimeout
        {
            get
            {
                int result = 10;
                try
                {
                    string timeStr = Config.Get("SHHQV2.downloadParkingBills.timeout");
                    if (!string.IsNullOrEmpty(timeStr))
                    {
                        result = Int32.Parse(timeStr);
                    }
                }
                catch
                {
                }
                return result * 1000;
            }
        }

        /// <summary>
        /// 上送视频图片地址到平台的超时时间
        /// </summary>
        public static int RegisterPathUrlTimeout
        {
            get
            {
                // Same pattern as the other timeouts: "5" gives 5000.
                int result = 10;
                try
                {
                    string timeStr = Config.Get("SHHQV2.registerPathUrl.timeout");
                    if (!string.IsNullOrEmpty(timeStr))
                    {
                        result = Int32.Parse(timeStr);
                    }
                }
                catch
                {
                }
                return result * 1000;
            }
        }

        /// <summary>
        /// 查询配置参数失败超时时间
        /// </summary>
        public static int QueryParamsTimeout
        {
            get
            {
                // Same pattern as the other timeouts, under its own queryParams key.
                int result = 10;
                try
                {
                    string timeStr = Config.Get("SHHQV2.queryParams.timeout");
                    if (!string.IsNullOrEmpty(timeStr))
                    {
                        result = Int32.Parse(timeStr);
                    }
                }
                catch
                {
                }
                return result * 1000;
            }
        }





    }
}
