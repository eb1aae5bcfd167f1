/*
 * Holds a start and end DateTime as a data-contract type so that both values serialize. ToString
 * renders the pair as "start~end", leaving either side blank when DateUtil reports that time as
 * empty.
 */
namespace tordenia.os.Util.Base
{
    using tordenia.os.Util;
    using System;
    using System.Runtime.Serialization;

    [DataContract]
    public class TimeRange
    {
        private DateTime _startTime;
        private DateTime _endTime;

        public TimeRange()
        {
        }

        public TimeRange(DateTime startTime, DateTime endTime)
        {
            this.StartTime = startTime;
            this.EndTime = endTime;
        }

        public override string ToString()
        {
            // The tilde is always written, so if only the end is set the result is "~" followed by
            // the formatted end, and if neither is set it is just "~".
            return string.Format("{0}~{1}", DateUtil.IsEmpty(this.StartTime) ? "" : DateUtil.Format(this.StartTime), DateUtil.IsEmpty(this.EndTime) ? "" : DateUtil.Format(this.EndTime));
        }

        [DataMember]
        public DateTime StartTime
        {
            get
            {
                return this._startTime;
            }
            set
            {
                this._startTime = value;
            }
        }

        [DataMember]
        public DateTime EndTime
        {
            get
            {
                return this._endTime;
            }
            set
            {
                this._endTime = value;
            }
        }
    }
}
