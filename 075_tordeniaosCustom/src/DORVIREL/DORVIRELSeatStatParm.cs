/*
 * Carries space-usage statistics: DORVIRELSeatStatParm wraps a list of DORVIRELSeatStatItem rows,
 * created empty by the constructor. Each row gives a car park's total and used spaces at a stat
 * time. Values are stored as given.
 */
using System.Collections.Generic;

namespace tordenia.os.Custom.DORVIREL
{
    public class DORVIRELSeatStatParm
    {
        private List<DORVIRELSeatStatItem> _dataItems;

        public DORVIRELSeatStatParm()
        {
            this.dataItems = new List<DORVIRELSeatStatItem>();
        }

        public List<DORVIRELSeatStatItem> dataItems
        {
            get { return _dataItems; }
            set { _dataItems = value; }
        }
    }

    /// <summary>
    /// One statistics row; unset strings are null, and unset counts and timestamp are 0.
    /// </summary>
    public class DORVIRELSeatStatItem
    { 
        /// <summary>
        /// 唯一标识
        /// </summary>
        private string _itemId;

        /// <summary>
        /// 停车场编号
        /// </summary>
        private string _parkCode;

        /// <summary>
        /// 停车场名称
        /// </summary>
        private string _parkName;

        /// <summary>
        /// 统计日期(2020-07-09 15:00:00)
        /// </summary>
        private string _statTime;

        /// <summary>
        /// 总车位数
        /// </summary>
        private int _totalSeat;

        /// <summary>
        /// 使用车位数
        /// </summary>
        private int _useSeat;

        /// <summary>
        /// 时间摽
        /// </summary>
        private long _timestamp;

        public string itemId
        {
            get { return _itemId; }
            set { _itemId = value; }
        }

        public string parkCode
        {
            get { return _parkCode; }
            set { _parkCode = value; }
        }

        public string parkName
        {
            get { return _parkName; }
            set { _parkName = value; }
        }

        /// <summary>
        /// Kept as text; the format shown on the field is not parsed or enforced here.
        /// </summary>
        public string statTime
        {
            get { return _statTime; }
            set { _statTime = value; }
        }

        public int totalSeat
        {
            get { return _totalSeat; }
            set { _totalSeat = value; }
        }

        /// <summary>
        /// Nothing checks that useSeat stays within totalSeat; for example, totalSeat 100 and
        /// useSeat 120 are both stored as given.
        /// </summary>
        public int useSeat
        {
            get { return _useSeat; }
            set { _useSeat = value; }
        }

        public long timestamp
        {
            get { return _timestamp; }
            set { _timestamp = value; }
        }
    }
}
