// Stand-in for the kiosk intercom's sound devices (wave-out player and wave-in recorder): this machine has no sound
// card, so the player opens and drops what it is given, and the recorder finds no input device and does not start.
namespace TordeNia.Touch.WinSound
{
    public class Player
    {
        public bool Opened { get; private set; }

        public bool Open(string waveOutDeviceName, int samplesPerSecond, int bitsPerSample, int channels, int bufferCount)
        {
            Opened = true;
            return true;
        }

        public bool PlayData(byte[] data, bool isBlocking)
        {
            return Opened;
        }

        public void Close()
        {
            Opened = false;
        }
    }

    public class Recorder
    {
        public delegate void DelegateDataRecorded(byte[] data);
        public delegate void DelegateStopped();

        public event DelegateDataRecorded DataRecorded;
        public event DelegateStopped RecordingStopped;

        public bool Started { get; private set; }

        /// <summary>No wave-in device here: the recorder does not start.</summary>
        public bool Start(string waveInDeviceName, int samplesPerSecond, int bitsPerSample, int channels, int bufferCount, int bufferSize)
        {
            Started = false;
            return false;
        }

        public void Stop()
        {
            if (Started)
            {
                Started = false;
                RecordingStopped?.Invoke();
            }
        }
    }
}
