/*
 * Keeps video devices in a dictionary keyed by their Id. Each device is initialized when
 * registered, and snapshot requests are forwarded to it by id. When the manager is disposed, every
 * stored device that implements IDisposable is disposed too.
 */
using System;
using ALROREN.AM.Unity;
using System.Collections.Generic;

namespace ALROREN.Monitor.Devices
{
    public class VideoManager : IDisposable
    {
        IDictionary<string, VideoDeviceBase> _devices;
        public VideoManager()
        {
            _devices = new Dictionary<string, VideoDeviceBase>();
        }

        public void RegistVideo(VideoDeviceBase video)
        {
            // Add throws on a duplicate Id before Init runs, so a second device with the same Id
            // is neither stored nor initialized.
            _devices.Add(video.Id, video);
            video.Init();
        }

        public void SnapPicture(string id, uint serial)
        {
            // An unknown id is ignored without error.
            if (_devices.ContainsKey(id))
            {
                _devices[id].Snap(serial);
            }
        }

        #region IDisposable 成员

        #region 公共方法
        // Track whether Dispose has been called.
        private bool disposed = false;
        public void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this);
        }
        #endregion

		#region 私有方法
        /// <summary>
        /// The disposed flag makes later calls no-ops. Devices are released whatever the disposing
        /// argument is.
        /// </summary>
        private void Dispose(bool disposing)
        {
            if (!this.disposed)
            {
                if (disposing)
                {
                }

                foreach (var v in _devices)
                {
                    // Devices that do not implement IDisposable are skipped.
                    var d = v.Value as IDisposable;
                    if (d != null)
                    {
                        d.Dispose();
                    }
                }

                disposed = true;
            }
        }

        #endregion

        #endregion
    }
}
