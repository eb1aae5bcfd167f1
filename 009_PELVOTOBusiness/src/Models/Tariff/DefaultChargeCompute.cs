/*
 * Spreads a stay, given as an entry time and a used duration, over the base class's Timelines. It
 * sets IsFirst and UsedTime on each shared Timeline object and yields it lazily as enumeration
 * proceeds. ComputeTimelineOut24 fills the first timeline to its end plus endTime.In24Hour() and
 * every later one fully, while ComputeTimelineIn24 stops at endTime. In both, a first StepTimeline
 * below its FirstTime is raised to it, and the extra time is taken from the following timelines.
 */
using System;
using System.Collections.Generic;

namespace PELVOTO.Business.Models.Tariff
{
    /// <summary>
    /// 以进出时间计算收费时长
    /// </summary>
    public class DefaultChargeCompute : ChargeComputeBase
    {
        public DefaultChargeCompute(Dayline dayline, List<Timeline> timelines)
            : base(dayline, timelines)
        { }

        protected override IEnumerable<Timeline> ComputeTimelineOut24(TimeSpan inTime, TimeSpan usedTime)
        {
            TimeSpan endTime = inTime + usedTime;
            TimeSpan stepUsdTime = TimeSpan.Zero;//阶梯时间值，如果被抢了，要补给别人
            for (int i = 0; i < this.Timelines.Count; i++)
            {
                Timeline item = this.Timelines[i];
                if (i == 0)
                {
                    item.IsFirst = true;
                    // Time from inTime to this timeline's end, plus the end time wrapped by
                    // In24Hour().
                    item.UsedTime = item.RelateEndTime - inTime + endTime.In24Hour();

                    if (item is StepTimeline)
                    {
                        StepTimeline st = item as StepTimeline;
                        // Example: with FirstTime at 60 min and UsedTime at 20 min, UsedTime
                        // becomes 60 and the debt is 40. A next 30-minute span drops to 0, leaving
                        // 10, and a 50-minute span after it drops to 40.
                        if (item.UsedTime < st.FirstTime)
                        {
                            stepUsdTime = st.FirstTime - item.UsedTime;
                            item.UsedTime = st.FirstTime;
                        }
                    }
                }
                else
                {
                    item.IsFirst = false;
                    // Every later timeline counts its full Duration before any debt is taken off,
                    // and none are skipped here.
                    item.UsedTime = item.Duration;
                    if (stepUsdTime > TimeSpan.Zero)
                    {
                        if (item.UsedTime < stepUsdTime)
                        {
                            stepUsdTime = stepUsdTime - item.UsedTime;
                            item.UsedTime = TimeSpan.Zero;
                        }
                        else
                        {
                            item.UsedTime = item.UsedTime - stepUsdTime;
                            stepUsdTime = TimeSpan.Zero;
                        }
                    }
                }

                yield return item;
            }
        }

        protected override IEnumerable<Timeline> ComputeTimelineIn24(TimeSpan inTime, TimeSpan usedTime)
        {
            TimeSpan endTime = inTime + usedTime;
            TimeSpan stepUsdTime = TimeSpan.Zero;//阶梯时间值，如果被抢了，要补给别人

            int count = this.Timelines.Count;
            for (int i = 0; i < count; i++)
            {
                Timeline item = this.Timelines[i];
                if (i == 0)
                {
                    item.IsFirst = true;

                    // If the stay ends inside the first timeline, it takes all of usedTime;
                    // otherwise it runs up to the timeline's end.
                    item.UsedTime = item.RelateEndTime > endTime ? usedTime : item.RelateEndTime - inTime;
                    if (item is StepTimeline)
                    {
                        StepTimeline st = item as StepTimeline;
                        if (item.UsedTime < st.FirstTime)
                        {
                            stepUsdTime = st.FirstTime - item.UsedTime;
                            item.UsedTime = st.FirstTime;
                        }
                    }

                    yield return item;

                    continue;
                }

                // Stops at the first later timeline starting at or after endTime, so neither it
                // nor any after it is yielded or updated, and they keep the UsedTime from earlier
                // calls.
                if (endTime <= item.RelateBeginTime)
                    break;

                if (endTime >= item.RelateEndTime)
                    item.UsedTime = item.Duration;
                else
                    item.UsedTime = endTime - item.RelateBeginTime;

                item.IsFirst = false;
                // Same debt deduction as ComputeTimelineOut24.
                if (stepUsdTime > TimeSpan.Zero)
                {
                    if (item.UsedTime < stepUsdTime)
                    {
                        stepUsdTime = stepUsdTime - item.UsedTime;
                        item.UsedTime = TimeSpan.Zero;
                    }
                    else
                    {
                        item.UsedTime = item.UsedTime - stepUsdTime;
                        stepUsdTime = TimeSpan.Zero;
                    }
                }
                yield return item;
            }
        }

    }
}
