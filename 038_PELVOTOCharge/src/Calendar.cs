/*
 * Classifies dates as Normal, Weekend or Holiday for tariff selection. Explicit per-date entries
 * override the Saturday/Sunday rule, and two constructor flags turn weekend and holiday detection
 * on or off.
 */
using System;
using System.Collections.Generic;

namespace PELVOTO.Charge
{
    /// <summary>
    /// 日历类，用来划分节日，周末和平日
    /// </summary>
    public class Calendar
    {
        //缓存特殊日期类型
        private Dictionary<DateTime,CalendarType> _dic;
        private bool _enableWeekend;
        private bool _enableHoliday;
        public Calendar(bool enableWeekend,bool enableHoliday)
        {
            _dic = new Dictionary<DateTime, CalendarType>();
            _enableHoliday=enableHoliday;
            _enableWeekend=enableWeekend;
        }

        public void Add(DateTime date,CalendarType type)
        {
            // Keys are cut to midnight, so two times on the same day collide and the second Add
            // throws ArgumentException.
            var d = date.Date;
            if (_dic.ContainsKey(d)) throw new ArgumentException("节假日信息重复");
            _dic.Add(d, type);
        }

        /// <summary>
        /// 是否是周末
        /// </summary>
        /// <param name="date"></param>
        /// <returns></returns>
        protected bool IsWeekend(DateTime date)
        {

            var d = date.Date;
            // A stored entry decides alone: a Saturday stored as Holiday is not a weekend, and a
            // Wednesday stored as Weekend is.
            if (_dic.ContainsKey(d))
            {
                return _dic[d] == CalendarType.Weekend;
            }
            return d.DayOfWeek == DayOfWeek.Saturday || d.DayOfWeek == DayOfWeek.Sunday;

        }
        /// <summary>
        /// 返回指定日期日期类型
        /// </summary>
        /// <param name="date"></param>
        /// <returns></returns>
        public CalendarType GetCalendarType(DateTime date)
        {
            var ret =CalendarType.Normal ;
            if (!_enableWeekend&&!_enableHoliday) return ret;    

            if(_enableWeekend&&IsWeekend(date))
            {
                ret= CalendarType.Weekend;
            }
            // Checked after the weekend test, so Holiday wins when both apply. For example, a
            // Sunday stored as Holiday returns Holiday with both flags on, but Normal with only
            // weekends enabled, because its entry is not Weekend.
            if (_enableHoliday && IsHoliday(date))
            {
                ret = CalendarType.Holiday;
            }
            return ret;
        }


        /// <summary>
        /// 是否是节日
        /// </summary>
        /// <param name="date"></param>
        /// <returns></returns>
        protected bool IsHoliday(DateTime date)
        {
            var d = date.Date;
            if (_dic.ContainsKey(d))
            {
                return _dic[d] == CalendarType.Holiday;
            }

            return false;

        }
    }
}
