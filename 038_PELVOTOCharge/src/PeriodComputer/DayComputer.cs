/*
 * Prices one stretch of parking against a single tariff table: whole days at the table's 24-hour
 * fee plus the remainder, with the start moved back onto the table's section grid. In the split
 * case it prices from two grid points and keeps the higher fee.
 */
using System;
using System.Linq;
using System.Diagnostics;

namespace PELVOTO.Charge.PeriodComputer
{
    public class DayComputer
    {
        public TariffTable Table { get; private set; }
        protected DateTime Start { get; private set; }
        protected DateTime End { get; private set; }



        public DayComputer(TariffTable table, DateTime start, DateTime end)
        {
            this.Table = table;
            this.Start = start;
            this.End = end;
        }
        public DayComputer(TariffTable table, DateTime start, TimeSpan span):this(table,start,start+span)
        {
            
        }

        /// <summary>
        /// 收费按1小时划分,不足的部分按照所属区间计算.
        ///  1,2,12,75,75
        /// [1,24]
        /// [24,48]
        /// [48,72]
        /// [72,96]
        /// 
        /// [75-([75-1]%24)]
        /// 
        /// </summary>
        /// <returns></returns>
        public virtual int Compute()
        {
            // The shorter SectTime of the start and end periods sets the section length. It must
            // be at least one minute, or the integer modulo below divides by zero.
            var startPeriod=Table.FindPeriod(Start,true);
            var endPeriod = Table.FindPeriod(End,false);
            var minute = startPeriod.SectTime > endPeriod.SectTime ? endPeriod.SectTime : startPeriod.SectTime;
       
            int startOffset = 0;
            TimeSpan startedTime = new TimeSpan(Start.Hour,Start.Minute,0);
           
            // Minutes past the last section boundary, with seconds ignored. With 60-minute
            // sections and Start at 08:25, 505 % 60 gives 25, so pricing starts at 08:00.
            startOffset = (int)startedTime.TotalMinutes % (int)minute.TotalMinutes;

            var span=End - Start;
     

            //检测是否属于同一个计算区间 ,如果不是则需要进行分割重新计算
            if (!IsSamePeriod((int)minute.TotalMinutes)){
                var startTime = Start - TimeSpan.FromMinutes(startOffset);
                var endTime = startTime + minute;
                // The span stays End - Start for both candidate starts; only the point on the grid
                // moves.
                return Math.Max(DoCompute(startTime, span),DoCompute(endTime,span));
            }
            //检测是否为期初时刻
            if (startOffset == 0)
            {
                return DoCompute(Start, span);
            }
            else
            {
                return DoCompute(Start - TimeSpan.FromMinutes(startOffset), span);
            }
        }
        /// <summary>
        /// 开始结束分区是否在同一个计算周期
        /// </summary>
        /// <param name="minutes"></param>
        /// <returns></returns>
        protected virtual bool IsSamePeriod(int minutes)
        {
            var startPeriod = Table.FindPeriod(Start, true);
            var endPeriod = Table.FindPeriod(End, false);
            bool ret = startPeriod == endPeriod;
            if (!ret)
            {
                var startTime = new TimeSpan(Start.Hour, Start.Minute,0);
                var startOffset = (int)startTime.TotalMinutes % minutes;
                var diffStart = minutes - startOffset;
                var endTime = new TimeSpan(End.Hour, End.Minute, 0);
                var endOffset = (int)endTime.TotalMinutes % minutes;

                //注意: diffStart为开始时间所属区间剩余时间：如果小于minute,表示开始在上一个区间
                // endOffset为结束时间到区间起始点的偏移量: 如果小于minute ，表示结束时间在下个区间
                //不属于同一个区间，需要进行分割重新计算，否则可以采用线性方式计算
                if (diffStart + endOffset > minutes) ret = true;
            }
            return ret;
        }
        private int DoCompute(DateTime start, TimeSpan span)
        {


            //计算出整天数
            var days = span.Days;
            var totalFee = Table.Find(start,TimeSpan.FromHours(24));
            // Seconds are dropped from the remainder, and a zero remainder skips the extra lookup.
            // A span of 2 days 3 h 20 min gives 2 × the 24-hour fee plus the fee for 3:20.
            TimeSpan remain = new TimeSpan(span.Hours,span.Minutes,0);
            int remainFee = 0;
            if (remain != TimeSpan.Zero) remainFee = Table.Find(start, remain);
            // Debug.WriteLine calls are removed from builds without the DEBUG symbol.
            Debug.WriteLine(string.Format("起始时间:{0},天数{1},结束时间{2},{3}*{4}+{5}",start,days,start+span,days,totalFee,remainFee));
            return days * totalFee + remainFee;
        }
    }
}
