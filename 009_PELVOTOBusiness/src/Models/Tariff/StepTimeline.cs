/*
 * Tiered fee for one timeline segment. The first segment charges FirstCharge once used time
 * exceeds FreeTime, plus section charges for the time past FirstTime. Later segments charge by
 * section for all of the used time. Both paths clamp to MaxCharge when it is positive. Clone
 * copies the tariff fields and leaves the base state to CloneBase.
 */
using System;

namespace PELVOTO.Business.Models.Tariff
{
    /// <summary>
    /// 表示阶梯时间轴(分段时间轴), 部分时间段按阶梯计费
    /// 非免费时长内的总费用最高为MaxCharge
    /// </summary>
    public class StepTimeline:Timeline
    {
        /// <summary>
        /// 表示首个(计费)时间
        /// </summary>
        public TimeSpan FirstTime;

        /// <summary>
        /// 表示首个时间段进入阶梯计费前的收费
        /// </summary>
        public decimal FirstCharge;

        /// <summary>
        /// 表示每个区段的时长(进入阶梯计费时, 以此时长为一个区段)
        /// </summary>
        public TimeSpan SectTime;

        /// <summary>
        /// 表示每个区段的价格(按区段收费的单价, 区段时段被要求向上对齐)
        /// </summary>
        public decimal SectCharge;

        /// <summary>
        /// 表示最大金额上限(非零表示存在最高上限)
        /// </summary>
        public decimal MaxCharge;

        public StepTimeline(TimeSpan start, TimeSpan duration) : base(start, duration)
        {
        }

        public override decimal Compute()
        {
            if (IsFirst)
                return GetFirstCharge();
            return GetSerialCharge();
        }

        /// <summary>
        /// 计算非免费时长内的总费用,考虑上限
        /// </summary>
        private decimal GetSerialCharge()
        {
            var charge = GetSerialChargeCore(UsedTime);
            if (MaxCharge > 0 && charge > MaxCharge)
                return MaxCharge;
            return charge;
        }

        /// <summary>
        /// 计算非免费时长内的总费用,不考虑上限
        /// </summary>
        private decimal GetSerialChargeCore(TimeSpan span)
        {
            // Negative time gives 0. A zero SectTime or SectCharge also gives 0, which keeps the
            // division below from dividing by zero.
            if (span < TimeSpan.Zero || (SectTime == TimeSpan.Zero) || (SectCharge == 0))
                return 0;
            // Partial sections round up: 70 minutes with 30-minute sections is ceil(2.33) = 3, so
            // the charge is 3 × SectCharge.
            var sect = (int)Math.Ceiling(span.TotalSeconds/SectTime.TotalSeconds);
            return sect*SectCharge;
        }

        /// <summary>
        /// 计算首个时间段内的总费用
        /// </summary>
        private decimal GetFirstCharge()
        {
            var used = UsedTime;
            if (used < TimeSpan.Zero)
                return 0;
            decimal charge = 0;
            // Used time exactly equal to FreeTime adds no FirstCharge.
            if (used > FreeTime)
            {
                charge += FirstCharge;
            }
            // Example: FreeTime 15 min, FirstTime 60 min, FirstCharge 5, SectTime 30 min,
            // SectCharge 2 and 100 min used give 5 + ceil(40/30) × 2 = 9. If MaxCharge is 8, the
            // result is capped to 8.
            var second = used - FirstTime;
            if (second.Ticks > 0)
            {
                charge += GetSerialChargeCore(second);
            }
            if (MaxCharge > 0 && charge > MaxCharge)
                return MaxCharge;
            return charge;
        }

        public override object Clone()
        {
            var newObj = new StepTimeline(BeginTime, Duration);
            newObj.FirstCharge = FirstCharge;
            newObj.FirstTime = FirstTime;
            newObj.SectCharge = SectCharge;
            newObj.SectTime = SectTime;
            newObj.MaxCharge = MaxCharge;
            CloneBase(newObj);
            return newObj;
        }
    }
}
