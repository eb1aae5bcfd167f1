/*
 * Date and time helpers that set the Windows local clock through Kernel32, format and parse fixed
 * text layouts, and convert between DateTime and second or millisecond counts from 1970. The
 * conversions differ in which clock they use. Some treat the epoch and the value as UTC, while
 * others subtract local wall-clock time from the same epoch, so their results differ by the UTC
 * offset.
 */
using System;
using System.Runtime.InteropServices;
using System.Globalization;

namespace ALROREN.AM.Unity
{
    public class DateUtil
    {
        #region 设置系统时间
        /// <summary>
        /// 获取系统时间
        /// </summary>
        /// <param name="st"></param>
        [DllImport("Kernel32.dll")]
        public static extern void GetLocalTime(SystemTime st);
        /// <summary>
        /// 设置系统时间
        /// </summary>
        /// <param name="st"></param>
        [DllImport("Kernel32.dll")]
        public static extern bool SetLocalTime(SystemTime st);

        /// <summary>
        /// Eight ushort fields in sequential layout match the Win32 SYSTEMTIME structure, so an
        /// instance can be passed to GetLocalTime and SetLocalTime.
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
        /// This returns false when SetLocalTime fails, as reported by the native result.
        /// DayOfWeek and Milliseconds are left at 0.
        /// </summary>
        public static bool SetSystemTime(DateTime dateTime)
        {
            try
            {

                SystemTime st = new SystemTime();
                // The fields are copied from the DateTime whatever its Kind, and SetLocalTime
                // reads them as local time.
                st.Year = (ushort)dateTime.Year;
                st.Month = (ushort)dateTime.Month;
                st.Day = (ushort)dateTime.Day;
                st.Hour = (ushort)dateTime.Hour;
                st.Minute = (ushort)dateTime.Minute;
                st.Second = (ushort)dateTime.Second;
                return SetLocalTime(st);
            }
            catch
            {
                return false;
            }
            finally
            {
            }
        }
        #endregion
        #region 字段
        private const string LONG_DATETIME_FORMAT = "yyyy-MM-dd HH:mm:ss";
        private const string LONG_DATETIME_TEXT_FORMAT = "yyyyMMddHHmmss";
        private const string SHORT_DATETIME_TEXT_FORMAT = "yyyyMMdd";
        #endregion

        #region 公开方法

        /// <summary>
        /// ToString uses the current culture, in which ":" in a custom format stands for the
        /// culture's time separator. FromLong parses with the invariant culture.
        /// </summary>
        public static string Format(DateTime dt)
        {
            return dt.ToString(LONG_DATETIME_FORMAT);
        }

        // 当前时间段TEXT
        public static string GetCurrentLongTime()
        {
            return ToLongText(DateTime.Now);
        }

        // 当天日期TEXT
        public static string GetCurrentShortDate()
        {
            return ToShortText(DateTime.Now);
        }


        // 当前日期时间转换为文本格式 
        public static string ToShortText(DateTime dt)
        {
            return dt.ToString(SHORT_DATETIME_TEXT_FORMAT);
        }


        // 当前日期时间转换为文本格式 
        public static string ToLongText(DateTime dt)
        {
            return dt.ToString(LONG_DATETIME_TEXT_FORMAT);
        }


        //将文本转换为日期
        public static DateTime FromLongText(string text)
        {
            // ParseExact throws FormatException unless the text matches exactly, so this format
            // needs exactly 14 digits.
            return DateTime.ParseExact(text, LONG_DATETIME_TEXT_FORMAT, CultureInfo.InvariantCulture);
        }
        //将文本转换为日期
        public static DateTime FromLong(string text)
        {
            return DateTime.ParseExact(text, LONG_DATETIME_FORMAT, CultureInfo.InvariantCulture);
        }

        //将Timestamp转换为TimeStamp
        public static DateTime FromTimestamp(long timestamp)
        {
            // The epoch has Kind Unspecified, so the result does too; 86400 seconds gives the
            // epoch plus exactly one day.
            return new DateTime(1970, 1, 1, 0, 0, 0, 0).AddSeconds(timestamp);
        }
        //将Timestamp转换为TimeStamp
        public static DateTime FromTimestampToLocal(long timestamp)
        {
            DateTime tm = new DateTime(1970, 1, 1, 0, 0, 0, 0);
            tm = tm.AddSeconds(timestamp);
            // ToLocalTime treats an Unspecified value as UTC, so this adds the local offset, e.g.
            // 8 hours at UTC+8.
            return tm.ToLocalTime();
        }

        //将TimestampMs转换为TimeStamp
        public static DateTime FromTimestampMs(long timestamp)
        {
            return new DateTime(1970, 1, 1, 0, 0, 0, 0).AddMilliseconds(timestamp);
        }
        //将TimestampMs转换为TimeStamp
        public static DateTime FromTimestampMsToLocal(long timestamp)
        {
            DateTime tm = new DateTime(1970, 1, 1, 0, 0, 0, 0);
            tm = tm.AddMilliseconds(timestamp);
            return tm.ToLocalTime();
        }

        /// <summary>
        /// 判断日期是否为空
        /// </summary>
        /// <param name="value"></param>
        /// <returns></returns>
        public static bool IsEmpty(DateTime value)
        { return default(DateTime) == value; }

        //获取当前本地日期Timestamp
        public static long CreateLocalTimestamp()
        {
            // Local wall time minus an epoch taken as UTC gives a count larger than
            // CreateTimestamp by the UTC offset, e.g. 28800 more at UTC+8. Convert.ToInt64 rounds
            // fractional seconds to the nearest whole number instead of truncating them.
            return Convert.ToInt64((DateTime.Now - new DateTime(1970, 1, 1, 0, 0, 0, 0)).TotalSeconds);
        }

        public static long CreateLocalTimestampMs(DateTime date)
        {
            return Convert.ToInt64((date - new DateTime(1970, 1, 1, 0, 0, 0, 0)).TotalMilliseconds);
        }


        public static long CreateLocalTimestampMs()
        {
            return CreateLocalTimestampMs(DateTime.Now);
        }

        //获取当前日期Timestamp
        public static long CreateTimestamp()
        {
            return Convert.ToInt64((DateTime.UtcNow - new DateTime(1970, 1, 1, 0, 0, 0, 0)).TotalSeconds);
        }


        public static long CreateTimestampMs()
        {
            return Convert.ToInt64((DateTime.UtcNow - new DateTime(1970, 1, 1, 0, 0, 0, 0)).TotalMilliseconds);
        }

        /// <summary>
        /// 使用当地时间计算出Timestamp
        /// </summary>
        /// <param name="date"></param>
        /// <returns></returns>
        public static long GetTimestamp(DateTime date)
        {
            // ToUniversalTime treats an Unspecified date as local and leaves a Utc one unchanged
            // before the epoch is subtracted.
            return Convert.ToInt64((date.ToUniversalTime() - new DateTime(1970, 1, 1, 0, 0, 0, 0)).TotalSeconds);
        }

        public static long GetTimestampMs(DateTime date)
        {
            return Convert.ToInt64((date.ToUniversalTime() - new DateTime(1970, 1, 1, 0, 0, 0, 0)).TotalMilliseconds);
        }
        /// <summary>       
        /// 目标字符串转为datetime类型       
        /// </summary>       
        /// <param name="timestamp"></param>      
        /// <returns></returns>        
        public static DateTime FromLocalTimestamp(string timestamp)
        {
            // The start is the epoch shifted by the local offset that applied at the epoch. The
            // string is read as milliseconds at 10000 ticks each, so "1000" lands one second after
            // that start.
            DateTime dtStart = TimeZone.CurrentTimeZone.ToLocalTime(new DateTime(1970, 1, 1));
            long lTime = long.Parse(timestamp) * 10000;
            TimeSpan toNow = new TimeSpan(lTime);
            return dtStart.Add(toNow);
        }

        /// <summary>       
        /// DateTime转换为时间戳       
        /// </summary>       
        /// <param name="sourceTime"></param>       
        /// <returns></returns>        
        public static long GetTimestampFromLocal(DateTime sourceTime)
        {
            // Subtracting the tick constant and dividing by 10000 ticks per millisecond gives
            // milliseconds. Integer division truncates here, unlike the rounding Convert.ToInt64
            // does elsewhere.
            return Convert.ToInt64((sourceTime.ToUniversalTime().Ticks - 621355968000000000) / 10000);
        }

        /// <summary>
        /// 计算两个日期之间相差的月数
        /// </summary>
        /// <param name="date1">结束日期</param>
        /// <param name="date2">开始日期</param>
        /// <returns></returns>
        public static Int32 GetDiffMonth(DateTime date1, DateTime date2)
        {
            // Days are ignored and only calendar months count: November of one year against
            // February of the next gives 12 + (2 - 11) = 3. The result is negative when date1 is
            // earlier.
            return ((date1.Year - date2.Year) * 12) + (date1.Month - date2.Month);
        }

        /// <summary>
        /// 对于指定的日期生成对应日期23:59:59的日期
        /// </summary>
        /// <param name="date"></param>
        /// <returns></returns>
        public static DateTime SetAs235959(DateTime date)
        {
            // The time part is dropped first, so the result is 23:59:59 with zero milliseconds,
            // and the Kind is kept.
            return date.Date.AddHours(23).AddMinutes(59).AddSeconds(59);
        }
        /// <summary>
        /// 获取传入的时间段相差秒数
        /// </summary>
        /// <param name="startTime"></param>
        /// <param name="endTime"></param>
        /// <returns>两个时间段相差的秒数，出错时返回long.MaxValue</returns>
        public static long TimeSecDiff(DateTime startTime, DateTime endTime)
        {
            try
            {
                TimeSpan ts1 = new TimeSpan(startTime.Ticks);
                TimeSpan ts2 = new TimeSpan(endTime.Ticks);
                // The cast truncates toward zero, so 2.9 seconds gives 2 and -2.9 gives -2. An end
                // before the start yields a negative count.
                TimeSpan ts = ts2.Subtract(ts1);
                return (long)ts.TotalSeconds;
            }
            catch (Exception)
            {
                return long.MaxValue;
            }
        }
        #endregion
    }
}
