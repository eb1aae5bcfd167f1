/*
 * Holds one weekday's time-slot schedule for a group, with up to seven start/end pairs per WeekNo.
 * It is a plain class without serialization attributes, and every property simply stores what it
 * is given. Nothing checks that a start precedes its end, that slots do not overlap or that WeekNo
 * lies in 0–6. Unused pairs read as DateTime.MinValue.
 */
using System;

namespace tordenia.os.Park.TimeSect
{
    /// <summary>
    /// 时段详细信息实体
    /// </summary>
    public class TimeSectDetailModel
    {
        /// <summary>
        /// Per its summary GroupID combines a key with an enumeration, but this class treats it as
        /// an opaque int.
        /// </summary>
        private int _groupID;
        /// <summary>
        /// 组ID
        /// 主键加枚举
        /// </summary>
        public int GroupID
        {
            get { return _groupID; }
            set { _groupID = value; }
        }

        private int _weekNo;
        /// <summary>
        /// 日期
        /// 周日：0,周一：1，周二：2，周三：3，周四：4，周五：5，周六：6
        /// </summary>
        public int WeekNo
        {
            // The numbering matches (int)DayOfWeek, so (int)DateTime.Now.DayOfWeek gives today's
            // WeekNo; for example, Monday is 1.
            get { return _weekNo; }
            set { _weekNo = value; }
        }

        private DateTime _start1;
        /// <summary>
        /// 起始1时间
        /// </summary>
        public DateTime Start1
        {
            // Start1 pairs with End1, and so on up to Start7/End7; the full DateTime, including
            // its date part, is stored as given.
            get { return _start1; }
            set { _start1 = value; }
        }

        private DateTime _end1;
        /// <summary>
        /// 结束1时间
        /// </summary>
        public DateTime End1
        {
            // No ordering rule links End1 to Start1 or to the next pair; for example, an End1
            // earlier than Start1 is kept unchanged.
            get { return _end1; }
            set { _end1 = value; }
        }

        private DateTime _start2;
        /// <summary>
        /// 起始2时间
        /// </summary>
        public DateTime Start2
        {
            get { return _start2; }
            set { _start2 = value; }
        }

        private DateTime _end2;
        /// <summary>
        /// 结束2时间
        /// </summary>
        public DateTime End2
        {
            get { return _end2; }
            set { _end2 = value; }
        }

        private DateTime _start3;
        /// <summary>
        /// 起始3时间
        /// </summary>
        public DateTime Start3
        {
            get { return _start3; }
            set { _start3 = value; }
        }

        private DateTime _end3;
        /// <summary>
        /// 结束3时间
        /// </summary>
        public DateTime End3
        {
            get { return _end3; }
            set { _end3 = value; }
        }

        private DateTime _start4;
        /// <summary>
        /// 起始4时间
        /// </summary>
        public DateTime Start4
        {
            get { return _start4; }
            set { _start4 = value; }
        }

        private DateTime _end4;
        /// <summary>
        /// 结束4时间
        /// </summary>
        public DateTime End4
        {
            get { return _end4; }
            set { _end4 = value; }
        }

        private DateTime _start5;
        /// <summary>
        /// 起始5时间
        /// </summary>
        public DateTime Start5
        {
            get { return _start5; }
            set { _start5 = value; }
        }

        private DateTime _end5;
        /// <summary>
        /// 结束5时间
        /// </summary>
        public DateTime End5
        {
            get { return _end5; }
            set { _end5 = value; }
        }

        private DateTime _start6;
        /// <summary>
        /// 起始6时间
        /// </summary>
        public DateTime Start6
        {
            get { return _start6; }
            set { _start6 = value; }
        }

        private DateTime _end6;
        /// <summary>
        /// 结束6时间
        /// </summary>
        public DateTime End6
        {
            get { return _end6; }
            set { _end6 = value; }
        }

        private DateTime _start7;
        /// <summary>
        /// 起始7时间
        /// </summary>
        public DateTime Start7
        {
            // The seventh pair is the last, so a schedule with more slots cannot be expressed by
            // this class.
            get { return _start7; }
            set { _start7 = value; }
        }

        private DateTime _end7;
        /// <summary>
        /// 结束7时间
        /// </summary>
        public DateTime End7
        {
            // Like any unset pair, it holds DateTime.MinValue, which callers must tell apart from
            // a real slot end.
            get { return _end7; }
            set { _end7 = value; }
        }
    }
}
