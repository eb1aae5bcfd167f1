/*
 * Converts DateTime values to and from fixed-layout strings and Unix timestamps, and also does
 * month arithmetic and builds readable durations. The private format constants are shared by the
 * writers and the readers. Format and FromLong use the dashed date-time layout. FormatDate and
 * FromShort use the dashed date. ToLongText and FromLongText use the compact all-digit date-time
 * layout. Every timestamp helper counts from a 1970-01-01 midnight whose Kind is Unspecified. The
 * methods are static and keep no state.
 */
using System;
using System.Text;

namespace tordenia.Util
{
    /// <summary>
    ///     日期转换函数
    /// </summary>
    public class DateUtil : tordenia.os.Util.DateUtil
    {
        /// <summary>
        ///     长时间格式
        /// </summary>
        const string
            LONG_DATETIME_FORMAT = "yyyy-MM-dd HH:mm:ss"
        ;

        /// <summary>
        ///     长时间格式(含毫秒)
        /// </summary>
        const string
            LONG_DATETIME_FORMAT_MILL = "yyyy-MM-dd HH:mm:ss.fff"
        ;

        /// <summary>
        ///     短时间格式
        /// </summary>
        const string
            SHORT_DATETIME_FORMAT = "yyyy-MM-dd"
        ;

        /// <summary>
        ///     长时间文本格式
        /// </summary>
        const string
            LONG_DATETIME_TEXT_FORMAT = "yyyyMMddHHmmss"
        ;

        /// <summary>
        ///     短时间格式
        /// </summary>
        const string
            SHORT_DATETIME_TEXT_FORMAT = "yyyyMMdd"
        ;

        /// <summary>
        ///     时间字符串格式化
        /// </summary>
        /// <param name="dt">时间</param>
        /// <returns></returns>
        public static string Format(DateTime dt)
        {
            // No culture is passed, so the ':' in the layout is the current culture's time
            // separator; the From* methods parse with the invariant culture.
            return dt.ToString(LONG_DATETIME_FORMAT);
        }

        /// <summary>
        ///     时间字符串格式化(含毫秒)
        /// </summary>
        /// <param name="dt">时间</param>
        /// <returns></returns>
        public static string FormatMill(DateTime dt)
        {
            // "fff" writes exactly three digits of the seconds fraction, truncated rather than
            // rounded, so 0.0456 s becomes ".045".
            return dt.ToString(LONG_DATETIME_FORMAT_MILL);
        }

        /// <summary>
        /// 格式化为短日期
        /// </summary>
        /// <param name="dt">时间参数 </param>
        /// <returns>短日期字符串</returns>
        public static string FormatDate(DateTime dt)
        {
            return dt.ToString(SHORT_DATETIME_FORMAT);
        }

        public static string GetCurrentLongTime()
        {
            // Uses the local clock, giving 14 digits from year to second with no separators.
            return ToLongText(DateTime.Now);
        }

        public static string GetCurrentShortDate()
        {
            // Gives 8 digits of the local date.
            return ToShortText(DateTime.Now);
        }

        /// <summary>
        ///     转换为短时间文本
        /// </summary>
        /// <param name="dt">时间参数</param>
        /// <returns></returns>
        public static string ToShortText(DateTime dt)
        {
            return dt.ToString(SHORT_DATETIME_TEXT_FORMAT);
        }

        /// <summary>
        ///     转换为长时间文本
        /// </summary>
        /// <param name="dt">时间参数</param>
        /// <returns></returns>
        public static string ToLongText(DateTime dt)
        {
            return dt.ToString(LONG_DATETIME_TEXT_FORMAT);
        }

        /// <summary>
        ///     从长时间文本转换为时间
        /// </summary>
        /// <param name="text">时间文本</param>
        /// <returns></returns>
        public static DateTime FromLongText(string text)
        {
            // ParseExact throws FormatException unless the text matches the 14-digit layout
            // exactly; the returned value has Kind Unspecified.
            return DateTime.ParseExact(text, LONG_DATETIME_TEXT_FORMAT, System.Globalization.CultureInfo.InvariantCulture);
        }

        /// <summary>
        /// 从长时间格式字符串转换为时间
        /// </summary>
        /// <param name="text">长时间文本(格式：LONG_DATETIME_FORMAT)</param>
        /// <returns>时间</returns>
        public static DateTime FromLong(string text)
        {
            // The same exact-match rule applies to the dashed layout, so text written by
            // FormatMill (with milliseconds) does not parse here.
            return DateTime.ParseExact(text, LONG_DATETIME_FORMAT, System.Globalization.CultureInfo.InvariantCulture);
        }

        /// <summary>
        /// 从短时间格式字符串转换为时间
        /// </summary>
        /// <param name="text">短时间文本(格式：SHORT_DATETIME_FORMAT)</param>
        /// <returns>时间</returns>
        public static DateTime FromShort(string text)
        {
            // Accepts only the date part, and the returned time is midnight.
            return DateTime.ParseExact(text, SHORT_DATETIME_FORMAT, System.Globalization.CultureInfo.InvariantCulture);
        }

        /// <summary>
        ///     从时间戳转换为真实时间
        /// </summary>
        /// <param name="timestamp">时间戳</param>
        /// <returns></returns>
        public static DateTime FromTimestamp(long timestamp)
        {

            // The result is the UTC wall time but is not marked as UTC. For example, 86400 gives
            // 1970-01-02 00:00:00.
            DateTime dt = new DateTime(1970, 1, 1, 0, 0, 0, 0);
            dt = dt.AddSeconds(timestamp);

            return dt;
        }

        /// <summary>
        ///     从时间戳转换为本地时间
        /// </summary>
        /// <param name="timestamp">时间戳</param>
        /// <returns></returns>
        public static DateTime FromTimestampToLocal(long timestamp)
        {
            var dt = new DateTime(1970, 1, 1, 0, 0, 0, 0);
            dt = dt.AddSeconds(timestamp);

            // ToLocalTime treats an Unspecified value as UTC and shifts it by the machine's
            // offset, so in a UTC+8 zone, timestamp 0 becomes 08:00 on the epoch day.
            return dt.ToLocalTime();
        }

        /// <summary>
        ///     从时间戳(含毫秒)转换为真实时间
        /// </summary>
        /// <param name="timestamp">时间戳</param>
        /// <returns></returns>
        public static DateTime FromTimestampMs(long timestamp)
        {

            DateTime dt = new DateTime(1970, 1, 1, 0, 0, 0, 0);
            // Counts milliseconds instead of seconds, so 1500 gives 00:00:01.500 after the epoch.
            dt = dt.AddMilliseconds(timestamp);

            return dt;
        }

        /// <summary>
        ///     从时间戳(含毫秒)转换为本地时间
        /// </summary>
        /// <param name="timestamp">时间戳</param>
        /// <returns></returns>
        public static DateTime FromTimestampMsToLocal(long timestamp)
        {
            var dt = new DateTime(1970, 1, 1, 0, 0, 0, 0);
            dt = dt.AddMilliseconds(timestamp);

            return dt.ToLocalTime();
        }


        /// <summary>
        /// 判断无效时间 （标准时间是不会生成该时间的）
        /// </summary>
        /// <param name="value"></param>
        /// <returns></returns>
        public static bool IsEmpty(DateTime value)
        {
            // default(DateTime) is DateTime.MinValue (0001-01-01 00:00:00). Equality compares
            // ticks only, so Kind does not matter. CalcTime relies on this to detect unset
            // endpoints.
            return default(DateTime) == value;
        }

        /// <summary>
        /// 创建UTC时间戳（类似java的时间）
        /// </summary>
        /// <returns></returns>
        public static long CreateTimestamp()
        {
            DateTime date = DateTime.UtcNow;

            // The subtraction works on ticks whatever the Kind. Convert.ToInt64 rounds the
            // fractional seconds to the nearest integer (ties to even) instead of truncating, so
            // 100.6 s becomes 101.
            return Convert.ToInt64((date - new DateTime(1970, 1, 1, 0, 0, 0, 0)).TotalSeconds);
        }

        /// <summary>
        /// 获取时间戳
        /// </summary>
        /// <param name="date">本地时间，中国指东八区</param>
        /// <returns></returns>
        public static long GetTimestamp(DateTime date)
        {
            // ToUniversalTime reads Local and Unspecified values as local time and converts them
            // with the machine's zone; Utc values pass through unchanged.
            return Convert.ToInt64((date.ToUniversalTime() - new DateTime(1970, 1, 1, 0, 0, 0, 0)).TotalSeconds);
        }

        /// <summary>
        /// 获取两个时间的月跨度
        /// </summary>
        /// <param name="date1"></param>
        /// <param name="date2"></param>
        /// <returns></returns>
        public static int GetDiffMonth(DateTime date1, DateTime date2)
        {
            // Counts calendar-month boundaries and ignores the day, so January 31 against the
            // preceding December 1 gives 1. The result is negative when date1 falls in an earlier
            // month.
            return (date1.Year - date2.Year) * 12 + (date1.Month - date2.Month);
        }

        /// <summary>
        /// 加一个自然月
        /// </summary>
        /// <param name="sDate"></param>
        /// <param name="num">1</param>
        /// <returns></returns>
        public static DateTime AddNaturalMonths(DateTime sDate, int num)
        {
            int sYear = sDate.Year;
            int sMonth = sDate.Month;
            int sDay = sDate.Day;

            // Finds the last day of the start month by moving to the first of the next month and
            // stepping back one day. It is used below to detect a start on the month's end.
            DateTime lastDay = new DateTime(sYear, sMonth, 1).AddMonths(1).AddDays(-1);

            int eYear = sYear;
            int eMonth = sMonth + num;
            int eDay = sDay;

            // Rolls months past December into later years: November plus 3 gives month 14, which
            // becomes February of the next year. Only overflow upward is handled, so a result
            // month of 0 or less reaches the DateTime constructor and throws
            // ArgumentOutOfRangeException.
            while (eMonth > 12)
            {
                eYear += 1;
                eMonth -= 12;
            }

            // Adding the day offset to the first of the target month can overshoot into the
            // following month: day 31 aimed at February lands on March 2 or 3.
            DateTime eDate = new DateTime(eYear, eMonth, 1).AddDays(eDay - 1);

            // Steps back one day at a time until back in the target month, which clamps the day to
            // that month's last day, so January 30 plus 1 gives February 28 or 29.
            while (eDate.Month != eMonth)
            {
                eDate = eDate.AddDays(-1);
            }

            // A start on its month's last day always ends on the target month's last day, so
            // February 29 plus 1 gives March 31, not March 29. Every candidate is built from
            // midnight, so the result carries no time of day.
            if (lastDay.Day == sDay)
            {
                eDate = new DateTime(eYear, eMonth, 1).AddMonths(1).AddDays(-1);
            }

            return eDate;
        }

        //=======================================================
        //计算时间间隔 (DateDiff)
        //=======================================================
        public static string CalcTime(DateTime startTime, DateTime endTime)
        {
            // If either endpoint is still DateTime.MinValue, the result is an empty string instead
            // of a huge duration.
            if (IsEmpty(startTime) || IsEmpty(endTime))
            {
                return string.Empty;
            }
            // Dropping each side's milliseconds before subtracting keeps the count in whole
            // seconds, so 10:00:00.900 to 10:00:01.100 counts as 1 second.
            endTime = endTime.AddMilliseconds(-endTime.Millisecond);
            startTime = startTime.AddMilliseconds(-startTime.Millisecond);
            double intervalSeconds = Math.Floor((endTime - startTime).TotalSeconds);
            // Equal times give an empty string. An end before the start also ends up empty,
            // because every part below is then zero or negative and none is appended.
            if (intervalSeconds == 0)
            {
                return string.Empty;
            }

            // Splits the total into days, hours, minutes and seconds by repeated floor and
            // remainder; 90061 seconds gives "1天1时1分1秒".
            double days = Math.Floor(intervalSeconds / (24 * 60 * 60));
            double remain = intervalSeconds % (24 * 60 * 60);

            double hours = Math.Floor(remain / (60 * 60));
            remain = remain % (60 * 60);

            double minutes = Math.Floor(remain / 60);
            remain = remain % 60;
            double seconds = remain;

            StringBuilder sb = new StringBuilder();

            // Parts equal to zero are left out, so 3605 seconds gives "1时5秒".
            if (days > 0)
            {
                sb.AppendFormat("{0}天", days);
            }

            if (hours > 0)
            {
                sb.AppendFormat("{0}时", hours);
            }

            if (minutes > 0)
            {
                sb.AppendFormat("{0}分", minutes);
            }

            if (seconds > 0)
            {
                sb.AppendFormat("{0}秒", seconds);
            }

            return sb.ToString();
        }
    }
}
