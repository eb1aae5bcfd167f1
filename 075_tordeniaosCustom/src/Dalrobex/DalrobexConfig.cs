/*
 * Reads Dalrobex settings from Config on every access and falls back to fixed defaults when a
 * value is missing or unusable. Integer settings are parsed inside try/catch, so null, non-numeric
 * or out-of-range text silently yields the default instead of throwing. The enable flags treat
 * only the exact text "0" as off.
 */
using System;

using tordenia.os.Util;

namespace tordenia.os.Custom.Dalrobex
{
    public class DalrobexConfig
    {
        /// <summary>
        /// 同步交易数据，最近的天数
        /// </summary>
        public static int SyncLastDay
        {
            get
            {
                // int.Parse throws on a missing key or bad text; the catch swallows the exception
                // and 1 is returned. A configured 0 or negative value is returned as it is.
                try
                {
                    return int.Parse(Config.Get("Dalrobex.SyncLastDay"));
                }
                catch
                {

                }

                return 1;
            }
        }

        /// <summary>
        /// 是否使能实时下载放行记录
        /// </summary>
        public static bool EnableDownloadFaceRight
        {
            get
            {
                // Anything other than exactly "0", including an absent key, enables the download.
                return !"0".Equals(Config.Get("Dalrobex.DownloadFaceRight.Enable"));
            }
        }

        /// <summary>
        /// 是否启用早退功能
        /// </summary>
        public static bool EnableLeaveEarly
        {
            get
            {
                return !"0".Equals(Config.Get("Dalrobex.LeaveEarly.Enable"));
            }
        }

        /// <summary>
        /// 配置时间
        /// <para>
        /// 该时间和当前系统的时间构成一个时间点，该时间点用于和入场时间进行比较。
        /// </para>
        /// </summary>
        public static string TimePointForLeaveEarly
        {
            get
            {
                string ret = Config.Get("Dalrobex.LeaveEarly.TimePoint");
                // Only null or empty text falls back to noon; any other text, even text that is
                // not a valid time, is returned unchanged.
                if (string.IsNullOrEmpty(ret))
                    ret = "12:00:00";

                return ret;
            }
        }

        /// <summary>
        /// 入场时间点之后的指定范围内离场，算作早退。单位是分钟
        /// </summary>
        public static int TimeForLeaveEarly
        {
            get
            {
                int ret = 0;

                try
                {
                    string value = Config.Get("Dalrobex.LeaveEarly.Time");
                    if (!string.IsNullOrEmpty(value)) ret = int.Parse(value);
                }
                catch
                {

                }

                // A parse failure leaves ret at 0, and non-positive values are replaced as well,
                // so "0", "-5" or "abc" all give 20 minutes.
                if (ret <= 0) ret = 20;

                return ret;
            }
        }

        /// <summary>
        /// 同步数据的处理周期，单位是秒
        /// </summary>
        public static int SyncInterval
        {
            get
            {
                try
                {
                    return int.Parse(Config.Get("Dalrobex.DataSynchronization.Interval"));
                }
                catch
                {

                }

                return 60;
            }
        }

        /// <summary>
        /// 下载实时放行记录的周期，单位是秒
        /// </summary>
        public static int DownloadFaceRightInterval
        {
            get
            {
                try
                {
                    return int.Parse(Config.Get("Dalrobex.DownloadFaceRight.Interval"));
                }
                catch
                {

                }

                return 60;
            }
        }

        /// <summary>
        /// 获取人员信息的超时时间，单位是毫秒
        /// </summary>
        public static int UserinfoSyncTimeout
        {
            get
            {
                try
                {
                    // The setting is read in seconds under the Brirafen key and converted to
                    // milliseconds, e.g. "15" gives 15000; on failure the default is 10000 ms.
                    return int.Parse(Config.Get("Brirafen.UserinfoSync.timeout")) * 1000;
                }
                catch
                {

                }

                return 10000;
            }
        }
    }
}
