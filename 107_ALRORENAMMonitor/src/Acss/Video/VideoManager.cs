/*
 * Holds every video device the data service reports, keyed by Id, and routes snapshot requests to
 * them. The singleton's constructor loads and initializes the devices on first use of Instance.
 * SnapPicture finds a device by Id, and Dispose disposes the devices that implement IDisposable.
 */
using System;
using System.Collections.Generic;

namespace ALROREN.AM.Monitor.Acss.Video
{
    /// <summary>
    /// 视频设备的启动关
    /// </summary>
    public class VideoManager : IDisposable
    {
        public static readonly VideoManager Instance = new VideoManager();

        private IDictionary<string, IVideoDevice> _devices;

        private VideoManager() 
        {
            _devices = new Dictionary<string, IVideoDevice>();
            IDataService service = ServiceFactory.Instance.CreateDataService();
            IEnumerable<IVideoDevice> q = service.CreateVideoDevices();
            
            foreach (IVideoDevice device in q)
            {
                // Each device is added before Init runs. A repeated Id makes Add throw, which
                // fails the static initializer and leaves Instance unusable.
                _devices.Add(device.Id, device);
                device.Init();
            }
        }

        public void SnapPicture(string id, uint serial)
        {
            // An unknown Id is ignored without error.
            if (_devices.ContainsKey(id))
            {
                _devices[id].Snap(serial);
            }
        }

        #region IDisposable 成员
        private bool disposed = false;
        
        public void Dispose()
        {
            //必须为true
            Dispose(true);

            //通知垃圾回收器不再调用终结器Finalize
            GC.SuppressFinalize(this);
        }

        private void Dispose(bool disposing)
        {
            // The flag makes second and later calls do nothing.
            if (!this.disposed)
            {
                if (disposing) //释放托管的资源，来自另外一个对象的IDisposable
                {
                }

                foreach (KeyValuePair<string, IVideoDevice> item in _devices)
                {
                    IDisposable d = item.Value as IDisposable;
                    if (d != null)
                    {
                        d.Dispose();
                    }
                }
                
                disposed = true;
            }
        }

        #endregion
    }
}
