/*
 * Immutable event data carrying an integer state and its update time, both set only by the
 * constructor.
 */
using System;

namespace ALROREN.AM.Monitor.Models
{
    public class StateChangedEventArgs : EventArgs
    {
        public DateTime UpdateTime { get; private set; }
        public int State { get; private set; }
        public StateChangedEventArgs(int state,DateTime updateTime)
        {
            this.UpdateTime = updateTime;
            this.State = state;
        }
    }
}
