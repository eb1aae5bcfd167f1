/*
 * Holds a tariff table for one area, car type and calendar type. Its rows are keyed by a 15-minute
 * start slot, and its periods are kept sorted. Find picks the row for a start time of day and
 * reads the column for the charged span in quarter hours. FindPeriod maps a time of day to the
 * period in force, wrapping to the last period before the first one starts.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;

namespace PELVOTO.Charge.PeriodComputer
{
    /// <summary>
    /// 收费表
    /// </summary>
    public class TariffTable : ICollection<TariffRow>
    {
        private List<TariffRow> _list;

        private List<TariffPeriod> _periods;

        public TariffType Type
        {
            get;
            set;
        }

        public CalendarType CalendarType
        {
            get;
            set;
        }

        public String AreaNo
        {
            get;
            set;
        }

        public int CarType
        {
            get;
            set;
        }

        public int MaxAmount
        {
            get;
            set;
        }

        public IEnumerable<TariffPeriod> Periods
        {
            get 
            {
                return _periods;
            }
        }

        public TariffTable()
        {
            _list = new List<TariffRow>();
            _periods = new List<TariffPeriod>();
        }

        public TariffRow NewRow()
        {
            return new TariffRow(this);
        }

        /// <summary>
        /// Inserts in sorted order using the periods' default comparison; a period that compares
        /// equal to one already present is ignored.
        /// </summary>
        public void AddPeroid(TariffPeriod period)
        {
            int i = _periods.BinarySearch(period);
            if (i < 0)
            {
                _periods.Insert(~i,period);
            }
        }

        /// <summary>
        /// Only rows created by this table's NewRow are accepted.
        /// </summary>
        public void Add(TariffRow item)
        {
            if (this != item.Table)
            {
                throw new ArgumentException("无效的收费行");
            }

            _list.Add(item);
        }

        public void Clear()
        {
            _list.Clear();
        }

        public bool Contains(TariffRow item)
        {
            return _list.Contains(item);
        }

        public void CopyTo(TariffRow[] array, int arrayIndex)
        {
            _list.CopyTo(array, arrayIndex);
        }

        public int Count
        {
            get { return _list.Count; }
        }

        public bool IsReadOnly
        {
            get { return true; }
        }

        public bool Remove(TariffRow item)
        {
            return _list.Remove(item);
        }

        public global::System.Collections.Generic.IEnumerator<TariffRow> GetEnumerator()
        {
            return _list.GetEnumerator();
        }

        IEnumerator IEnumerable.GetEnumerator()
        {
            return GetEnumerator();
        }

        /// <summary>
        /// Partial quarters round up. Example: 1h20m gives 1*4 + ceil(20/15) - 1 = 5; 15 minutes
        /// gives 0; exactly 1h gives 3. Seconds are ignored.
        /// </summary>
        protected int ConvertSpanToIndex(TimeSpan span)
        {
            int hours = span.Days * 24 + span.Hours;
            int minute = span.Minutes;

            return hours * 4 + (int)Math.Ceiling(minute / 15f) - 1;
        }

        private int _max = -1;

        public int Find(DateTime start, TimeSpan span)
        {
            TimeSpan step = TimeSpan.FromMinutes(15);
            // Only the time of day is kept, so rows are matched on the 1970-01-01 date.
            DateTime s = new DateTime(1970, 1, 1, start.Hour, start.Minute, start.Second); 

            // Picks the row whose 15-minute slot contains the start time and throws if no slot
            // covers it.
            TariffRow row = _list.FirstOrDefault(i => s >= i.Start && s < i.Start + step);

            if (row == null)
                throw new Exception("收费表数据不完整,找不到指定起始时间的数据");

            int index = ConvertSpanToIndex(span);

            return row[index];
        }

        /// <summary>
        /// A single period is returned for any time. Otherwise entry picks the latest period
        /// starting at or before the minute, and exit picks one starting strictly before it. An
        /// exit exactly at a period start therefore belongs to the previous period.
        /// </summary>
        public TariffPeriod FindPeriod(DateTime time, bool isEnter)
        {
            if (_periods.Count == 1)
                return _periods[0];

            int last = _periods.Count;
            DateTime st = new DateTime(1970, 1, 1, time.Hour, time.Minute, 0);
            
            TariffPeriod period = null;
            if (isEnter)
                period = this._periods.Where(i => st >= i.Start).Max();
            else
                period = this._periods.Where(i => st > i.Start).Max();

            // Before the first period's start, the time falls in the last period, which carries
            // over from the previous day.
            if(period == null)
            {
                period = _periods[last - 1];
            }

            return period;
        }
    }
}
