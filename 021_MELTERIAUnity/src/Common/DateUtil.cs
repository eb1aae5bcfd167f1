/*
 * Converts between DateTime values, fixed text formats and Unix-epoch timestamps, and sets the
 * Windows local clock through Kernel32. The epoch is built as a DateTime of unspecified kind, so
 * each method handles time zones itself. The Create*Timestamp and Get* methods differ in whether
 * they subtract the epoch from local or UTC time. The From* methods differ in whether they convert
 * the result to local time. Text helpers come in pairs around three private format constants:
 * ToLongText with FromLongText, and Format with FromLong.
 */
using System;
using System.Runtime.InteropServices;
using System.Globalization;

namespace MELTERIA.Unity.Common
{
    public class DateUtil
    {
        /// <summary>
        /// Passed by reference to native code, so the field order and ushort sizes must match the
        /// Win32 SYSTEMTIME layout; reordering the fields corrupts the call.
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
        public extern static void GetLocalTime(SystemTime st);

        [DllImport("Kernel32.dll")]
        public extern static bool SetLocalTime(SystemTime st);

        /// <summary>
        /// 设置系統时间
        /// </summary>
        /// <param name="dateTime"></param>
        /// <returns></returns>
        public static bool SetSystemTime(DateTime dateTime)
        {
            try
            {
                // DayOfWeek and Milliseconds stay 0, so the clock is set to a whole second.
                SystemTime st = new SystemTime();
                st.Year = (ushort)dateTime.Year;
                st.Month = (ushort)dateTime.Month;
                st.Day = (ushort)dateTime.Day;
                st.Hour = (ushort)dateTime.Hour;
                st.Minute = (ushort)dateTime.Minute;
                st.Second = (ushort)dateTime.Second;
                // Returns the native result, so false means the native call failed rather than an
                // exception here.
                return SetLocalTime(st);
            }
            catch { return false; }
            finally { }
        }

        /// <summary>
        /// HH is the 24-hour clock in every format below; FromLong and FromLongText accept only
        /// text matching these exactly and throw FormatException otherwise.
        /// </summary>
        private const string LONG_DATETIME_FORMAT = "yyyy-MM-dd HH:mm:ss";

        private const string LONG_DATETIME_TEXT_FORMAT = "yyyyMMddHHmmss";

        private const string SHORT_DATETIME_TEXT_FORMAT = "yyyyMMdd";

        /// <summary>
        /// 返回yyyy-MM-dd HH:mm:ss格式时间
        /// </summary>
        /// <param name="dt"></param>
        /// <returns></returns>
        public static string Format(DateTime dt)
        {
            return dt.ToString(DateUtil.LONG_DATETIME_FORMAT);
        }

        /// <summary>
        /// 返回yyyyMMddHHmmss格式时间
        /// </summary>
        /// <returns></returns>
        public static string GetCurrentLongTime()
        {
            return DateUtil.ToLongText(System.DateTime.Now);
        }

        /// <summary>
        /// 返回yyyyMMdd格式时间
        /// </summary>
        /// <returns></returns>
        public static string GetCurrentShortDate()
        {
            return DateUtil.ToShortText(System.DateTime.Now);
        }

        /// <summary>
        /// 返回yyyyMMdd格式时间
        /// </summary>
        /// <param name="dt"></param>
        /// <returns></returns>
        public static string ToShortText(System.DateTime dt)
        {
            return dt.ToString(DateUtil.SHORT_DATETIME_TEXT_FORMAT);
        }

        /// <summary>
        /// 返回yyyyMMddHHmmss格式时间
        /// </summary>
        /// <param name="dt"></param>
        /// <returns></returns>
        public static string ToLongText(System.DateTime dt)
        {
            return dt.ToString(DateUtil.LONG_DATETIME_TEXT_FORMAT);
        }

        /// <summary>
        /// 返回yyyyMMddHHmmss格式时间
        /// </summary>
        /// <param name="text"></param>
        /// <returns></returns>
        public static System.DateTime FromLongText(string text)
        {
            return System.DateTime.ParseExact(text, DateUtil.LONG_DATETIME_TEXT_FORMAT, CultureInfo.InvariantCulture);
        }

        /// <summary>
        /// 返回yyyy-MM-dd HH:mm:ss格式时间
        /// </summary>
        /// <param name="text"></param>
        /// <returns></returns>
        public static System.DateTime FromLong(string text)
        {
            return System.DateTime.ParseExact(text, DateUtil.LONG_DATETIME_FORMAT, CultureInfo.InvariantCulture);
        }
        /// <summary>
        /// Timestamp转化为格林威治标准时间
        /// </summary>
        /// <param name="timestamp"></param>
        /// <returns></returns>
        public static DateTime FromTimestamp(long timestamp)
        {
            // No zone conversion: 86400 gives midnight of the day after the epoch, with
            // unspecified kind.
            return new DateTime(1970, 1, 1, 0, 0, 0, 0).AddSeconds(timestamp);
        }
        /// <summary>
        /// Timestamp转化为本地时间
        /// </summary>
        /// <param name="timestamp"></param>
        /// <returns></returns>
        public static DateTime FromTimestampLocal(long timestamp)
        {
            DateTime start = new DateTime(1970, 1, 1, 0, 0, 0, 0);
            start = start.AddSeconds(timestamp);

            // ToLocalTime treats the unspecified epoch value as UTC, so in a UTC+8 zone timestamp
            // 0 becomes 08:00; the next line then strips the Local kind.
            var localTime = start.ToLocalTime();
            var t = new DateTime(localTime.Ticks, DateTimeKind.Unspecified);
            return t;
        }
        /// <summary>
        /// Timestamp转化为格林威治标准时间
        /// </summary>
        /// <param name="timestamp"></param>
        /// <returns></returns>
        public static DateTime FromTimestampMs(long timestamp)
        {
            return new DateTime(1970, 1, 1, 0, 0, 0, 0).AddMilliseconds(timestamp);
        }
        /// <summary>
        /// Timestamp转化为本地时间
        /// </summary>
        /// <param name="timestamp"></param>
        /// <returns></returns>
        public static DateTime FromTimestampMsToLocal(long timestamp)
        {
            DateTime start = new DateTime(1970, 1, 1, 0, 0, 0, 0);
            start = start.AddMilliseconds(timestamp);

            var localTime = start.ToLocalTime();
            // Unlike FromTimestampLocal, the result keeps DateTimeKind.Local.
            return localTime;
        }

        public static bool IsEmpty(DateTime value)
        {
            // True only for default(DateTime), which is DateTime.MinValue; any real time is not
            // empty.
            return (new DateTime()) == value;
        }

        public static long CreateLocalTimestamp()
        {
            //当地时区
            DateTime timeStampStartTime = new DateTime(1970, 1, 1, 0, 0, 0, 0);
            // Subtracts the epoch from local wall-clock time, so in a UTC+8 zone this is 28800
            // more than CreateTimestamp; Convert.ToInt64 rounds the fractional seconds instead of
            // truncating.
            return Convert.ToInt64((DateTime.Now - timeStampStartTime).TotalSeconds);
        }

        /// <summary>
        /// 创建当地时间戳
        /// </summary>
        /// <param name="date"></param>
        /// <returns></returns>
        public static long CreateLocalTimestampMs(DateTime date)
        {
            //当地时区
            DateTime timeStampStartTime = new DateTime(1970, 1, 1, 0, 0, 0, 0);

            // The date is used as given, with no zone conversion, so the count is in whatever
            // clock the input carries.
            return Convert.ToInt64((date - timeStampStartTime).TotalMilliseconds);
        }

        /// <summary>
        /// 创建当地时间戳
        /// </summary>
        /// <returns></returns>
        public static long CreateLocalTimestampMs()
        {
            return CreateLocalTimestampMs(DateTime.Now);
        }

        public static long CreateTimestamp()
        {
            //英伦时区
            DateTime timeStampStartTime = new DateTime(1970, 1, 1, 0, 0, 0, 0);

            return Convert.ToInt64((DateTime.UtcNow - timeStampStartTime).TotalSeconds);
        }


        public static long CreateTimestampMs()
        {
            //英伦时区
            DateTime timeStampStartTime = new DateTime(1970, 1, 1, 0, 0, 0, 0);

            return Convert.ToInt64((DateTime.UtcNow - timeStampStartTime).TotalMilliseconds);
        }

        public static long GetTimestamp(DateTime date)
        {
            //英伦时区
            DateTime timeStampStartTime = new DateTime(1970, 1, 1, 0, 0, 0, 0);
            // ToUniversalTime treats an unspecified-kind date as local, so only UTC-kind input
            // passes through unchanged.
            return Convert.ToInt64((date.ToUniversalTime() - timeStampStartTime).TotalSeconds);
        }

        public static long GetTimestampMs(DateTime date)
        {
            //英伦时区
            DateTime timeStampStartTime = new DateTime(1970, 1, 1, 0, 0, 0, 0);
            return Convert.ToInt64((date.ToUniversalTime() - timeStampStartTime).TotalMilliseconds);
        }

        public static DateTime FromLocalTimestamp(string timestamp)
        {
            DateTime start = TimeZone.CurrentTimeZone.ToLocalTime(new DateTime(1970, 1, 1));
            // The text is milliseconds, and one millisecond is 10000 ticks; long.Parse throws on
            // empty or non-numeric text.
            long lTime = long.Parse(timestamp) * 10000;
            TimeSpan toNow = new TimeSpan(lTime);
            return start.Add(toNow);
        }

        public static long GetTimestampFromLocal(DateTime sourceTime)
        {
            // 621355968000000000 is the tick count of the epoch; integer division by 10000
            // truncates to whole milliseconds, unlike the rounding used by the timestamp methods
            // above.
            return Convert.ToInt64((sourceTime.ToUniversalTime().Ticks - 621355968000000000L) / 10000);
        }

        /// <summary>
        /// date1-date2的月份差
        /// </summary>
        /// <param name="date1"></param>
        /// <param name="date2"></param>
        /// <returns></returns>
        public static int GetDiffMonth(DateTime date1, DateTime date2)
        {
            // Days are ignored: March of one year against December of the year before gives 12 +
            // (3 - 12) = 3, whatever the days.
            return ((date1.Year - date2.Year) * 12) + (date1.Month - date2.Month);
        }

        /// <summary>
        /// 将时间设为23:59:59
        /// </summary>
        /// <param name="date"></param>
        /// <returns></returns>
        public static DateTime SetAs235959(DateTime date)
        {
            var dateTime = date.Date;
            dateTime = dateTime.AddHours(23);
            dateTime = dateTime.AddMinutes(59);
            // Built up from midnight, so any fraction of the input is dropped and the result has
            // zero milliseconds; a time such as 23:59:59.5 on that day compares greater.
            dateTime = dateTime.AddSeconds(59);

            return dateTime;
        }

        /// <summary>
        /// 计算时间相差秒数，如果失败返回最大值
        /// </summary>
        /// <param name="startTime"></param>
        /// <param name="endTime"></param>
        /// <returns></returns>
        public static long TimeSecDiff(DateTime startTime, DateTime endTime)
        {
            try
            {
                TimeSpan ts1 = new TimeSpan(startTime.Ticks);
                TimeSpan ts2 = new TimeSpan(endTime.Ticks);
                TimeSpan ts = ts2.Subtract(ts1);
                // The cast truncates toward zero, so 1.9 s gives 1, and an endTime before
                // startTime gives a negative count.
                return (long)ts.TotalSeconds;
            }
            catch (Exception)
            {
                return Int64.MaxValue;
            }
        }
    }
}
