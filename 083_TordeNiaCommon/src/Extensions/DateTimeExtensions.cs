/*
 * Helpers that treat a DateTime as a time of day, comparing, combining and converting values while
 * ignoring or replacing the date part. The ToUnixTime overloads place a time of day on the fixed
 * origin day that GetUnixOrigin returns. Two such values can then be compared or subtracted as
 * pure times.
 */
using System;

namespace TordeNia.Common.Extensions
{
    public static class DateTimeExtensions
    {
        /// <summary>
        /// -1小于,0等于,1大于
        /// </summary>
        /// <param name="x"></param>
        /// <param name="y"></param>
        /// <returns></returns>
        public static int CompareOnlyTime(this DateTime x, DateTime y)
        {
            // Compares hour, then minute, then second. Milliseconds and the date are ignored, so
            // 10:05:30.900 and 10:05:30.100 on different days give 0.
            if (x.Hour > y.Hour) return 1;
            if (x.Hour < y.Hour) return -1;
            if (x.Minute > y.Minute) return 1;
            if (x.Minute < y.Minute) return -1;
            if (x.Second > y.Second) return 1;
            if (x.Second < y.Second) return -1;
            return 0;
        }

        public static DateTime ToUnixTime(this DateTime date)
        {
            // Fractional seconds are dropped.
            return new DateTime(1970, 1, 1, date.Hour, date.Minute, date.Second);
        }


        /// <summary>
        /// 将日期和时间的值拼接成一个DateTime
        /// </summary>
        /// <param name="date"></param>
        /// <param name="time"></param>
        /// <returns></returns>
        public static DateTime Combine(this DateTime date, DateTime time)
        {
            // Year, month and day come from date; hour through millisecond come from time. The
            // result's Kind is Unspecified.
            DateTime result = new DateTime(date.Year, date.Month, date.Day, time.Hour, time.Minute, time.Second, time.Millisecond);
            return result;
        }


        public static TimeSpan ToTimeSpan(this DateTime date)
        {
            // Days and sub-second ticks are lost, so 23:59:59.5 gives 23:59:59.
            return new TimeSpan(date.Hour, date.Minute, date.Second);
        }

        public static DateTime ToUnixTime(this TimeSpan span)
        {
            // Only the Hours component is used, so a span of 1 day 2 hours becomes 02:00. A
            // negative span gives negative components, and the constructor throws.
            return new DateTime(1970, 1, 1, span.Hours, span.Minutes, span.Seconds);
        }



        public static DateTime GetUnixOrigin()
        {
            return new DateTime(1970, 1, 1);
        }


        public static DateTime ToUnixTime(this string str) { 
            if (string.IsNullOrWhiteSpace(str))throw new ArgumentNullException("参数不能为空");
            string[] times = str.Split(':');
            // Requires exactly one colon, so "5:36:00" is rejected here.
            if (times == null || times.Length != 2) throw new ArgumentException("参数格式错误,正确格式如05:36");
            int h = 0;int m=0;
            // An unparsable part stays 0 instead of throwing, so "ab:30" gives 00:30. An hour over
            // 23 or a minute over 59 makes the DateTime constructor throw.
            int.TryParse(times[0], out h);
            int.TryParse(times[1], out m);
           
            return new DateTime(1970, 1, 1, h,m,0);
        }
    }

}
