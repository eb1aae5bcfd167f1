/*
 * Static helpers that format and parse DateTime values as fixed text patterns, convert to and from
 * Unix-epoch second and millisecond counts, and read or set the Windows local clock through
 * Kernel32. Parsing always uses the invariant culture with exact patterns. Every epoch helper
 * builds 1970-01-01 with an unspecified Kind, so results depend on which side is converted.
 * CreateTimestamp, CreateTimestampMs, GetTimestamp and GetTimestampMs count from UTC time.
 * CreateLocalTimestamp and CreateLocalTimestampMs subtract the epoch from local time, so they are
 * ahead of the UTC-based count by the local UTC offset. No state is shared between calls.
 */
using System;
using System.Globalization;
using System.Runtime.InteropServices;

namespace TordeNia.Common {
    public class DateUtil {

        /// <summary>
        /// Field order and types must stay as they are: the native GetLocalTime and SetLocalTime
        /// read and write these eight ushorts by position, and being a class it is passed by
        /// reference.
        /// </summary>
        [StructLayout(LayoutKind.Sequential)]
        public class SystemTime {
            public ushort Year;

            public ushort Month;

            public ushort DayOfWeek;

            public ushort Day;

            public ushort Hour;

            public ushort Minute;

            public ushort Second;

            public ushort Milliseconds;
        }
        /// <summary>
        /// 获取本机时间属性
        /// </summary>
        [DllImport("Kernel32.dll")]
        public static extern void GetLocalTime(SystemTime st);

        /// <summary>
        /// 修改本机时间属性
        /// </summary>
        [DllImport("Kernel32.dll")]
        public static extern bool SetLocalTime(SystemTime st);

        /// <summary>
        /// 修改系统时期
        /// </summary>
        public static bool SetSystemTime(DateTime dateTime) {
            // DayOfWeek and Milliseconds are left at zero. True means the native call reported
            // that the clock was changed.
            try {
                SystemTime sysTime = new SystemTime();
                // The casts cannot overflow, because DateTime years run from 1 to 9999 and every
                // component fits in a ushort.
                sysTime.Year = (ushort) dateTime.Year;
                sysTime.Month = (ushort) dateTime.Month;
                sysTime.Day = (ushort) dateTime.Day;
                sysTime.Hour = (ushort) dateTime.Hour;
                sysTime.Minute = (ushort) dateTime.Minute;
                sysTime.Second = (ushort) dateTime.Second;
                return SetLocalTime(sysTime);
            } catch {
                return false;
            } finally {

            }

        }

        /// <summary>
        /// 长日期格式化字符串
        /// </summary>
        private const string LONG_DATETIME_FORMAT = "yyyy-MM-dd HH:mm:ss";

        /// <summary>
        /// 长日期文本格式
        /// </summary>
        private const string LONG_DATETIME_TEXT_FORMAT = "yyyyMMddHHmmss";

        /// <summary>
        /// 短日期文本格式
        /// </summary>
        private const string SHORT_DATETIME_TEXT_FORMAT = "yyyyMMdd";

        /// <summary>
        /// 格式化日期
        /// </summary>
        public static string Format(DateTime dt) {
            // HH gives a 24-hour clock, so the result is always 19 characters, with a space
            // between the date and the time.
            return dt.ToString(LONG_DATETIME_FORMAT);
        }

        /// <summary>
        /// 获取当前时间的14位长文本格式
        /// </summary>
        public static string GetCurrentLongTime() {
            return ToLongText(DateTime.Now);
        }

        /// <summary>
        /// 获取当前时间的8位短文本格式
        /// </summary>
        public static string GetCurrentShortDate() {
            return ToShortText(DateTime.Now);
        }

        /// <summary>
        /// 获取8位短文本格式
        /// </summary>
        public static string ToShortText(DateTime dt) {
            return dt.ToString(SHORT_DATETIME_TEXT_FORMAT);
        }

        /// <summary>
        /// 转换为14位长文本格式
        /// </summary>
        public static string ToLongText(DateTime dt) {
            return dt.ToString(LONG_DATETIME_TEXT_FORMAT);
        }

        /// <summary>
        /// 将14位长文本格式转换为日期
        /// </summary>
        public static DateTime FromLongText(string text) {
            // ParseExact throws FormatException unless the text is exactly 14 digits in this
            // pattern, and ArgumentNullException on null.
            return DateTime.ParseExact(text, LONG_DATETIME_TEXT_FORMAT, CultureInfo.InvariantCulture);
        }

        /// <summary>
        /// 将长文本格式转换为日期
        /// </summary>
        public static DateTime FromLong(string text) {
            return DateTime.ParseExact(text, LONG_DATETIME_FORMAT, CultureInfo.InvariantCulture);
        }

        /// <summary>
        /// 将时间戳转化为时间
        /// </summary>
        public static DateTime FromTimestamp(long timestamp) {
            // The result has an unspecified Kind, so callers must know the timestamp was
            // UTC-based; 86400 yields the epoch plus one day.
            return new DateTime(1970, 1, 1).AddSeconds(timestamp);
        }

        public static DateTime FromTimestampMs(long timestamp) {
            return new DateTime(1970, 1, 1, 0, 0, 0, 0).AddMilliseconds(timestamp);
        }

        /// <summary>
        /// ToLocalTime treats the unspecified epoch-based value as UTC, so the same input shifts by
        /// the machine's current offset.
        /// </summary>
        public static DateTime FromTimestampMsToLocal(long timestamp) {
            DateTime date = new DateTime(1970, 1, 1, 0, 0, 0, 0);
            date = date.AddMilliseconds(timestamp);
            return date.ToLocalTime();
        }

        /// <summary>
        /// 判断时间是否为空
        /// </summary>
        public static bool IsEmpty(DateTime value) {
            // default(DateTime) equals DateTime.MinValue with zero ticks, so only that exact value
            // counts as empty.
            return default(DateTime) == value;
        }

        /// <summary>
        /// 创建时间戳
        /// </summary>
        public static long CreateLocalTimestamp() {
            // Convert.ToInt64 rounds the fractional seconds to the nearest whole number rather
            // than truncating them.
            return Convert.ToInt64((DateTime.Now - new DateTime(1970, 1, 1, 0, 0, 0,
                                                                0)).TotalSeconds);
        }

        /// <summary>
        /// 创建时间戳
        /// </summary>
        public static long CreateLocalTimestampMs(DateTime date) {
            return Convert.ToInt64((date - new DateTime(1970, 1, 1, 0, 0, 0,
                                                                0)).TotalMilliseconds);
        }
        /// <summary>
        /// 创建时间戳
        /// </summary>
        public static long CreateLocalTimestampMs() {
            return CreateLocalTimestampMs(DateTime.Now);
        }

        /// <summary>
        /// 创建时间戳
        /// </summary>
        public static long CreateTimestamp() {
            return Convert.ToInt64((DateTime.UtcNow - new DateTime(1970, 1, 1, 0, 0, 0,
                                                                   0)).TotalSeconds);
        }

        /// <summary>
        /// 创建时间戳
        /// </summary>
        public static long CreateTimestampMs() {
            return Convert.ToInt64((DateTime.UtcNow - new DateTime(1970, 1, 1, 0, 0, 0,
                                                                   0)).TotalMilliseconds);
        }

        /// <summary>
        /// 将日期转换为时间戳
        /// </summary>
        public static long GetTimestamp(DateTime date) {
            // ToUniversalTime treats an Unspecified or Local value as local time and leaves a Utc
            // value unchanged.
            return Convert.ToInt64((date.ToUniversalTime() - new DateTime(1970, 1, 1, 0, 0, 0,
                                                                          0)).TotalSeconds);
        }

        /// <summary>
        /// 将日期转换为时间戳
        /// </summary>
        public static long GetTimestampMs(DateTime date) {
            return Convert.ToInt64((date.ToUniversalTime() - new DateTime(1970, 1, 1, 0, 0, 0,
                                                                          0)).TotalMilliseconds);
        }

        public static DateTime FromLocalTimestamp(string timestamp) {
            // The epoch is shifted to local time, and the parsed value is taken as milliseconds:
            // times 10000 gives ticks, so "1000" adds one second. long.Parse throws on non-numeric
            // text.
            var localTime = TimeZone.CurrentTimeZone.ToLocalTime(new DateTime(1970, 1, 1));
            long longTime = long.Parse(timestamp)*10000;
            var toNow = new TimeSpan(longTime);
            return localTime.Add(toNow);
        }

        public static long GetTimestampFromLocal(DateTime sourceTime) {
            // The tick difference is integer-divided by 10000 to get milliseconds, which truncates
            // toward zero before the conversion.
            return Convert.ToInt64((sourceTime.ToUniversalTime().Ticks - 621355968000000000)/10000);
        }

        /// <summary>
        /// 计算两个时间相差的月数
        /// </summary>
        public static int GetDiffMonth(DateTime date1, DateTime date2) {
            // Days are ignored: month 12 of year Y against month 1 of year Y+1 gives 12 + (1 - 12)
            // = 1 even one day apart. The result is negative when date1 is earlier.
            return (date1.Year - date2.Year) * 12 + (date1.Month - date2.Month);
        }

        /// <summary>
        /// 将时间设置为当天的23:59:59
        /// </summary>
        public static DateTime SetAs235959(DateTime date) {
            // Milliseconds stay zero, so times later within that last second compare as greater
            // than the result.
            var dateTime = date.Date;
            dateTime = dateTime.AddHours(23);
            dateTime = dateTime.AddMinutes(59);
            return dateTime.AddSeconds(59);
        }

        /// <summary>
        /// 获取两个时间点的秒数
        /// </summary>
        public static long TimeSecDiff(DateTime startTime, DateTime endTime) {
            try {
                var tsStar = new TimeSpan(startTime.Ticks);
                var tsEnd = new TimeSpan(endTime.Ticks);
                // The result is negative when endTime is earlier, and the cast truncates toward
                // zero, so 1.9 seconds becomes 1. Kind is ignored, because only raw ticks are
                // compared.
                return (long) tsEnd.Subtract(tsStar).TotalSeconds;
            } catch (Exception) {
                return long.MaxValue;
            }
        }

    }
}
