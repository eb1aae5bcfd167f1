/*
 * One row of a tariff table: a time-of-day window plus 96 integer values, one per 15-minute slot
 * of the day. Slots are reached by number 0–95 or by an HHMM key, optionally prefixed as in
 * 'T0030', that names the end of the slot. Start and End are pinned to a fixed date, so only the
 * time of day matters.
 */
using System;
using System.Linq;
namespace PELVOTO.Charge.PeriodComputer
{
    public class TariffRow
    {
        TariffTable _table;
        DateTime _start;
        DateTime _end;
        int[] _data;

        public TariffTable Table
        {
            get { return _table; }
        }

        public int No { get; set; }

        public DateTime Start
        {
            get { return _start; }
            set 
            { 
                // Seconds and the date are dropped. 08:30:45 on any day becomes 1970-01-01 08:30.
                _start = new DateTime(1970, 1, 1, value.Hour, value.Minute, 0); 
            }
        }

        public DateTime End
        {
            get { return _end; }
            set 
            {
                // Midnight as an end is moved to the next day so that a row ending at 24:00 still
                // lies after its start.
                if (value.Hour == 0 && value.Minute == 0)
                {
                    _end = new DateTime(1970, 1, 2, 0, 0, 0);
                }
                else
                {
                    _end = new DateTime(1970, 1, 1, value.Hour, value.Minute, 0);
                }
            }
        }

        protected internal TariffRow(TariffTable table)
        {
            // 24 hours times 4 quarter-hours gives 96 slots. The row keeps a reference to its
            // owning table.
            _data = new int[24 * 4];
            _table = table;
        }

        public int this[int index]
        {
            get
            {
                // Both accessors enforce the 0–95 range, which also catches keys that convert to
                // -1.
                if (index < 0 || index > 95) throw new ArgumentOutOfRangeException("0-95");
                return _data[index];
            }
            set
            {
                if (index < 0 || index > 95) throw new ArgumentOutOfRangeException("0-95");
                _data[index] = value;
            }
        }
        /// <summary>
        /// 如果不是最后一位，则认为是costdata中的键
        /// </summary>
        /// <param name="index"></param>
        /// <returns></returns>
        private int ConvertIndex(string index)
        {
            if (index.Length < 4) throw new ArgumentException("incorrect format,must like 'T0030' or '0030'");
            var s = index.Substring(index.Length - 4, 4);
            if (s.Any(i => !Char.IsDigit(i))) throw new ArgumentException("incorrect format,must like 'T0030' or '0030'");
            var min = int.Parse(s.Substring(2, 2));
            var hour = int.Parse(s.Substring(0, 2));
            // The key names the end of a slot. 'T0030' gives 0*4 + 30/15 - 1 = 1, '0015' gives 0
            // and '2400' gives 95. '0000' gives -1, which the integer indexer rejects. Minutes not
            // on a quarter-hour are truncated, so '0020' gives 0.
            return hour * 4 + min / 15 - 1;
        }

        public int this[string index]
        {
            get
            {
                var idx = ConvertIndex(index);
                return this[idx];
            }
            set
            {
                var idx = ConvertIndex(index);
                this[idx] = value;
            }
        }
    }
}
