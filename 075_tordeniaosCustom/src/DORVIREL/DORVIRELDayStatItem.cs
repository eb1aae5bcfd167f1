/*
 * Holds one day of statistics: a date kept as a string, integer payment and traffic totals,
 * integer counts of gate openings, and several string fields alongside a remark and a timestamp.
 * Nothing here computes or checks any figure, so totalPay is not derived from the per-channel
 * amounts; whoever fills the record has to keep them consistent.
 */
using System;

namespace tordenia.os.Custom.DORVIREL
{
    public class DORVIRELDayStatItem
    {
        private string _itemId;
        private string _statDate;
        /// <summary>
        /// Amounts are Int32, so fractional money has to be scaled or rounded before storing, and
        /// any value past about 2.1 billion does not fit.
        /// </summary>
        private Int32 _totalPay;
        private Int32 _totalTraffic;
        private Int32 _chargeAmount;
        private Int32 _cashAmount;
        private Int32 _wetchatAmount;
        private Int32 _appAmount;
        private Int32 _ticketAmount;
        private Int32 _ticketTime;
        private Int32 _tempAmount;
        private Int32 _manualOpen;
        private Int32 _freeOpen;
        /// <summary>
        /// These four are strings, not Int32 like the figures above, so they are stored and
        /// compared as text, and an unset one is null rather than zero.
        /// </summary>
        private string _monthCarOver;
        private string _fixCarOver;
        private string _syOver;
        private string _eqOver;
        private string _remark;
        private long _timestamp;
        public string itemId { get => _itemId; set => _itemId = value; }
        public string statDate { get => _statDate; set => _statDate = value; }
        public Int32 totalPay { get => _totalPay; set => _totalPay = value; }
        public Int32 totalTraffic { get => _totalTraffic; set => _totalTraffic = value; }
        public Int32 chargeAmount { get => _chargeAmount; set => _chargeAmount = value; }
        public Int32 cashAmount { get => _cashAmount; set => _cashAmount = value; }
        public Int32 wetchatAmount { get => _wetchatAmount; set => _wetchatAmount = value; }
        public Int32 appAmount { get => _appAmount; set => _appAmount = value; }
        public Int32 ticketAmount { get => _ticketAmount; set => _ticketAmount = value; }
        public Int32 ticketTime { get => _ticketTime; set => _ticketTime = value; }
        public Int32 tempAmount { get => _tempAmount; set => _tempAmount = value; }
        public Int32 manualOpen { get => _manualOpen; set => _manualOpen = value; }
        public Int32 freeOpen { get => _freeOpen; set => _freeOpen = value; }
        public string monthCarOver { get => _monthCarOver; set => _monthCarOver = value; }
        public string fixCarOver { get => _fixCarOver; set => _fixCarOver = value; }
        public string syOver { get => _syOver; set => _syOver = value; }
        public string eqOver { get => _eqOver; set => _eqOver = value; }
        public string remark { get => _remark; set => _remark = value; }
        public long timestamp { get => _timestamp; set => _timestamp = value; }
    }
}
