// Written for the build: the intercom's interval timer; raises TimerTick every interval on a pool thread.
using System.Threading;

namespace TordeNia.Touch.WinSound
{
    public class EventTimer
    {
        public delegate void DelegateTimerTick();
        public event DelegateTimerTick TimerTick;

        private Timer m_Timer;

        public bool IsRunning { get { return m_Timer != null; } }

        public void Start(uint milliseconds)
        {
            Stop();
            m_Timer = new Timer(s => TimerTick?.Invoke(), null, milliseconds, milliseconds);
        }

        public void Stop()
        {
            if (m_Timer != null)
            {
                m_Timer.Dispose();
                m_Timer = null;
            }
        }
    }
}
