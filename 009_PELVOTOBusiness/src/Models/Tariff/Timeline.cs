using System;

namespace PELVOTO.Business.Models.Tariff
{
	/// <summary>
	/// Timeline is the base for a tariff time segment. The segment has a start and a fixed
	/// Duration, and both an end time and a midnight-relative end time are derived from them.
	/// Subclasses supply Compute for the charge and Clone for copying. CloneBase copies the shared
	/// fields into a fresh subclass instance. FreeTimeLine is a segment marked free that always
	/// charges zero, and TariffItem pairs a charge amount with its description.
	/// </summary>
	public abstract class Timeline : ICloneable
	{
        /// <summary>
        /// 开始时间
        /// </summary>
        public TimeSpan BeginTime { get; set; }

        /// <summary>
        /// 开始时间(从0时开始计算的)
        /// </summary>
        internal TimeSpan RelateBeginTime { get; set; }

        /// <summary>
        /// 持续时间(分钟)
        /// </summary>
        public TimeSpan Duration { get; private set; }

        /// <summary>
        /// 结束时间
        /// </summary>
        public TimeSpan EndTime
        {
            get
            {
                // Derived, not stored: a start of 08:00 with a 90-minute duration ends at 09:30.
                return BeginTime + Duration;
            }
        }

        /// <summary>
        /// 结束时间
        /// (从0时开始计算的)
        /// </summary>
        internal TimeSpan RelateEndTime
        {
            get
            {
                return this.RelateBeginTime + Duration;
            }
        }

        /// <summary>
        /// 免时时间
        /// </summary>
        public TimeSpan FreeTime { get; set; }

        /// <summary>
        /// 是否要停车优免
        /// </summary>
        public bool IsFirst { get; set; }

        /// <summary>
        /// 该时间段是否免费
        /// </summary>
        public bool IsFree { get; set; }

        /// <summary>
        /// 已用时间
        /// </summary>
        public TimeSpan UsedTime { get; set; }

        /// <summary>
        /// 名称
        /// </summary>
        public string Name { get; set; }
        
        /// <summary>
        /// 该时段的最大计费额
        /// </summary>
        public decimal MaxCharge { get; set; }

        /// <summary>
        /// 计费
        /// </summary>
        /// <returns></returns>
        public abstract decimal Compute();

        /// <summary>
        /// 克隆方法
        /// </summary>
        /// <returns></returns>
        public abstract object Clone();

        /// <summary>
        /// Duration can be set only here or by CloneBase, so a segment's length is fixed after
        /// construction.
        /// </summary>
        public Timeline(TimeSpan start, TimeSpan duration)
        {
            this.BeginTime = start;
            this.Duration = duration;
        }

        /// <summary>
        /// The type parameter is not used; this returns whatever the subclass Clone produces.
        /// </summary>
        protected virtual Timeline Clone<T>() where T:Timeline
        {
            var result = this.Clone() as Timeline;
            return result;
        }

        /// <summary>
        /// Name and IsFree are not copied here. A FreeTimeLine regains IsFree from its constructor.
        /// </summary>
        protected virtual void CloneBase(Timeline timeline)
        {
            timeline.BeginTime = this.BeginTime;
            timeline.RelateBeginTime = this.RelateBeginTime;
            timeline.Duration = this.Duration;
            timeline.FreeTime = this.FreeTime;
            timeline.IsFirst = this.IsFirst;
            timeline.UsedTime = this.UsedTime;
            timeline.MaxCharge = this.MaxCharge;
        }
	}

    /// <summary>
    /// 免费时段
    /// </summary>
    public class FreeTimeLine : Timeline
    {

        public FreeTimeLine(TimeSpan start, TimeSpan duration)
            : base(start, duration)
        {
            base.IsFree = true;
        }

        public override decimal Compute()
        {
            return 0.0M;
        }

        public override object Clone()
        {
            // Begin time and duration go through the constructor, and CloneBase then copies the
            // remaining shared fields, including the relative begin time and used time.
            var timeline = new FreeTimeLine(this.BeginTime, this.Duration);
            base.CloneBase(timeline);

            return timeline;
        }
    }

    /// <summary>
    /// 收费金额
    /// </summary>
    public class TariffItem
    {
        /// <summary>
        /// 收费项目描述
        /// </summary>
        public string ToolTip { get; set; }   

        /// <summary>
        /// 收费金额
        /// </summary>
        public decimal Charge { get; set; }
    }
}
