/*
 * Converts between DateTime and three fixed text layouts, and to and from Unix-second timestamps;
 * it can also set the Windows local clock through Kernel32. CaCenterUtil uses Format to write
 * request dates. The parsers pair with the formatters: FromLongText reads ToLongText output and
 * FromLong reads Format output. SetSystemTime fills a SystemTime whose field layout the native
 * call depends on.
 */
namespace TordeNia.Touch.Common
{
    using System;
    using System.Globalization;
    using System.Runtime.InteropServices;
    /// <summary>
    /// 处理日期和字符串之间转换的工具类
    /// </summary>
    public class DateUtil
    {
        #region 相关的API
        [DllImport("Kernel32.dll")]
        public static extern void GetLocalTime(SystemTime st);

        [DllImport("Kernel32.dll")]
        public static extern bool SetLocalTime(SystemTime st);

        /// <summary>
        /// Eight ushort fields in this exact sequential order match the Win32 SYSTEMTIME structure.
        /// Reordering or retyping any field would make the native calls read or write the wrong
        /// values.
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

        /// <summary>
        /// Copies the DateTime's fields as they stand and ignores its Kind, so the value is taken
        /// as local wall-clock time. Any exception, such as a missing Kernel32 entry point, is
        /// turned into false.
        /// </summary>
        public static bool SetSystemTime(DateTime dateTime)
        {
            try
            {
                // DayOfWeek and Milliseconds are left at zero. True means SetLocalTime reported
                // that the clock was changed.
                SystemTime st = new SystemTime();
                st.Year = (ushort)dateTime.Year;
                st.Month = (ushort)dateTime.Month;
                st.Day = (ushort)dateTime.Day;
                st.Hour = (ushort)dateTime.Hour;
                st.Minute = (ushort)dateTime.Minute;
                st.Second = (ushort)dateTime.Second;
                return SetLocalTime(st);
            }
            catch (System.Exception)
            {
                return false;
            }
            finally
            {

            }
        }

        #endregion

        #region FUNCTION

        /// <summary>
        /// Format and FromLong use this 23-character form with three-digit milliseconds. The two
        /// text forms below are 14 and 8 digits with no separators.
        /// </summary>
        private const string LONG_DATETIME_FORMAT = "yyyy-MM-dd HH:mm:ss.fff";

        private const string LONG_DATETIME_TEXT_FORMAT = "yyyyMMddHHmmss";

        private const string SHORT_DATETIME_TEXT_FORMAT = "yyyyMMdd";
        /// <summary>
        /// 格式化输出时间字符串
        /// </summary>
        /// <param name="dt">日期对象</param>
        /// <returns>返回格式化输出后的字符串</returns>
        public static string Format(DateTime dt)
        {
            // No culture is passed, so ":" in the pattern becomes the current culture's time
            // separator, while "-" and "." stay literal.
            return dt.ToString(LONG_DATETIME_FORMAT);
        }

        /// <summary>
        /// 将当前的时间日期格式化为长文本方式
        /// </summary>
        /// <returns>长文本方式格式的时间日期</returns>
        public static string GetCurrentLongTime()
        {
            return ToLongText(DateTime.Now);
        }

        public static string GetCurrentShortDate()
        {
            return ToShortText(DateTime.Now);
        }

        /// <summary>
        /// 根据时间返回日期到短日志类型的字符串
        /// </summary>
        /// <param name="dt">时间对象</param>
        /// <returns>返回日志文件名类型的时间字符串</returns>
        public static string ToShortText(DateTime dt)
        {
            return dt.ToString(SHORT_DATETIME_TEXT_FORMAT);
        }

        /// <summary>
        /// 将日期转成制定格式的字符串
        /// </summary>
        /// <param name="dt">日期</param>
        /// <returns>将日期转成制定格式的字符串</returns>
        public static string ToLongText(DateTime dt)
        {
            return dt.ToString(LONG_DATETIME_TEXT_FORMAT);
        }

        /// <summary>
        /// 将一个格式化为文本标准时间转成DATETIME对象
        /// </summary>
        /// <param name="text">字符串时间</param>
        /// <returns>将字符串格式的时间转成DateTime</returns>
        public static DateTime FromLongText(string text)
        {
            // ParseExact with the invariant culture throws FormatException unless the text is
            // exactly 14 digits in yyyyMMddHHmmss order.
            return DateTime.ParseExact(text, LONG_DATETIME_TEXT_FORMAT, CultureInfo.InvariantCulture);
        }

        /// <summary>
        /// 将一个格式化的字符串标准时间转DateTime
        /// </summary>
        /// <param name="text">字符串格式的时间</param>
        /// <returns>将字符串格式时间转成DateTime</returns>
        public static DateTime FromLong(string text)
        {
            // Needs all three millisecond digits, so output of Format parses back, but text
            // without the ".fff" part throws.
            return DateTime.ParseExact(text, LONG_DATETIME_FORMAT, CultureInfo.InvariantCulture);
        }

        /// <summary>
        /// 根秒时间戳得到当前日期
        /// </summary>
        /// <param name="timestamp">秒时间戳</param>
        /// <returns></returns>
        public static DateTime FromTimestamp(long timestamp)
        {
            // Adds the seconds to the Unix epoch without any time-zone conversion and returns Kind
            // Unspecified; 86400 yields exactly one day after the epoch.
            return new DateTime(1970, 1, 1, 0, 0, 0, 0).AddSeconds(timestamp);
        }

        public static bool IsEmpty(DateTime value)
        {
            // default(DateTime) equals DateTime.MinValue, so an unset DateTime counts as empty; no
            // other value does.
            return DateTime.MinValue == value;
        }

        /// <summary>
        /// 得到当前时间戳,从1970年1月1日0时0分0秒至今的秒数
        /// </summary>
        /// <returns>当前时间戳,从1970年1月1日0时0分0秒至今的秒数</returns>
        public static long CreateTimestamp()
        {
            // Convert.ToInt64 rounds the fractional seconds to the nearest whole number, ties to
            // even, rather than truncating; 10.6 seconds gives 11.
            return Convert.ToInt64((DateTime.UtcNow - new DateTime(1970, 1, 1, 0, 0, 0, 0)).TotalSeconds);
        }

        /// <summary>
        /// 得到日期时间戳
        /// </summary>
        /// <param name="date">日期对象</param>
        /// <returns>时间戳</returns>
        public static long GetTimestamp(DateTime date)
        {
            // ToUniversalTime treats Unspecified and Local values as local time and leaves Utc
            // values alone. A FromTimestamp result passed back here is therefore shifted by the
            // local UTC offset.
            return Convert.ToInt64((date.ToUniversalTime() - new DateTime(1970, 1, 1, 0, 0, 0, 0)).TotalSeconds);
        }
        #endregion
    }
}
