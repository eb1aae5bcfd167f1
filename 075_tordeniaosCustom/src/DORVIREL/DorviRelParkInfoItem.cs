/*
 * Holds one car-park record: number and name strings, a space count, deletion and lock-support
 * flags, a timestamp, start and end dates kept as strings, and a remark and area. The class is
 * named DORVIRELParkInfoItem although its file name differs in case.
 */
using System;

namespace tordenia.os.Custom.DORVIREL
{
    public class DORVIRELParkInfoItem
    {
        private string _itemId;
        private string _parkNo;
        private string _parkName;
        private Int32 _parkPlaceCount;
        private bool _isDeleted;
        /// <summary>
        /// supportLockFlag is an integer code rather than a bool, unlike isDeleted beside it.
        /// </summary>
        private Int32 _supportLockFlag;
        private long _timestamp;
        /// <summary>
        /// Dates are plain strings with no parsing, so their format and any start-before-end order
        /// rest with the caller.
        /// </summary>
        private string _startDate;
        private string _endDate;
        private string _jfRemark;
        private string _area;
        public string itemId { get => _itemId; set => _itemId = value; }
        public string parkNo { get => _parkNo; set => _parkNo = value; }
        public string parkName { get => _parkName; set => _parkName = value; }
        public Int32 parkPlaceCount { get => _parkPlaceCount; set => _parkPlaceCount = value; }
        public bool isDeleted { get => _isDeleted; set => _isDeleted = value; }
        public Int32 supportLockFlag { get => _supportLockFlag; set => _supportLockFlag = value; }
        public long timestamp { get => _timestamp; set => _timestamp = value; }
        public string startDate { get => _startDate; set => _startDate = value; }
        public string endDate { get => _endDate; set => _endDate = value; }
        public string jfRemark { get => _jfRemark; set => _jfRemark = value; }
        public string area { get => _area; set => _area = value; }
    }
}
