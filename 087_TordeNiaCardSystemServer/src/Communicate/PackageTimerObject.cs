/*
 * Tracks one outstanding request. It records when it was created, reports once the allowed time
 * has passed, and holds the response and its arrival time after the caller sets them.
 */
using System;
using TordeNia.CardSystem.Server.Packages;

namespace TordeNia.CardSystem.Server.Communicate
{
    public class PackageTimerObject
    {
        private DateTime _beginDate;

        public Package ReqPackage { get; private set; }

        public Package ResPackage { get; set; }

        public DateTime? ResTime { get; set; }

        public int Timeout { get; private set; }

        public PackageTimerObject(Package package, int timeout)
        {
            this.ReqPackage = package;

            this.Timeout = timeout;

            this._beginDate = DateTime.Now;
        }

        /// <summary>
        /// Compares the milliseconds elapsed since construction with Timeout. For example, Timeout
        /// 2000 with 2.5 s elapsed gives true, and a Timeout of 0 or less always gives true.
        /// </summary>
        public Boolean HasTimeout()
        {
            long ticks = DateTime.Now.Ticks - this._beginDate.Ticks;
            TimeSpan span = new TimeSpan(ticks);

            return span.TotalMilliseconds >= this.Timeout;
        }

        /// <summary>
        /// Returns false until ResTime is set, then true once 60 seconds have passed since that
        /// time.
        /// </summary>
        public Boolean CheckResTime()
        {
            if (!ResTime.HasValue)
            {
                return false;
            }

            long ticks = DateTime.Now.Ticks - this.ResTime.Value.Ticks;
            TimeSpan span = new TimeSpan(ticks);

            return span.TotalMilliseconds >= 60000;
        }
    }
}
