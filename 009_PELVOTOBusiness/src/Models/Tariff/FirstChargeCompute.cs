/*
 * Computes how much of a stay is charged in each period under a first-period rule. It writes
 * UsedTime and IsFirst onto the shared Timelines objects and yields those same objects. The first
 * period is flagged as first. When that period is a StepTimeline, its used time is raised to
 * FirstTime, and the added amount is then deducted from the following periods in order. The two
 * iterator overrides change the timelines only while they are being enumerated.
 */
using System;
using System.Collections.Generic;
using System.Linq;

namespace PELVOTO.Business.Models.Tariff
{
    /// <summary>
    /// 固定费率计算
    /// </summary>
    public class FirstChargeCompute : ChargeComputeBase
    {

        public FirstChargeCompute(Dayline dayline, List<Timeline> timelines)
            : base(dayline, timelines)
        {

        }

        /// <summary>
        /// 计算固定费率时间段
        /// </summary>
        /// <param name="inTime">收费时间</param>
        /// <param name="usedTime">使用时间</param>
        /// <returns></returns>
        protected override IEnumerable<Timeline> ComputeTimeline(TimeSpan inTime, TimeSpan usedTime)
        {
            // With a single period, the whole usedTime is put on it and no FirstTime minimum is
            // applied; with more periods, the base class handles the split.
            if (Timelines.Count == 1)
            {
                Timeline model = Timelines[0];
                model.IsFirst = true;
                model.UsedTime = usedTime;
                return Enumerable.Repeat(model, 1);
            }
            else
            {
                return base.ComputeTimeline(inTime, usedTime);
            }
        }

        protected override IEnumerable<Timeline> ComputeTimelineOut24(TimeSpan inTime, TimeSpan usedTime)
        {
            var endTime = inTime + usedTime;
            var unfree = TimeSpan.Zero;
            for (int i = 0; i < Timelines.Count; i++)
            {
                var timeline = Timelines[i];
                if (i == 0)
                {
                    timeline.IsFirst = true;
                    if (timeline is StepTimeline)
                    {
                        var step = timeline as StepTimeline;
                        // Time from entry to the end of the first period. For example, entering at
                        // 9:30 with the period ending at 10:00 and a FirstTime of 1 h gives 30
                        // min, so unfree becomes 30 min and UsedTime becomes 1 h.
                        timeline.UsedTime = timeline.RelateEndTime - inTime;
                        if (timeline.UsedTime < step.FirstTime)
                        {
                            unfree = step.FirstTime - timeline.UsedTime;
                            timeline.UsedTime = step.FirstTime;
                        }
                        // A copy of the first period, not flagged as first, carries the portion
                        // given by endTime.In24Hour(). It is yielded before the original, so this
                        // period appears twice in the output.
                        var temp = timeline.Clone() as StepTimeline;
                        temp.IsFirst = false;
                        temp.UsedTime = endTime.In24Hour();
                        yield return temp;
                    }
                    else
                    {
                        // A non-step first period instead puts both portions into one UsedTime,
                        // with no minimum applied.
                        timeline.UsedTime = timeline.RelateEndTime - inTime + endTime.In24Hour();
                    }
                }
                else
                {
                    timeline.IsFirst = false;
                    timeline.UsedTime = timeline.Duration;
                    // The carried-over minimum is taken from each later period in turn and never
                    // goes below zero. With 30 min owed, a 20 min period drops to 0 and leaves 10
                    // min owed, and a 2 h period after it drops to 1 h 50 min.
                    if (unfree > TimeSpan.Zero)
                    {
                        if (timeline.UsedTime < unfree)
                        {
                            unfree -= timeline.UsedTime;
                            timeline.UsedTime = TimeSpan.Zero;
                        }
                        else
                        {
                            timeline.UsedTime -= unfree;
                            unfree = TimeSpan.Zero;
                        }
                    }
                }
                yield return timeline;
            }
        }

        protected override IEnumerable<Timeline> ComputeTimelineIn24(TimeSpan inTime, TimeSpan usedTime)
        {
            var endTime = inTime + usedTime;
            var unfree = TimeSpan.Zero;

            for (int i = 0, count = Timelines.Count; i < count; i++)
            {
                var timeline = Timelines[i];
                if (i == 0)
                {
                    timeline.IsFirst = true;
                    // If the first period ends after the stay does, the whole usedTime falls in
                    // it; otherwise only the part up to the period's end counts.
                    timeline.UsedTime = timeline.RelateEndTime > endTime ? usedTime : timeline.RelateEndTime - inTime;

                    if (timeline is StepTimeline)
                    {
                        var step = timeline as StepTimeline;
                        if (timeline.UsedTime < step.FirstTime)
                        {
                            unfree = step.FirstTime - timeline.UsedTime;
                            timeline.UsedTime = step.FirstTime;
                        }
                    }
                    yield return timeline;
                    continue;
                }
                // Periods starting at or after the exit are skipped and not yielded. A period that
                // the exit falls inside is counted only up to endTime.
                if (endTime <= timeline.RelateBeginTime) continue;
                timeline.UsedTime = endTime < timeline.RelateEndTime ? endTime - timeline.RelateBeginTime : timeline.Duration;
                timeline.IsFirst = false;
                if (unfree > TimeSpan.Zero)
                {
                    if (timeline.UsedTime < unfree)
                    {
                        unfree -= timeline.UsedTime;
                        timeline.UsedTime = TimeSpan.Zero;
                    }
                    else
                    {
                        timeline.UsedTime -= unfree;
                        unfree = TimeSpan.Zero;
                    }
                }
                yield return timeline;
            }
        }
    }

}
