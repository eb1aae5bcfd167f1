/*
 * Abstract video capture device, identified by Id, set up with Init, then asked to Snap with a
 * caller-supplied serial.
 */
using ALROREN.AM.Entity;
using ALROREN.AM.Unity;

namespace ALROREN.Monitor.Devices
{
    /// <summary>
    /// 视频采集设备的抽象类
    /// </summary>
    public abstract class VideoDeviceBase
    {
        public abstract string Id { get; set; }

        public abstract void Init();

        public abstract void Snap(uint serial);
    }
}
