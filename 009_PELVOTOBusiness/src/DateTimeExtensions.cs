/*
 * Extension helpers that compare, merge and convert DateTime, TimeSpan and "hh:mm" string values
 * by time of day. The ToUnixTime overloads put the time onto the same day that GetUnixOrigin
 * returns, so values from different sources compare as DateTimes on one shared day.
 */
using System;

namespace PELVOTO.Business
{
    public static class DateTimeExtensions
    {
        /// <summary>
        /// Orders by hour, then minute, then second, returning 1, -1 or 0. Date and milliseconds
        /// are ignored, so 10:05:30.900 and 10:05:30.100 compare as 0.
        /// </summary>
        public static int CompareOnlyTime(this DateTime x, DateTime y)
        {
            if (x.Hour > y.Hour)
                return 1;
            if (x.Hour < y.Hour)
                return -1;

            if (x.Minute > y.Minute)
                return 1;
            if (x.Minute < y.Minute)
                return -1;

            if (x.Second > y.Second)
                return 1;
            if (x.Second < y.Second)
                return -1;
            //ms
            return 0;
        }
        /// <summary>
        /// 取时间(Unix)
        /// </summary>
        public static DateTime ToUnixTime(this DateTime date)
        {
            return new DateTime(1970, 1, 1, date.Hour, date.Minute, date.Second);
        }

        public static DateTime Combine(this DateTime date, DateTime time)
        {
            // Year, month and day come from date, and the full time of day, milliseconds included,
            // comes from time.
            var result = new DateTime(date.Year, date.Month, date.Day, time.Hour, time.Minute, time.Second, time.Millisecond);
            return result;
        }
        /// <summary>
        /// 生成TimeSpan
        /// </summary>
        public static TimeSpan ToTimeSpan(this DateTime date)
        {
            // Milliseconds are dropped here.
            return new TimeSpan(date.Hour, date.Minute, date.Second);
        }
        /// <summary>
        /// 获取unix
        /// </summary>
        public static DateTime ToUnixTime(this TimeSpan span)
        {
            return new DateTime(1970, 1, 1, span.Hours, span.Minutes, span.Seconds);
        }

        public static DateTime GetUnixOrigin()
        {
            return new DateTime(1970, 1, 1);
        }

        /// <summary>
        /// 字符串的TimeSpan
        /// </summary>
        public static DateTime ToUnixTime(this string str)
        {
            if (string.IsNullOrWhiteSpace(str))
                throw new ArgumentNullException("参数不能为空");

            string[] ar = str.Split(':');
            // Only input with exactly one colon passes, so "05:36:00" or "0536" throws. A part
            // that does not parse leaves h or m at 0. An hour above 23 or a minute above 59 makes
            // the DateTime constructor throw.
            if (ar == null || ar.Length != 2)
                throw new ArgumentException("参数格式错误,正确格式如05:36");
            int h = 0;
            int m = 0;
            int.TryParse(ar[0], out h);
            int.TryParse(ar[1], out m);
            return new DateTime(1970, 1, 1, h, m, 0);
        }
    }
}
