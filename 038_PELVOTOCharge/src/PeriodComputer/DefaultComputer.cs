/*
 * Turns a charge period into DayComputer objects, one per segment returned by DoSplit. Each is
 * bound to the tariff table that matches the segment's calendar type and a tariff type chosen by
 * the total stay length. In LT24PlusGT24 mode the first 24 hours are split off and priced with the
 * LT24 table. The rest use the table for the whole stay's length.
 */
using PELVOTO.Charge.BeginTimeComputers;
using PELVOTO.Charge.Services;
using System;
using System.Collections.Generic;
using System.Linq;
namespace PELVOTO.Charge.PeriodComputer
{
    public class DefaultComputer : ComputerBase
    {
        public DefaultComputer(IComputeDataService service)
            : base(service)
        { }

        static readonly TimeSpan H24 = TimeSpan.FromDays(1);

        /// <summary>
        /// First() throws if there are no segments.
        /// </summary>
        private IEnumerable<Tuple<CalendarType, DateTime, DateTime>> SplitFirstDay(IEnumerable<Tuple<CalendarType, DateTime, DateTime>> days)
        {
            var day = days.First();
            // Only a first segment longer than 24 hours is split. For example, 08:00 Monday to
            // 20:00 Tuesday becomes 08:00 Monday to 08:00 Tuesday plus 08:00 Tuesday to 20:00
            // Tuesday, and both keep the same calendar type.
            if (day.Item3 - day.Item2 > H24)
            {
                var day1 = new Tuple<CalendarType, DateTime, DateTime>(day.Item1,day.Item2, day.Item2 + H24);
                var day2 = new Tuple<CalendarType, DateTime, DateTime>(day.Item1,day.Item2 + H24, day.Item3);
                return new[] { day1, day2 }.Concat(days.Skip(1));
            }
            return days;
        }

        protected override IEnumerable<DayComputer> SplitDays(DateTime start, DateTime end)
        {
            var list = new List<DayComputer>();
            var days = DoSplit(start, end);
            var span = end - start;
            if (Context.TariffComputeType == TariffComputeType.LT24PlusGT24)
            {
                days = SplitFirstDay(days);
            }
            // The choice uses the whole stay, not each segment. A stay of exactly 24 hours uses
            // LT24, and one of 24h01m uses GT24 for every segment.
            TariffType type = span > TimeSpan.FromHours(24) ? TariffType.GT24 : TariffType.LT24;
            bool first = true;
            foreach (var day in days)
            {
                TariffTable table;
                // Only the first segment in LT24PlusGT24 mode is forced to the LT24 table. The
                // flag then turns off, so later segments fall through to the general lookup.
                if (first && Context.TariffComputeType == TariffComputeType.LT24PlusGT24)
                {
                    table = Tables.FirstOrDefault(i => i.CalendarType == day.Item1 && i.Type == TariffType.LT24);
                    first = false;
                }
                else
                {
                    table = Tables.FirstOrDefault(i => i.CalendarType == day.Item1 && i.Type == type);
                }
                // A missing table for any segment aborts the whole split with an exception naming
                // the calendar type.
                if (table == null) throw new Exception(string.Format("缺少{0}类型的收费表", day.Item1.ToString()));
                var dc = new DayComputer(table, day.Item2, day.Item3);
                list.Add(dc);
            }
            return list;
        }
    }
}
