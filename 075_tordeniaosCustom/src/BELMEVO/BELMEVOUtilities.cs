/*
 * Reads the BELMEVO settings from the application's appSettings and turns each one into a typed
 * value, using a fixed default when the key is absent or does not parse. Every getter re-reads the
 * configuration on each access, so nothing is cached and a changed setting takes effect on the
 * next read. The three method-name constants are plain strings for callers to use.
 */
using System;
using System.Configuration;

namespace tordenia.os.Custom.BELMEVO
{
    /// <summary>
    /// 微服务api接口工具类
    /// </summary>
    public class BELMEVOUtilities
    {
        public const string Method_getElementsBaseInfo = "getElementsBaseInfo";
        public const string Method_getUpdatedElements = "getUpdatedElements";
        public const string Method_getUpdatedElementsByToken = "getUpdatedElementsByToken";

        /// <summary>
        /// 期初数据获取起始日期
        /// </summary>
        public static DateTime BeginDate
        {
            get
            {
                try
                {
                    DateTime date;
                    // A missing key gives null, which TryParse rejects, so the start date becomes
                    // the current moment; the catch covers a failure inside the configuration
                    // system itself.
                    if (!DateTime.TryParse(ConfigurationManager.AppSettings["BELMEVO.getdata.beginDate"], out date))
                        date = DateTime.Now;
                    return date;
                }
                catch { return DateTime.Now; }
            }
        }

        /// <summary>
        /// 请求小区基本信息数据时间
        /// </summary>
        public static DateTime TriggerTime
        {
            get
            {
                DateTime current = DateTime.Now.Date, time;
                try
                {
                    // The setting holds only a time of day, which is appended to today's date:
                    // "02:30" yields today at 02:30, while a missing or unparsable value yields
                    // today at 01:00.
                    if (!DateTime.TryParse(current.ToString("yyyy-MM-dd") + " " + ConfigurationManager.AppSettings["BELMEVO.getBaseInfo.triggerTime"], out time))
                        time = current.AddHours(1);
                    return time;
                }
                catch { return current.AddHours(1); }
            }
        }

        /// <summary>
        /// 每次基本信息数据之间的请求间隔，单位：秒
        /// </summary>
        public static ushort GetUpdatedInfoInterval
        {
            get
            {
                try
                {
                    ushort interval;
                    // Negatives, non-numbers and values above 65535 fall back to 600 seconds, so
                    // "70000" gives 600.
                    if (!ushort.TryParse(ConfigurationManager.AppSettings["BELMEVO.getUpdatedInfo.interval"], out interval))
                        interval = 600;
                    return interval;
                }
                catch { return 600; }
            }
        }

        /// <summary>
        /// 每次考勤数据之间的上传间隔，单位：秒
        /// </summary>
        public static ushort UploadAttendanceInfoInterval
        {
            get
            {
                try
                {
                    ushort interval;
                    if (!ushort.TryParse(ConfigurationManager.AppSettings["BELMEVO.uploadAttendanceInfo.interval"], out interval))
                        interval = 10;
                    return interval;
                }
                catch { return 10; }
            }
        }
    }
}
