// Written for the build: the intercom's jitter buffer. Packets queue up (at most maxRTPPackets, the oldest go first
// when it is full) and one is handed on through DataAvailable each interval while the buffer runs.
using System.Collections.Generic;

namespace TordeNia.Touch.WinSound
{
    public class JitterBuffer
    {
        public delegate void DelegateDataAvailable(object sender, RTPPacket packet);
        public event DelegateDataAvailable DataAvailable;

        private readonly object m_Sender;
        private readonly uint m_MaxRTPPackets;
        private readonly uint m_Interval;
        private readonly Queue<RTPPacket> m_Buffer = new Queue<RTPPacket>();
        private readonly EventTimer m_Timer = new EventTimer();

        public JitterBuffer(object sender, uint maxRTPPackets, uint timerIntervalInMilliseconds)
        {
            m_Sender = sender;
            m_MaxRTPPackets = maxRTPPackets;
            m_Interval = timerIntervalInMilliseconds;
            m_Timer.TimerTick += OnTimerTick;
        }

        public int Length { get { lock (m_Buffer) return m_Buffer.Count; } }

        public void AddData(RTPPacket packet)
        {
            lock (m_Buffer)
            {
                while (m_Buffer.Count >= m_MaxRTPPackets && m_Buffer.Count > 0)
                    m_Buffer.Dequeue();
                m_Buffer.Enqueue(packet);
            }
        }

        public void Start() { m_Timer.Start(m_Interval); }

        public void Stop()
        {
            m_Timer.Stop();
            lock (m_Buffer) m_Buffer.Clear();
        }

        private void OnTimerTick()
        {
            RTPPacket packet = null;
            lock (m_Buffer)
            {
                if (m_Buffer.Count > 0) packet = m_Buffer.Dequeue();
            }
            if (packet != null) DataAvailable?.Invoke(m_Sender ?? this, packet);
        }
    }
}
