/*
 * A charging period with a start, an end and the time charged within it. Periods sort by Start
 * only, so two with equal starts compare as equal.
 */
using System;
namespace PELVOTO.Charge.PeriodComputer
{
    public class TariffPeriod : IComparable<TariffPeriod>
    {
        /// <summary>
        /// 计费周期的起始值
        /// </summary>
        public DateTime Start { get; set; }

        /// <summary>
        /// 计费周期的截至值
        /// </summary>
        public DateTime End { get; set; }


        /// <summary>
        /// 计费的时间
        /// </summary>
        public TimeSpan SectTime { get; set; }


        public int CompareTo(TariffPeriod other)
        {
            return this.Start.CompareTo(other.Start);
        }
    }
}
