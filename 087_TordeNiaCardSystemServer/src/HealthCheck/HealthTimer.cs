/*
 * Counts down from Interval milliseconds on its own thread and raises Checked with Timeout once if
 * Reset is not called before the count reaches zero. Reset only sets a flag, which the loop picks
 * up on its next 100 ms tick to restart the count. Close sets Status to Closed and zeroes the
 * count, which ends the loop without an event. The thread is not a background thread, so it runs
 * until the countdown ends.
 */
using System;
using System.Threading;

namespace TordeNia.CardSystem.Server.HealthCheck
{
    public class HealthTimer : IHealthChecker
    {
        public event EventHandler<HealthCheckEventArgs> Checked;

        public int Interval { get; set; }
        
        public HealthCheckStatus Status { get; set; }

        int _healthTime = 0;
        /// <summary>
        /// Set by Reset from any thread and cleared by the loop after restoring the full count.
        /// </summary>
        bool _isReset = false;
        public HealthTimer(int interval)
        {
            this.Interval = interval;
        }
        public void Start()
        {
            this.Status = HealthCheckStatus.Starting;
            _isReset = false;
            // Interval is in milliseconds here: the loop subtracts 100 after each 100 ms sleep, so
            // 5000 gives 50 ticks.
            _healthTime = this.Interval;

            if (Checked != null) Checked(this, new HealthCheckEventArgs(this.Status));

            Thread t = new Thread(Check);
            t.Start();
        }

        public void Close()
        {
            this.Status = HealthCheckStatus.Closed;
            _healthTime = 0;
        }

        public void Reset()
        {
            _isReset = true;
        }

        private void Check()
        {
            // Either Close or the count reaching zero ends the loop; only the second case reaches
            // the Timeout event.
            while(this.Status != HealthCheckStatus.Closed && _healthTime > 0)
            {
                Thread.Sleep(100);
                if (_isReset)
                {
                    _isReset = false;
                    _healthTime = Interval; 
                }
                else
                {
                    _healthTime -= 100;
                }
            }
            // Close also zeroes the count, so this check keeps a Close from being reported as a
            // timeout.
            if (Status == HealthCheckStatus.Closed){ return; }
            this.Status = HealthCheckStatus.Timeout;
            if (Checked != null) Checked(this, new HealthCheckEventArgs(this.Status));
        }
    }
}
