/*
 * Repeat-charge variant of ComputerBase that builds one DayComputer for each segment from DoSplit.
 * Each segment is priced with the GT24 tariff table of that segment's calendar type.
 */
using System;
using System.Collections.Generic;
using System.Linq;

namespace PELVOTO.Charge.PeriodComputer
{
    public class RepeatComputer : ComputerBase
    {
        public RepeatComputer(Services.IComputeDataService service) : base(service) 
        { 

        }
        protected override IEnumerable<DayComputer> SplitDays(DateTime start, DateTime end)
        {
            var list= new List<DayComputer>();
            var days = DoSplit(start, end);
      
            var span = end - start;
            var type = span > TimeSpan.FromHours(24) ? TariffType.GT24:TariffType.LT24; 
            foreach (var day in days)
            {
                 var table = Tables.FirstOrDefault(i => i.CalendarType == day.Item1 && i.Type == TariffType.GT24);
                // A calendar type without a GT24 table stops the whole split with an exception
                // naming that type.
                if (table == null) throw new Exception(string.Format("缺少{0}类型的收费表", day.Item1.ToString()));
                var d = new DayComputer(table, day.Item2, day.Item3);
                list.Add(d);
            }
            return list;
        }
    }
}
