/*
 * Base pricer that sums a stay's charge day by day from tariff tables. The calendar, data service
 * and calculation context all come from the service at construction. Compute looks up the tables
 * for an area and car type, and the subclass's SplitDays turns the stay into day computers. Their
 * charges are added up, and the last day's table max amount is remembered for GetMaxAmount.
 * DoSplit gives subclasses time-ordered segments that each have a single calendar type.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using PELVOTO.Charge.Services;

namespace PELVOTO.Charge.PeriodComputer
{
    public abstract class ComputerBase  : IComputer
    {
        protected CalculateContext Context
        {
            get;
            private set;
        }

        protected IEnumerable<TariffTable> Tables
        {
            get;
            private set;
        }

        private Calendar _calendar;
        private IComputeDataService _service;

        private int _maxAmount = 0; 
        private bool _computed;
        private static readonly TimeSpan H24 = TimeSpan.FromDays(1);

        public ComputerBase(IComputeDataService service)
        {            
            _calendar = service.BuildCalendar();
            _service = service;

            Context = service.BuildCalculateContext();
        }

        protected abstract IEnumerable<DayComputer> SplitDays(DateTime start, DateTime end);

        /// <summary>
        /// Repeatedly splits the range at the first day whose calendar type differs from its
        /// segment's start, until the top segment has one type. Segments come back in time order,
        /// the first of the stay first.
        /// </summary>
        protected virtual IEnumerable<Tuple<CalendarType, DateTime, DateTime>> DoSplit(DateTime start, DateTime end)
        {
            Tuple<CalendarType, DateTime, DateTime> root
                = new Tuple<CalendarType, DateTime, DateTime>(_calendar.GetCalendarType(start), start, end);

            Stack<Tuple<CalendarType, DateTime, DateTime>> stack = new Stack<Tuple<CalendarType, DateTime, DateTime>>();
            stack.Push(root);

            bool success = true;
            while (success)
            {
                var item = stack.Pop();
                CalendarType lastCalendarType = item.Item1;

                success = false;
                // Only day starts after the segment's first date are tested. Example: a segment
                // from day1 10:00 to day3 09:00 whose day2 type differs is split into (day1 10:00,
                // day2 00:00) and (day2 00:00, day3 09:00). The second piece is pushed last and
                // checked next, and the first piece is never revisited since no earlier day start
                // differed.
                for (DateTime nextDayStart = item.Item2.Date.AddDays(1); nextDayStart <= item.Item3.Date; nextDayStart += TimeSpan.FromDays(1))
                {
                    var type = _calendar.GetCalendarType(nextDayStart);
                    if (type != lastCalendarType)
                    {
                        stack.Push(new Tuple<CalendarType, DateTime, DateTime>(lastCalendarType, item.Item2, nextDayStart));
                        stack.Push(new Tuple<CalendarType, DateTime, DateTime>(type, nextDayStart, item.Item3));
                        success = true;
                        break;
                    }
                }

                //最后一个
                if (!success)
                    stack.Push(item);
            }

            // A Stack enumerates from the top, so reversing it puts the earliest segment first.
            return stack.Reverse().ToList();
        }

        public int Compute(DateTime start, DateTime end, String areaNo, int carType)
        {
            return Compute(start, end - start, areaNo, carType);
        }

        /// <summary>
        /// Returns 0 until a Compute call has priced at least one day.
        /// </summary>
        public int GetMaxAmount()
        {
            if (_computed)
                return _maxAmount;
            else
                return 0;
        }

        public int Compute(DateTime start, TimeSpan span, String areaNo, int carType)
        {
            // A zero or negative span charges nothing and leaves the stored max amount unchanged.
            if (span <= TimeSpan.Zero)
                return 0;

            // Spans longer than exactly 24 hours count as GT24; this type only shapes the error
            // message.
            TariffType type = span > H24 ? TariffType.GT24 : TariffType.LT24;

            Tables = _service.Search(areaNo, carType);
            if (Tables == null || Tables.Count() == 0)
                throw new Exception("未找到给定区域和车型对应的收费表");

            if (Tables == null || Tables.Count() == 0)
                throw new Exception(String.Format("未找到给定区域和车型对应的{0}表", type == TariffType.LT24 ? "当天" : "跨天"));


            var days = SplitDays(start, start + span);

            int amount = 0;
            foreach (var day in days)
            {
                amount += day.Compute();
            }

            // The max amount always comes from the last day's table, replacing any earlier value.
            if (days.Count() > 0)
            {
                _maxAmount = days.Last().Table.MaxAmount;
                _computed = true;
            }

            return amount;
        }

    }
}
