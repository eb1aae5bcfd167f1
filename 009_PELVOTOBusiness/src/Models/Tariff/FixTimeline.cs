/*
 * A timeline segment that charges a flat FixCharge: Compute passes UsedTime to ComputeCore, and
 * Clone copies FixCharge before CloneBase copies the inherited state.
 */
using System;

namespace PELVOTO.Business.Models.Tariff
{
    /// <summary>
    /// 固定费
    /// </summary>
    public class FixTimeline : Timeline
    {
        public decimal FixCharge;

        private decimal ComputeCore(TimeSpan span)
        {
            if (span <= TimeSpan.Zero) return 0;
            // A segment that is not first charges the full fixed amount for any positive span,
            // with no free-time check.
            if (!IsFirst) return this.FixCharge;

            // The first segment charges only when the span strictly exceeds FreeTime, so a span
            // equal to FreeTime is still free.
            if (span > FreeTime) return FixCharge;
            else return 0;
        }
        /// <summary>
        /// 固定费
        /// </summary>
        /// <param name="start"></param>
        /// <param name="duration">耗时</param>
        public FixTimeline(TimeSpan start, TimeSpan duration)
            : base(start, duration)
        {
        }

        public override decimal Compute()
        {
            decimal ret = ComputeCore(UsedTime);

            return ret;
        }

        public override object Clone()
        {
            FixTimeline ret = new FixTimeline(BeginTime, base.Duration);
            ret.FixCharge = this.FixCharge;

            base.CloneBase(ret);

            return ret;
        }
    }
}
