/*
 * Groups per-day booking results over a date range: TimeInterval holds the range as text and Days
 * holds one BookingBerthModel per day, both serialized through their [DataMember] properties.
 */
using System.Collections.Generic;
using System.Runtime.Serialization;
using tordenia.os.Util;

namespace tordenia.os.CATone.Booking
{
    /// <summary>
    /// 预约车位某段时间的数据模型类对象
    /// </summary>
    [DataContract]
    public class BookingBerthOfDaysModel : ResultData
    {
        private string _TimeInterval;
        /// <summary>
        /// Null until assigned; the class does not create the list itself.
        /// </summary>
        private List<BookingBerthModel> _Days;

        /// <summary>
        /// 时间段，格式: 2014-01-03 ~ 2014-01-05
        /// </summary>
        [DataMember]
        public string TimeInterval
        {
            get { return _TimeInterval; }
            set { _TimeInterval = value; }
        }

        /// <summary>
        /// 预约车位详细数据
        /// </summary>
        [DataMember]
        public List<BookingBerthModel> Days
        {
            get { return _Days; }
            set { _Days = value; }
        }
    }
}
