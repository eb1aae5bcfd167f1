/*
 * Carries one day's booking figures as a data-contract result, and serves as the element type of
 * BookingBerthOfDaysModel.Days. Only the [DataMember] properties are serialized; the private
 * fields behind them are plain storage with no logic in either accessor.
 */
using System;
using System.Runtime.Serialization;
using tordenia.os.Util;

namespace tordenia.os.CATone.Booking
{
    /// <summary>
    /// 预约一天的结果数据模型类对象
    /// </summary>
    [DataContract]
    public class BookingBerthModel : ResultData
    {
        /// <summary>
        /// TimeInterval, ShortDay and WeekName are free text; the class neither parses nor checks
        /// their format.
        /// </summary>
        private string _TimeInterval;
        /// <summary>
        /// Nullable so a record can leave the date unset; it stays null until assigned.
        /// </summary>
        private DateTime? _OrderDate;
        private string _ShortDay;
        private string _WeekName;
        /// <summary>
        /// The three counts are set separately; no accessor derives one from another or rejects
        /// negative values, so callers must fill all three.
        /// </summary>
        private int _AvailibleCount;
        private int _LeftCount;
        private int _BookCount;

        /// <summary>
        /// 时间段，格式: 2014-01-03
        /// </summary>
        [DataMember]
        public string TimeInterval
        {
            get { return _TimeInterval; }
            set { _TimeInterval = value; }
        }

        /// <summary>
        /// 日期数据
        /// </summary>
        [DataMember]
        public DateTime? OrderDate
        {
            get { return _OrderDate; }
            set { _OrderDate = value; }
        }

        /// <summary>
        /// 短日期
        /// </summary>
        [DataMember]
        public string ShortDay
        {
            get { return _ShortDay; }
            set { _ShortDay = value; }
        }

        /// <summary>
        /// 周名称，例如:周一
        /// </summary>
        [DataMember]
        public string WeekName
        {
            get { return _WeekName; }
            set { _WeekName = value; }
        }

        /// <summary>
        /// 有效车位数量
        /// </summary>
        [DataMember]
        public int AvailibleCount
        {
            get { return _AvailibleCount; }
            set { _AvailibleCount = value; }
        }

        /// <summary>
        /// 剩余车位数量
        /// </summary>
        [DataMember]
        public int LeftCount
        {
            get { return _LeftCount; }
            set { _LeftCount = value; }
        }

        /// <summary>
        /// 预约车位数量
        /// </summary>
        [DataMember]
        public int BookCount
        {
            get { return _BookCount; }
            set { _BookCount = value; }
        }
    }
}
