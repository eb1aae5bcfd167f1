/*
 * Spreads one parking stay across a tariff's time segments by setting each segment's UsedTime, so
 * that the base ChargeCompute can price each segment. ComputeTimeline handles a lone segment
 * itself and passes longer lists to the base class. ComputeTimelineIn24 compares the exit time
 * with segment bounds directly. ComputeTimelineOut24 handles a stay that wraps, using In24Hour for
 * the part after the wrap. Both methods walk the segments in order and carry a toleranceTime: when
 * a segment is padded up to its FirstTime or FreeTime minimum, that padding is taken back from the
 * segments that follow. The Timeline objects passed in are changed in place and are the same
 * objects returned.
 */
using System;
using System.Collections.Generic;
using System.Linq;

namespace PELVOTO.Business.Models.Tariff
{
    public class SecondChargeCompute : ChargeCompute
    {
        public SecondChargeCompute(Dayline dayline, List<Timeline> timelines)
            : base(dayline, timelines)
        { }

        protected override IEnumerable<Timeline> ComputeTimeline(IEnumerable<Timeline> timelines, TimeSpan inTime, TimeSpan usedTime)
        {
            // With a single segment the whole stay is charged against it, with no padding and no
            // tolerance carried.
            if (timelines.Count() == 1)
            {
                Timeline timeline = timelines.First();
                timeline.UsedTime = usedTime;
                return Enumerable.Repeat<Timeline>(timeline, 1);
            }
            return base.ComputeTimeline(timelines, inTime, usedTime);
        }

        /// <summary>
        /// The first segment runs from entry to its end, and every later segment counts in full.
        /// Example: a step segment with FirstTime 60 min, entered 30 min before its end, gets
        /// UsedTime 60 min and toleranceTime 30 min for the following segments to absorb.
        /// </summary>
        protected override IEnumerable<Timeline> ComputeTimelineOut24(IEnumerable<Timeline> timelines, TimeSpan inTime, TimeSpan usedTime)
        {
            TimeSpan outTime = inTime + usedTime;
            TimeSpan toleranceTime = TimeSpan.Zero;
            List<Timeline> nextTimelines = new List<Timeline>();
            List<Timeline> first24TimeLines = timelines.ToList();
            for (int i = 0, count = first24TimeLines.Count; i < count; i++)
            {
                Timeline nowTimeline = first24TimeLines[i];
                if (i == 0)
                {
                    if (nowTimeline is StepTimeline)
                    {
                        StepTimeline st1 = nowTimeline as StepTimeline;
                        //为了计算跨2个时间段的费用，而拆开了
                        StepTimeline st2 = nowTimeline.Clone() as StepTimeline;
                        // The clone prices the part of the stay after the wrap. Clearing IsFirst
                        // keeps that part from being charged the first-period minimum a second
                        // time.
                        st2.IsFirst = false;
                        st2.UsedTime = TimeSpanExtension.In24Hour(inTime + usedTime);
                        nowTimeline.UsedTime = nowTimeline.RelateEndTime - inTime;
                        // A stay that is shorter than the first period in this segment is billed
                        // as the full FirstTime, and the excess is carried as tolerance.
                        if (nowTimeline.IsFirst && nowTimeline.UsedTime < st1.FirstTime)
                        {
                            toleranceTime = st1.FirstTime - nowTimeline.UsedTime;
                            nowTimeline.UsedTime = st1.FirstTime;
                        }

                        // The clone is added ahead of the original, so the original first segment
                        // ends up at index 1 of nextTimelines.
                        nextTimelines.Add(st2);
                    }
                    else
                    {
                        // A non-step first segment takes both ends of the stay: the time from
                        // entry to its end, plus the exit time reduced by In24Hour.
                        nowTimeline.UsedTime = nowTimeline.RelateEndTime - inTime + TimeSpanExtension.In24Hour(outTime);
                    }
                }
                else
                {
                    // Segments after the first lie wholly inside a wrapping stay, so each starts
                    // from its full Duration.
                    nowTimeline.UsedTime = nowTimeline.Duration;
                    if (toleranceTime > TimeSpan.Zero)
                    {
                        // A free segment long enough to hold the padding absorbs it. The padded
                        // step segment at index 1 then drops back to FirstTime minus the
                        // tolerance, which is its real use, and the carry is cleared.
                        if (nowTimeline.IsFree && nowTimeline.Duration >= toleranceTime)
                        {
                            StepTimeline stPrev = nextTimelines[1] as StepTimeline;
                            if (stPrev != null)
                            {
                                stPrev.UsedTime = stPrev.FirstTime - toleranceTime;
                            }
                            toleranceTime = TimeSpan.Zero;
                        }
                        else if (nowTimeline.UsedTime < toleranceTime)
                        {
                            // Example: 30 min carried into a 20 min paid segment leaves that
                            // segment at zero and carries 10 min on.
                            toleranceTime = toleranceTime - nowTimeline.UsedTime;
                            nowTimeline.UsedTime = TimeSpan.Zero;
                        }
                        else
                        {
                            nowTimeline.UsedTime = nowTimeline.UsedTime - toleranceTime;
                            toleranceTime = TimeSpan.Zero;
                        }
                    }
                    // A later step segment marked IsFirst can start a new padding carry of its
                    // own.
                    if (nowTimeline.IsFirst)
                    {
                        StepTimeline stTemp = nowTimeline as StepTimeline;
                        if (stTemp != null && stTemp.UsedTime < stTemp.FirstTime)
                        {
                            toleranceTime = stTemp.FirstTime - stTemp.UsedTime;
                            stTemp.UsedTime = stTemp.FirstTime;
                        }
                    }
                }
                nextTimelines.Add(nowTimeline);
            }
            return nextTimelines;
        }

        /// <summary>
        /// The first segment is used up to the exit or to its own end. Later segments are used up
        /// to the exit or in full, and padding is applied after each segment is measured.
        /// </summary>
        protected override IEnumerable<Timeline> ComputeTimelineIn24(IEnumerable<Timeline> timelines, TimeSpan inTime, TimeSpan usedTime)
        {
            TimeSpan outTime = inTime + usedTime;
            TimeSpan toleranceTime = TimeSpan.Zero;
            List<Timeline> in24TimeLines = timelines.ToList();
            List<Timeline> next24TimeLines = new List<Timeline>();
            for (int i = 0, count = in24TimeLines.Count; i < count; i++)
            {
                Timeline nowTimeline = in24TimeLines[i];
                if (i == 0)
                {
                    //没有产生过费用
                    if (usedTime <= nowTimeline.FreeTime)
                    {
                        next24TimeLines.Add(nowTimeline);
                        return next24TimeLines;
                    }
                    // Example: with a segment ending at 10:00 and entry at 08:00, an exit at 09:00
                    // gives UsedTime 1 h, while an exit at 11:00 gives 2 h, up to the segment end.
                    nowTimeline.UsedTime = nowTimeline.RelateEndTime > outTime ? usedTime : (nowTimeline.RelateEndTime - inTime);
                    next24TimeLines.Add(nowTimeline);
                }
                else
                {
                    //中间部分的实际用了多少时间不是纯粹的时间片算法
                    nowTimeline.UsedTime = outTime >= nowTimeline.RelateEndTime ?
                        nowTimeline.Duration : (outTime - nowTimeline.RelateBeginTime);
                    if (toleranceTime > TimeSpan.Zero)
                    {
                        if (nowTimeline.IsFree && nowTimeline.Duration >= toleranceTime)
                        {
                            // Here the segment to un-pad is simply the one just before, because no
                            // clone has been inserted into this list.
                            StepTimeline stPrev = in24TimeLines[i - 1] as StepTimeline;
                            if (stPrev != null)
                            {
                                stPrev.UsedTime = stPrev.FirstTime - toleranceTime;
                            }
                            toleranceTime = TimeSpan.Zero;
                        }
                        else if (nowTimeline.UsedTime < toleranceTime)
                        {
                            toleranceTime = toleranceTime - nowTimeline.UsedTime;
                            nowTimeline.UsedTime = TimeSpan.Zero;
                        }
                        else
                        {
                            nowTimeline.UsedTime = nowTimeline.UsedTime - toleranceTime;
                            toleranceTime = TimeSpan.Zero;
                        }
                    }
                    next24TimeLines.Add(nowTimeline);
                }

                // Runs for every segment, the first one included. Example: FreeTime 30 min with 10
                // min used becomes 30 min, and 20 min is deducted from the next segments; free
                // segments take this branch ahead of the IsFirst check.
                if (nowTimeline.IsFree && nowTimeline.UsedTime < nowTimeline.FreeTime)
                {
                    toleranceTime = nowTimeline.FreeTime - nowTimeline.UsedTime;
                    nowTimeline.UsedTime = nowTimeline.FreeTime;
                }
                else if (nowTimeline.IsFirst)
                {
                    StepTimeline stTemp = nowTimeline as StepTimeline;
                    if (stTemp != null && stTemp.UsedTime < stTemp.FirstTime)
                    {
                        toleranceTime = stTemp.FirstTime - stTemp.UsedTime;
                        stTemp.UsedTime = stTemp.FirstTime;
                    }
                }
            }
            return next24TimeLines;
        }
    }
}
