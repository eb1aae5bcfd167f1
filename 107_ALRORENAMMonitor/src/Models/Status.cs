/*
 * Holds an integer state with a priority. Its setter stamps UpdateTime with local time only when
 * the value changes, so setting the same value keeps the old time. OnStateChanged raises
 * StateChanged with the current state and time.
 */
using System;

namespace ALROREN.AM.Monitor.Models
{
    public class Status
    {
        public int State
        {
            get
            {
                return _state;
            }
            set
            {
                if(value != this._state)
                {
                    this._state = value;
                    this.UpdateTime = DateTime.Now;
                }
            }
        }

        public int Priority { get; set; }

        public DateTime UpdateTime { get; private set; }

        public event EventHandler<StateChangedEventArgs> StateChanged;

        protected virtual void OnStateChanged()
        {
            if(StateChanged != null)
            {
                StateChanged(this, new StateChangedEventArgs(this.State, this.UpdateTime));
            }
        }

        private int _state;
    }
}
