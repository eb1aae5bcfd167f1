/*
 * Date helpers that format and parse three fixed patterns (dashed date and time, 14 compact
 * digits, 8 compact digits), convert between DateTime and Unix timestamps in seconds or
 * milliseconds, and set the Windows local clock through Kernel32. The seconds-based helpers work
 * from UTC, while the millisecond pair works from the local time zone.
 */
using System;
using System.Runtime.InteropServices;
using System.Globalization;

namespace ALROREN.Monitor.CaCenter
{
    /// <summary>
    ///     日期小工具类
    /// </summary>
    public class DateUtil
    {
        private const string LONG_DATETIME_FORMAT = "yyyy-MM-dd HH:mm:ss";
        private const string LONG_DATETIME_TEXT_FORMAT = "yyyyMMddHHmmss";
        private const string SHORT_DATETIME_TEXT_FORMAT = "yyyyMMdd";
        /// <summary>
        /// The field order must match the Win32 SYSTEMTIME layout (year, month, day of week, day,
        /// hour, minute, second, milliseconds), because sequential layout passes the fields to
        /// Kernel32 in this order.
        /// </summary>
        [StructLayout(LayoutKind.Sequential)]
        public class SystemTime
        {
            public ushort Year;
            public ushort Month;
            public ushort DayOfWeek;
            public ushort Day;
            public ushort Hour;
            public ushort Minute;
            public ushort Second;
            public ushort Milliseconds;
        }

        [DllImport("Kernel32.dll")]
        public static extern void GetLocalTime(SystemTime st);
        /// <summary>
        /// Returns false when Windows refuses to change the clock.
        /// </summary>
        [DllImport("Kernel32.dll")]
        public static extern bool SetLocalTime(SystemTime st);

        /// <summary>
        /// Milliseconds are dropped and DayOfWeek stays 0. True means the Win32 call reported that
        /// the clock was changed.
        /// </summary>
        public static bool SetSystemTime(DateTime dateTime)
        {
            try
            {
                // Exceptions from the native call, such as Kernel32 not being found, also come
                // back as false, so callers cannot tell them apart from a refused change.
                SystemTime d = new SystemTime()
                {
                    Year = (ushort)dateTime.Year,
                    Month = (ushort)dateTime.Month,
                    Day = (ushort)dateTime.Day,
                    Hour = (ushort)dateTime.Hour,
                    Minute = (ushort)dateTime.Minute,
                    Second = (ushort)dateTime.Second
                };
                return SetLocalTime(d);
            }
            catch
            {
                return false;
            }
            finally
            {
            }

        }

        /// <summary>
        ///     格式化字符串
        /// </summary>
        /// <param name="dt">日期</param>
        public static string Format(DateTime dt)
        {
            return dt.ToString(LONG_DATETIME_FORMAT);
        }

        /// <summary>
        ///     使用长日期格式来转换为字符串
        /// </summary>
        /// <returns></returns>
        public static string GetCurrentLongTime()
        {
            // Produces 14 digits in year-month-day-hour-minute-second order, with no separators.
            return ToLongText(DateTime.Now);
        }



        /// <summary>
        ///     使用短日期格式来转换为字符串
        /// </summary>
        /// <returns></returns>
        public static string GetCurrentShortDate()
        {
            // Produces 8 digits: year, month and day.
            return ToShortText(DateTime.Now);
        }

        /// <summary>
        ///     转换为短日期格式字符串
        /// </summary>
        /// <param name="dt"></param>
        /// <returns></returns>
        public static string ToShortText(DateTime dt)
        {
            return dt.ToString(SHORT_DATETIME_TEXT_FORMAT);
        }

        /// <summary>
        ///     转换为长日期格式字符串
        /// </summary>
        /// <param name="dt"></param>
        /// <returns></returns>
        public static string ToLongText(DateTime dt)
        {
            return dt.ToString(LONG_DATETIME_TEXT_FORMAT);
        }

        /// <summary>
        ///     转字符串标准日期格式
        /// </summary>
        /// <param name="text">日期字符串</param>
        public static DateTime FromLongText(string text)
        {
            // The inverse of ToLongText. Any text that is not exactly 14 matching digits throws a
            // FormatException.
            return DateTime.ParseExact(text, LONG_DATETIME_TEXT_FORMAT, CultureInfo.InvariantCulture);
        }

        /// <summary>
        ///     转字符串标准日期格式
        /// </summary>
        /// <param name="text">日期字符串</param>
        public static DateTime FromLong(string text)
        {
            // The inverse of Format, using the dashed pattern with the invariant culture.
            return DateTime.ParseExact(text, LONG_DATETIME_FORMAT, CultureInfo.InvariantCulture);
        }

        /// <summary>
        ///     bason时间戳到.net时间
        /// </summary>
        /// <param name="timestamp"></param>
        /// <returns></returns>
        public static DateTime FromTimestamp(long timestamp)
        {
            // The seconds are added to the epoch without any time zone conversion. For example,
            // 3600 gives one hour past the epoch as a DateTime of Unspecified kind.
            return new DateTime(1970, 1, 1, 0, 0, 0, 0).AddSeconds(timestamp);
        }

        /// <summary>
        ///     是否为空
        /// </summary>
        /// <param name="value">日期</param>
        public static bool IsEmpty(DateTime value)
        {
            // True only for default(DateTime), which is zero ticks.
            return default(DateTime) == value;
        }

        /// <summary>
        ///     生成通用时间戳(以0时区起点)
        /// </summary>
        /// <returns>当前到1970年1月1日的时间间隔秒数</returns>
        public static long CreateTimestamp()
        {
            // Convert.ToInt64 rounds the fractional seconds to the nearest whole number, with
            // halves going to even, instead of truncating.
            return Convert.ToInt64((DateTime.UtcNow - new DateTime(1970, 1, 1, 0, 0, 0, 0)).TotalSeconds);
        }

        /// <summary>
        ///     生成通用时间戳(以0时区起点)
        /// </summary>
        /// <param name="date">日期</param>
        /// <returns>指定日期到1970年1月1日的时间间隔秒数</returns>
        public static long GetTimestamp(DateTime date)
        {
            // ToUniversalTime treats Local and Unspecified values as local time and leaves Utc
            // values unchanged.
            return Convert.ToInt64((date.ToUniversalTime() - new DateTime(1970, 1, 1, 0, 0, 0, 0)).TotalSeconds);
        }


        //dotnet时间戳到时间        
        public static DateTime FromLocalTimestamp(string timestamp)
        {
            // The timestamp is in milliseconds and is measured from the epoch converted to local
            // time. For example, "1500" gives 1.5 seconds after the local epoch; long.Parse throws
            // on non-numeric text.
            System.DateTime time = System.TimeZone.CurrentTimeZone.ToLocalTime(new System.DateTime(1970, 1, 1));
            long lTime = long.Parse(timestamp) * 10000L;
            System.TimeSpan toNow = new System.TimeSpan(lTime);
            return time.Add(toNow);
        }

        //时间到dotnet时间戳
        public static long GetTimestampFromLocal(DateTime sourceTime)
        {
            // 621355968000000000 is the epoch in ticks, and dividing by 10000 ticks per
            // millisecond truncates. This pairs with FromLocalTimestamp.
            long unixTime = Convert.ToInt64((sourceTime.ToUniversalTime().Ticks - 621355968000000000) / 10000);//精确到毫秒
            return unixTime;
        }

        /// <summary>
        /// 获取两个日期前后相差月数
        /// </summary>
        /// <param name="date1"></param>
        /// <param name="date2"></param>
        /// <returns>date1 - date2 月份</returns>
        public static int GetDiffMonth(DateTime date1, DateTime date2)
        {
            // Counts calendar months and ignores the days. For example, date1 in January of one
            // year and date2 in December of the year before gives 12 + 1 - 12 = 1.
            return (date1.Year - date2.Year) * 12 + date1.Month - date2.Month;
        }

        /// <summary>
        /// 将时分秒设为23:59:59
        /// </summary>
        /// <param name="date"></param>
        /// <returns></returns>
        public static DateTime SetAs235959(DateTime date) {
            // The result has zero milliseconds and keeps the input's Kind.
            return date.Date.AddHours(23).AddMinutes(59).AddSeconds(59);
        }
    }
}
